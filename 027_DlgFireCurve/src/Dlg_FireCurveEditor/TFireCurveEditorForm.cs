/*
 * Provides the class data for TFireCurveEditorForm through one shared MetaTFireCurveEditorForm
 * kept in Instance. It stores the editor form's type handle and the parent class data link. It
 * builds the form either from a fire curve with a language byte and a path, or from an owner,
 * Dummy and BorderIcons.
 */
using System;
using Functions_GUI;
using static Borland.Vcl.Units.WinUtils;
using Borland.Vcl;
using Functions_TaalBox;
using SettingsClass;
using SharedBaseTypes;
using GUIDeclarations;
using Functions_Project;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace Dlg_FireCurveEditor
{
	/// <summary>
	/// Summary description for TFireCurveEditorForm.
	/// </summary>
    [Borland.Delphi.TUnitName("Dlg_FireCurveEditor")]
    public partial class TFireCurveEditorForm : Borland.Vcl.TForm
    {
        #region VCL class implementation
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTFireCurveEditorForm : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public static MetaTFireCurveEditorForm Instance;

            public MetaTFireCurveEditorForm()
            {
                FInstanceTypeHandle = typeof(TFireCurveEditorForm).TypeHandle;
                FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTFireCurveEditorForm()
            {
                Instance = new TFireCurveEditorForm.MetaTFireCurveEditorForm();
                // RunClassConstructor runs TFireCurveEditorForm's static constructor if it has not
                // yet run and does nothing otherwise, so the form type is initialised once this
                // class data exists.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFireCurveEditorForm).TypeHandle);
            }
            /// <summary>
            /// Forwards the curve, language and path unchanged. Unlike the selected bars in the
            /// fire curve dialog, nothing is copied here, so the constructor gets exactly the
            /// FireCurve that was passed in.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(Diamonds.TCustomFireCurve FireCurve, byte Language,string TaalboxPath)
            {
                object result = new TFireCurveEditorForm(FireCurve, Language, TaalboxPath);
                return result;
            }
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner,[System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy,[System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 BorderIcons)
            {
                object result = new TFireCurveEditorForm(AOwner, Dummy, BorderIcons);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
