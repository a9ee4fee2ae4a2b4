/*
 * Builds class data for TSoilLayersProfilForm, a form derived from TSavableForm rather than
 * directly from TForm. Its meta class derives from MetaTSavableForm, keeps its own Instance, and
 * links to MetaTSavableForm.Instance as its parent. The class data chain therefore runs through
 * the savable form's class data.
 */
using System;
using FormDiaBD;
using Functions_TaalBox;
using Functions_GUI;
using BaseGraphics;
using Borland.Vcl;
using static Borland.Vcl.Units.WinUtils;
using SavableForm;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace Dlg_SoilLayersProfile
{
	/// <summary>
	/// Summary description for TSoilLayersProfilForm.
	/// </summary>
    [Borland.Delphi.TUnitName("Dlg_SoilLayersProfile")]
    public partial class TSoilLayersProfilForm : SavableForm.TSavableForm
    {
        #region VCL class implementation
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTSoilLayersProfilForm : SavableForm.TSavableForm.MetaTSavableForm
        {
            /// <summary>
            /// new hides the inherited MetaTSavableForm.Instance. Reading Instance through this
            /// type yields the profile form's class data; reading it through the base type yields
            /// the savable form's.
            /// </summary>
            public static new MetaTSoilLayersProfilForm Instance;

            public MetaTSoilLayersProfilForm()
            {
                FInstanceTypeHandle = typeof(TSoilLayersProfilForm).TypeHandle;
                // Reading MetaTSavableForm.Instance first runs that class's static constructor if
                // needed, so the parent link is set to the created savable form class data.
                FClassParent = SavableForm.TSavableForm.MetaTSavableForm.Instance;
            }
            static MetaTSoilLayersProfilForm()
            {
                Instance = new TSoilLayersProfilForm.MetaTSoilLayersProfilForm();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSoilLayersProfilForm).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object result = new TSoilLayersProfilForm(AOwner);
                return result;
            }
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner,[System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 BorderIcons)
            {
                object result = new TSoilLayersProfilForm(AOwner, Dummy, BorderIcons);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
