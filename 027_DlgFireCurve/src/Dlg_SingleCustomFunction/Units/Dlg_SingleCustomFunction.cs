/*
 * Shows a modal dialog for editing one XY function through a frame whose view model works on a
 * collection of functions. ShowSingleCustomFunctionForm copies the caller's function into a new
 * one-item collection tagged with Category. It gives that collection to the view model with index
 * 0 selected, then runs DlgSetup and shows the form. On mrOk the caller's ref variable is set to
 * item 0 of the view model's collection and the method returns true; otherwise the caller's
 * reference is left alone. The form is freed either way.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Diamonds;
using static Galretia.Units.DefinitionType;
using Borland.Vcl;
using static Borland.Vcl.Units.Controls;
using static Galretia.Units.GeneralTools;
using static Frm_CustomFunction2.Units.Frm_CustomFunction2;
using static Diamonds.Units.MainInterface;
using static Diamonds.Units.TypeDefinition;
using static GalreTia.Units.NativeXml;
using static Diamonds.Units.XYFunctionCollection;
using static CustomFunctionVM.Units.CustomFunctionVM;
using static Language.Units.Language;

namespace Dlg_SingleCustomFunction.Units
{
    public sealed class Dlg_SingleCustomFunction
    {

            public static TSingleCustomFunctionForm
                SingleCustomFunctionForm;

        static Dlg_SingleCustomFunction()
        {
            Initialize();
        }

        public static bool ShowSingleCustomFunctionForm(ref TXYFunction XYFunction, int Category)
        {
            bool Result = false;
            TSingleCustomFunctionForm FormSingleCustomFunction = new TSingleCustomFunctionForm(null);
            try
            {
                // The frame edits a collection, so the single function is wrapped in a one-element
                // list.
                TXYFunctionCollection XYFunctions = new TXYFunctionCollection();
                TXYFunction xYFunction = new TXYFunction();
                // Assign copies the caller's function into a new object, so the dialog does not
                // edit the caller's instance directly.
                xYFunction.Assign(XYFunction);
                XYFunctions.Add(xYFunction);
                XYFunctions.Category = Category;
                FormSingleCustomFunction.FrameCustomFunction.VM.Functions = XYFunctions;
                // Index 0 selects the only function that was placed in the collection.
                FormSingleCustomFunction.FrameCustomFunction.VM.FunctionIndex = 0;
                FormSingleCustomFunction.DlgSetup();
                if (FormSingleCustomFunction.ShowModal() == mrOk)
                {
                    // The ref variable is pointed at whatever GetXYFunction(0) returns, rather
                    // than being updated in place.
                    XYFunction = FormSingleCustomFunction.FrameCustomFunction.VM.Functions.GetXYFunction(0);
                    Result = true;
                } // if
            }
            finally
            {
                // Runs in finally, so the form is released even when setup or display throws.
                FormSingleCustomFunction.Free();
            } // finally
            return Result;
        } // ShowSingleCustomFunctionForm

        public static void Initialize()
        {
        }

        static class TypeReferences
        {

            static TSingleCustomFunctionForm TSingleCustomFunctionForm;

        }

    }
}
