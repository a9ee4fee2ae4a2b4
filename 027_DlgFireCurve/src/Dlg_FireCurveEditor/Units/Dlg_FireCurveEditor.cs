/*
 * Edits a fire curve in a modal form. On OK, an existing curve is updated in place through Assign,
 * so every holder of that object sees the new values. A null curve is instead replaced by a clone
 * of the form's curve. Returns whether OK was pressed, and the form is disposed either way.
 */
using global::Borland.Vcl.Units;
using global::Diamonds;

namespace Dlg_FireCurveEditor.Units {
    public sealed class Dlg_FireCurveEditor {
        public static bool ShowFireCurveEditorDialog(ref TCustomFireCurve FireCurve, byte Language, string TaalboxPath) {
            TFireCurveEditorForm TFireCurveEditorForm;
            bool NewValues = false;
            TFireCurveEditorForm = new TFireCurveEditorForm(FireCurve, Language, TaalboxPath);
            try {
            if (TFireCurveEditorForm.ShowModal() == global::Borland.Vcl.Units.Controls.mrOk) {
                if (FireCurve != null) {
                    FireCurve.Assign(TFireCurveEditorForm.FireCurve);
                }
                else {
                    // The as cast yields null if the clone is not a TCustomFireCurve.
                    FireCurve = TFireCurveEditorForm.FireCurve.Clone() as TCustomFireCurve;
                }
                NewValues = true;
            }
            }
            finally {
                TFireCurveEditorForm.Dispose();
            }
            return NewValues;
        }

        private class TypeReferences {
            TFireCurveEditorForm TFireCurveEditorForm;
        }

        public static void UnitInitialization() {
        }

        static Dlg_FireCurveEditor() {
            UnitInitialization();
        }
    }
}
