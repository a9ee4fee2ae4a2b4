/*
 * Provides class data for TSavableForm. Its shared MetaTSavableForm records the form's type handle
 * and links to the base form class data. It builds savable forms from an owner, or from an owner
 * with Dummy and BorderIcons.
 */
using System;
using Borland.Vcl;
using Functions_TaalBox;
using static Borland.Vcl.Units.WinUtils;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace SavableForm
{
	/// <summary>
	/// Summary description for TSavableForm.
	/// </summary>
    [Borland.Delphi.TUnitName("SavableForm")]
    public partial class TSavableForm : Borland.Vcl.TForm
    {
        #region VCL class implementation
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTSavableForm : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            /// <summary>
            /// The profile form's class data reads this field as its parent link. The static
            /// constructor sets it on first access, so that read gets the created instance.
            /// </summary>
            public static MetaTSavableForm Instance;

            public MetaTSavableForm()
            {
                FInstanceTypeHandle = typeof(TSavableForm).TypeHandle;
                FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTSavableForm()
            {
                Instance = new TSavableForm.MetaTSavableForm();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSavableForm).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object result = new TSavableForm(AOwner);
                return result;
            }
            /// <summary>
            /// Forwards the three arguments to the matching form constructor unchanged; Dummy is
            /// not read here.
            /// </summary>
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner,[System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy,[System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 BorderIcons)
            {
                object result = new TSavableForm(AOwner, Dummy, BorderIcons);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
