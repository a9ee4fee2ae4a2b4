/*
 * Supplies class data for two types: TColumnInformation and the TTrainDefinitionDialog form. Each
 * has one shared meta instance made by a static constructor, which records the type handle and
 * then forces the type's static constructor to run. The column class data builds a column from a
 * string and an int and sets no parent link. The dialog's class data links to the base form class
 * data and builds the dialog from an owner, or from an owner with Dummy and BorderIcons.
 */
using System;
using Functions_Dialog;
using Borland.Vcl;
using Functions_TaalBox;
using Functions_GUI;
using The_Class;
using static Borland.Vcl.Units.WinUtils;
using DiaUtils;
using DiaType;
using BaseGraphics;
using GLWindow;
using GUIDeclarations;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace Dlg_TrainDefinition
{
    [Borland.Delphi.TUnitName("Dlg_TrainDefinition")]
    public partial class TColumnInformation
    {
        #region VCL class implementation
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTColumnInformation : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static MetaTColumnInformation Instance;

            /// <summary>
            /// Unlike the form meta classes, this constructor sets only the type handle, so
            /// FClassParent keeps whatever the base constructor gives it.
            /// </summary>
            public MetaTColumnInformation()
            {
                FInstanceTypeHandle = typeof(TColumnInformation).TypeHandle;
            }
            static MetaTColumnInformation()
            {
                Instance = new TColumnInformation.MetaTColumnInformation();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TColumnInformation).TypeHandle);
            }
            /// <summary>
            /// Passes n and cat to the TColumnInformation constructor unchanged. Neither is
            /// checked, so a null n or any cat value reaches the constructor as given.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string n, int cat)
            {
                object result = new TColumnInformation(n, cat);
                return result;
            }
        }
        #endregion VCL class implementation
    }

	/// <summary>
	/// Summary description for TTrainDefinitionDialog.
	/// </summary>
    [Borland.Delphi.TUnitName("Dlg_TrainDefinition")]
    public partial class TTrainDefinitionDialog : Borland.Vcl.TForm
    {
        #region VCL class implementation
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTTrainDefinitionDialog : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public static MetaTTrainDefinitionDialog Instance;

            public MetaTTrainDefinitionDialog()
            {
                FInstanceTypeHandle = typeof(TTrainDefinitionDialog).TypeHandle;
                FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTTrainDefinitionDialog()
            {
                Instance = new TTrainDefinitionDialog.MetaTTrainDefinitionDialog();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTrainDefinitionDialog).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object result = new TTrainDefinitionDialog(AOwner);
                return result;
            }
            /// <summary>
            /// Overrides the inherited three-argument builder, so a call through the base form
            /// class data creates a TTrainDefinitionDialog.
            /// </summary>
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner,[System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy,[System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 BorderIcons)
            {
                object result = new TTrainDefinitionDialog(AOwner, Dummy, BorderIcons);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
