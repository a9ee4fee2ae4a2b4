/*
 * Shows a modal dialog that edits an interaction formula. ShowInteractionFormulaForm creates a
 * form with no owner, gives it a clone of the caller's formula and runs DlgSetup before ShowModal.
 * The caller's formula is written only when the result is mrOk, and the form is freed in every
 * case.
 */
using System.Windows.Forms;
using Diamonds;
using Borland.Vcl;
using static Borland.Vcl.Units.Controls;
using static Galretia.Units.GeneralTools;
using static Diamonds.Units.MainInterface;
using static Frm_ParametricConnection.Units.Frm_ParametricConnection;
using static Language.Units.Language;

namespace Dlg_InteractionFormula.Units
{
    public sealed class Dlg_InteractionFormula
    {

            public static TInteractionFormulaForm
                InteractionFormulaForm;

        static Dlg_InteractionFormula()
        {
            Initialize();
        }

        public static bool ShowInteractionFormulaForm(ref TInteractionFormula InteractionFormula)
        {
            bool Result = false;
            var FormInteractionFormula = new TInteractionFormulaForm(null);
            try
            {
                // The form works on the object returned by Clone, so the caller's formula changes
                // only through the Assign below.
                FormInteractionFormula.Formula = InteractionFormula.Clone();
                FormInteractionFormula.DlgSetup();
                if (FormInteractionFormula.ShowModal() == mrOk)
                {
                    // Assign copies the edits into the caller's existing object, so the caller
                    // keeps the same instance it passed in.
                    InteractionFormula.Assign(FormInteractionFormula.Formula);
                    Result = true;
                } // if
            }
            finally
            {
                // Free sits in finally, so the form is released even if DlgSetup or ShowModal
                // throws; the exception then propagates.
                FormInteractionFormula.Free();
            } // finally
            return Result;
        } // ShowInteractionFormulaForm

        public static void Initialize()
        {
        }

        static class TypeReferences
        {

            static TInteractionFormulaForm TInteractionFormulaForm;

        }

    }
}
