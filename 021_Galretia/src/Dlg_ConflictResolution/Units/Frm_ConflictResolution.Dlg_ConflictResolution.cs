/*
 * Shows a modal conflict-resolution form for a list of conflicts and returns the chosen solutions.
 * ShowConflictResolutionForm loads the list into the form's frame and reads the frame's solutions
 * only when the dialog closes with OK; otherwise it returns an empty ArrayList. The form is freed
 * in the finally block either way.
 */
namespace Dlg_ConflictResolution.Units {
    public sealed class Dlg_ConflictResolution     {
        public static TConflictResolutionForm ConflictResolutionForm;
        static Dlg_ConflictResolution()     {
            Dlg_ConflictResolution.Initialize();
        }
        public static System.Collections.ArrayList ShowConflictResolutionForm(System.Collections.ArrayList conflicts) {
            // This local hides the static field of the same name, so the static field is never set
            // here.
            TConflictResolutionForm ConflictResolutionForm;
            System.Collections.ArrayList result = new System.Collections.ArrayList();
            ConflictResolutionForm = new TConflictResolutionForm(null);
            try {
                ConflictResolutionForm.ConflictResolutionFrame1.Add(conflicts);
                if (ConflictResolutionForm.ShowModal()==Borland.Vcl.Units.Controls.mrOk) {
                    result = ConflictResolutionForm.ConflictResolutionFrame1.GetSolutions();
                } // if
            } finally
            {
                ConflictResolutionForm.Free();
            } // try
            return result;
        }
        public static void Initialize() {
        }
    }
} // Dlg_ConflictResolution.Units
// Frm_ConflictResolution.Dlg_ConflictResolution.cs
