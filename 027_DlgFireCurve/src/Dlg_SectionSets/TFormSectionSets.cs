/*
 * Sets up class data for TFormSectionSets. A single MetaTFormSectionSets, created in the static
 * constructor, stores the form's type handle and a link to the base form class data. It offers two
 * builders: one takes an owner, a section sets database, the sections to show and a default
 * material ID; the inherited one takes an owner, Dummy and BorderIcons.
 */
using System;
using SectionSetDeclarations;
using Functions_TaalBox;
using SettingsClass;
using DiaUtils;
using static Borland.Vcl.Units.WinUtils;
using Borland.Vcl;
using Dlg_FireCurveEditor;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace Dlg_SectionSets
{
	/// <summary>
	/// Summary description for TFormSectionSets.
	/// </summary>
    [Borland.Delphi.TUnitName("Dlg_SectionSets")]
    public partial class TFormSectionSets : Borland.Vcl.TForm
    {
        #region VCL class implementation
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTFormSectionSets : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
        {
            public static MetaTFormSectionSets Instance;

            public MetaTFormSectionSets()
            {
                // Records which type this class data builds; typeof alone does not trigger the
                // form's static constructor.
                FInstanceTypeHandle = typeof(TFormSectionSets).TypeHandle;
                FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTFormSectionSets()
            {
                Instance = new TFormSectionSets.MetaTFormSectionSets();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFormSectionSets).TypeHandle);
            }
            /// <summary>
            /// SectionsToShow is passed on as the same array, not as a copy like the bars in the
            /// fire curve dialog. Later changes the caller makes to its slots reach whatever the
            /// form keeps of that array.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component Owner, Diamonds.TSectionSetsDatabase SectionSetsDatabase,Diamonds.TSectionInfo[] SectionsToShow,Guid defaultMaterialID)
            {
                object result = new TFormSectionSets(Owner, SectionSetsDatabase, SectionsToShow, defaultMaterialID);
                return result;
            }
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner,[System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy,[System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 BorderIcons)
            {
                object result = new TFormSectionSets(AOwner, Dummy, BorderIcons);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
