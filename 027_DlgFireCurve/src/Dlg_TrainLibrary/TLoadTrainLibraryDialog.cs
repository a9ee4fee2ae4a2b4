/*
 * Holds the class data of the TLoadTrainLibraryDialog form. A single MetaTLoadTrainLibraryDialog
 * is built when the class is first used and records the dialog's type handle and parent class
 * data. It turns an owner, or an owner with Dummy and BorderIcons, into a new dialog returned as
 * object.
 */
using System;
using The_Class;
using FormDiaBD;
using Borland.Vcl;
using Dlg_TrainDefinition;
using Functions_GUI;
using static Borland.Vcl.Units.WinUtils;
using DiaUtils;
using BaseGraphics;
using GUIDeclarations;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace Dlg_TrainLibrary
{
	/// <summary>
	/// Summary description for TLoadTrainLibraryDialog.
	/// </summary>
    [Borland.Delphi.TUnitName("Dlg_TrainLibrary")]
    public partial class TLoadTrainLibraryDialog : Borland.Vcl.TForm
    {
        #region VCL class implementation
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTLoadTrainLibraryDialog : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public static MetaTLoadTrainLibraryDialog Instance;

            public MetaTLoadTrainLibraryDialog()
            {
                FInstanceTypeHandle = typeof(TLoadTrainLibraryDialog).TypeHandle;
                FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTLoadTrainLibraryDialog()
            {
                // Instance is set first and the dialog's static constructor runs second, so static
                // setup in the dialog that reads this Instance finds it already assigned.
                Instance = new TLoadTrainLibraryDialog.MetaTLoadTrainLibraryDialog();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLoadTrainLibraryDialog).TypeHandle);
            }
            /// <summary>
            /// An override: callers holding the base form class data reach this method and get a
            /// TLoadTrainLibraryDialog built with AOwner, not a plain form.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object result = new TLoadTrainLibraryDialog(AOwner);
                return result;
            }
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner,[System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy,[System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 BorderIcons)
            {
                object result = new TLoadTrainLibraryDialog(AOwner, Dummy, BorderIcons);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
