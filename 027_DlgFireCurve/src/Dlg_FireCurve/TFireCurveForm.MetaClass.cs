/*
 * Holds the class data for TFireCurveForm. Its one shared instance records the form's type handle
 * and parent class data. It builds the form either from an owner with Dummy and BorderIcons, or
 * from a fire store, selected bars, a section sets database, a language byte, a path and a view
 * mode. The second builder hands the form a copy of the bar array rather than the caller's array.
 */
using System;
using SettingsClass;
using Dlg_SectionSets;
using Functions_TaalBox;
using static Borland.Vcl.Units.WinUtils;
using Borland.Vcl;
using Dlg_FireCurveEditor;
using Functions_GUI;
using Frm_Geometry;
using SharedBaseTypes;
using SectionSetDeclarations;
using DiaUtils;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace Dlg_FireCurve
{
	/// <summary>
	/// Summary description for TFireCurveForm.
	/// </summary>
    [Borland.Delphi.TUnitName("Dlg_FireCurve")]
    public partial class TFireCurveForm : Borland.Vcl.TForm
    {
        #region VCL class implementation
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTFireCurveForm : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public static MetaTFireCurveForm Instance;

            public MetaTFireCurveForm()
            {
                FInstanceTypeHandle = typeof(TFireCurveForm).TypeHandle;
                FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTFireCurveForm()
            {
                Instance = new TFireCurveForm.MetaTFireCurveForm();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFireCurveForm).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307(Diamonds.TFireStore FireStore, Diamonds.IModelBar[] SelectedBars,Diamonds.TSectionSetsDatabase SectionSetsDatabase,byte Language,string TaalboxPath, int ViewMode)
            {
                // clone SelectedBars
                if (SelectedBars != null) SelectedBars = (Diamonds.IModelBar[])SelectedBars.Clone();
                // Array.Clone is shallow. With three bars passed, the form gets a new three-slot
                // array holding the same bar objects, so a caller that later replaces a slot does
                // not touch the form's array, while changes made to a bar itself are seen by both.
                // A null array stays null.
                object result = new TFireCurveForm(FireStore,SelectedBars, SectionSetsDatabase, Language, TaalboxPath, ViewMode);
                return result;
            }
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner,[System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy,[System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 BorderIcons)
            {
                object result = new TFireCurveForm(AOwner, Dummy, BorderIcons);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
