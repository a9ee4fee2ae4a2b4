/*
 * Gives TCustomFunctionForm its class data object: a single MetaTCustomFunctionForm kept in
 * Instance. It stores the form's type handle and its parent class data, and it can build the form
 * in two ways. Both builders override base members, so a caller holding only the base form class
 * data still gets a TCustomFunctionForm.
 */
using System;
using The_Class;
using Functions_DiaBD;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace Dlg_CustomFunction
{
	/// <summary>
	/// Summary description for TCustomFunctionForm.
	/// </summary>
    [Borland.Delphi.TUnitName("Dlg_CustomFunction")]
    public partial class TCustomFunctionForm : Borland.Vcl.TForm
    {
        #region VCL class implementation
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTCustomFunctionForm : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public static MetaTCustomFunctionForm Instance;

            public MetaTCustomFunctionForm()
            {
                // typeof reads the handle without running TCustomFunctionForm's static
                // constructor; that is left to the explicit RunClassConstructor call in the static
                // constructor below.
                FInstanceTypeHandle = typeof(TCustomFunctionForm).TypeHandle;
                FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTCustomFunctionForm()
            {
                Instance = new TCustomFunctionForm.MetaTCustomFunctionForm();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomFunctionForm).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object result = new TCustomFunctionForm(AOwner);
                return result;
            }
            /// <summary>
            /// Passes the owner, Dummy and BorderIcons unchanged to the three-argument form
            /// constructor; Dummy is not read here.
            /// </summary>
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner,[System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy,[System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 BorderIcons)
            {
                object result = new TCustomFunctionForm(AOwner, Dummy, BorderIcons);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
