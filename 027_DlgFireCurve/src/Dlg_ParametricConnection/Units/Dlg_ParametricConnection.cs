/*
 * Shows a modal editor for a parametric connection on a cloned copy and copies the edits back into
 * the caller's object only when the dialog ends with OK. The two out flags report whether
 * limitations or stiffness changed, and the return value tells whether OK was chosen.
 */
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Dlg_ParametricConnection.Types;
using Frm_ParametricConnection.Units;
using Language.Units;
using Lists;

namespace Dlg_ParametricConnection.Units
{
    // Begining of the class definition that represents the Unit
    public sealed class Dlg_ParametricConnection
    {
        #region embarcadero

        public static TParametricConnectionForm ParametricConnectionForm;

        #endregion
        // End of embarcadero section
        #region DIAMONDS-specific

        public static bool ShowParametricConnectionForm(ref Diamonds.TParametricConnection ParametricConnection, bool ReadOnly, out bool stiffnessChanged, out bool limitationChanged)
        {
            TParametricConnectionForm ConnectionForm;
            var result = false;
            // Both flags start false, so a cancelled dialog reports no changes.
            stiffnessChanged = false;
            limitationChanged = false;

            ConnectionForm = new TParametricConnectionForm(null);

            try
            {
                ConnectionForm.ReadOnly = ReadOnly;
                // The form edits a clone, so cancelling leaves the caller's object unassigned.
                ConnectionForm.ParCon = ParametricConnection.Clone(true);

                ConnectionForm.DlgSetup();

                if (ConnectionForm.ShowModal() == Borland.Vcl.Units.Controls.mrOk)
                {
                    // This comparison must run before Assign, because afterwards both sides would
                    // hold the same limitations and the flag would always be false.
                    limitationChanged = !ParametricConnection.Limitations.Compare(ConnectionForm.ParCon.Limitations);
                    ParametricConnection.Assign(ConnectionForm.ParCon); // Copy back data

                    stiffnessChanged = ConnectionForm.stiffnessChanged;
                    result = true;
                }
            }
            finally
            {
                // Free runs in finally, so the form is released even if setup or ShowModal throws.
                ConnectionForm.Free();
            }

            return result;
        }

        #endregion
        // End of DIAMONDS section
    }
}
