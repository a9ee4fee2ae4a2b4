/*
 * Defines the class data for TSoilLayerForm: one shared MetaTSoilLayerForm, made by the static
 * constructor, that stores the form's type handle and parent link and builds soil layer forms.
 * Both builders override base members. They only forward their arguments to the form constructors
 * and return the new form typed as object.
 */
using System;
using FormDiaBD;
using Borland.Vcl;
using Functions_TaalBox;
using Functions_Math;
using BaseGraphics;
using SharedBaseTypes;
using Frm_Geometry;
using Dlg_SectionSets;
using Dlg_FireCurve;
using Functions_GUI;
using static Borland.Vcl.Units.WinUtils;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace Dlg_SoilLayer
{
	/// <summary>
	/// Summary description for TSoilLayerForm.
	/// </summary>
    [Borland.Delphi.TUnitName("Dlg_SoilLayer")]
    public partial class TSoilLayerForm : Borland.Vcl.TForm
    {
        #region VCL class implementation
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTSoilLayerForm : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            /// <summary>
            /// Assigned once, by the static constructor. The runtime runs that constructor before
            /// the field is first read, so readers outside it do not see the field null.
            /// </summary>
            public static MetaTSoilLayerForm Instance;

            public MetaTSoilLayerForm()
            {
                FInstanceTypeHandle = typeof(TSoilLayerForm).TypeHandle;
                FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTSoilLayerForm()
            {
                Instance = new TSoilLayerForm.MetaTSoilLayerForm();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSoilLayerForm).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object result = new TSoilLayerForm(AOwner);
                return result;
            }
            /// <summary>
            /// Callers must cast the returned object back to TSoilLayerForm; the value is a new
            /// TSoilLayerForm on each call.
            /// </summary>
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner,[System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy,[System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 BorderIcons)
            {
                object result = new TSoilLayerForm(AOwner, Dummy, BorderIcons);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
