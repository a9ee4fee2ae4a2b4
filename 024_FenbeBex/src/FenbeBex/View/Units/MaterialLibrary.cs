using System;
using System.ComponentModel;
using GalreTia.Gateway.Client;

using Borland.Delphi;
using Borland.Delphi.Types;
using Borland.Delphi.Classes;
using Borland.Delphi.SysUtils;
using Borland.Vcl;

using GalreTia.UBSM.General; // For Standards

using Language;
using FenbeBex.GUI.Units;
using Galretia.Units;
using GalreTia.Units;
using FenbeBex.ViewModel; // For TMaterialLibraryViewModel
using FenbeBex.Units;
using Frm_ThermalProperties;
using Frm_LoginStatus;
using AdvancedParameters;

namespace FenbeBex.View.Units
{
	/// <summary>
    /// Settings which allow to override the default parameters in the Material Library Form
	/// </summary>
	public struct TMaterialLibraryFormParameters
	{
		/// <summary>
		/// Steel Standard
		/// </summary>
		public Standards steelStandard;

		/// <summary>
		/// Concrete Standard
		/// </summary>
		public Standards concreteStandard;

		/// <summary>
		/// Timber Standard
		/// </summary>
		public Standards timberStandard;

		/// <summary>
		/// Stainless Steel Standard
		/// </summary>
		public Standards stainlessSteelStandard;

		/// <summary>
		/// All possible steel standards that can be used
		/// </summary>
		public Standards[] steelNormsUsed;

		/// <summary>
		/// All possible concrete standards that can be used
		/// </summary>
		public Standards[] concreteNormsUsed;

		/// <summary>
		/// All possible timber standards that can be used
		/// </summary>
		public Standards[] timberNormsUsed;

		/// <summary>
		/// All possible stainless steel standards that can be used
		/// </summary>
		public Standards[] stainlessSteelNormsUsed;

		/// <summary>
		/// All possible other standards that can be used
		/// </summary>
		public Standards[] otherNormsUsed;

		/// <summary>
		/// The directory which is initially shown when the form is started
		/// </summary>
		public string initialDir;

		/// <summary>
		/// The initially selected language in the form
		/// </summary>
		public byte language;

		/// <summary>
		/// A function which returns a Material found through some kind of search operation
		/// </summary>
		public MaterialFinder materialFinder;

		/// <summary>
		/// The material which will be initially selected in the form
		/// </summary>
		public Guid initialMaterial;

		/// <summary>
		/// The form's help context.  This determines which page of the help file will be shown.
		/// </summary>
		public int helpContext;
	}

	/// <summary>
	/// Entry point for opening the material library dialog. Returns whether the view model reported
	/// a changed item.
	/// </summary>
	public sealed class MaterialLibrary
	{
		internal static readonly string EMPTY;
		internal static readonly Standards[] CONCRETESTANDARDS;
		internal static readonly Standards[] STEELSTANDARDS;
		internal static readonly Standards[] TIMBERSTANDARDS;
		internal static readonly Standards[] STAINLESSSTEELSTANDARDS;
		internal static readonly Standards[] OTHERSTANDARDS;
		/// <summary>
		/// This field is mutable, unlike the others. Its NormsUsed fields point to the same arrays
		/// as the static lists below, not copies, so an element changed through one is seen through
		/// the other.
		/// </summary>
		internal static TMaterialLibraryFormParameters DEFAULTSETTINGS;

		/// <summary>
		/// Runs once, before any member is first used, so DEFAULTSETTINGS is filled in before any
		/// overload passes it on.
		/// </summary>
		static MaterialLibrary()
		{
			EMPTY = "--";

			// Every list starts with NotApplicable, and some standards appear in more than one
			// list: SNIP is in both concrete and steel, and EC3 is in both steel and stainless
			// steel.
			CONCRETESTANDARDS = new Standards[] 
									{
									Standards.NotApplicable, 
									Standards.ACI,
									Standards.BS, 
									Standards.BS2011, 
									Standards.Canada, 
									Standards.GB2002,
									Standards.EC2FR, 
									Standards.Euro, 
									Standards.Eurocode, 
									Standards.EurocodeFR, 
									Standards.EC2,
									Standards.GB2010,
									Standards.GB2010CSA, 
									Standards.GB2010HK,
									Standards.GB2010HKCSA,
									Standards.GB2010HSCSA,
									Standards.GB2010KTCCSA,
									Standards.GB2010QCCSA,
									Standards.GB2010SCSA,
									Standards.GB2010TJSCSA, 
									Standards.HK, 										
									Standards.RussiaCR, 
									Standards.SIA, 
									Standards.SNIP_2010, 
									Standards.SWE, 
									Standards.SNIP, 
									Standards.EN_Japan_09, 
									Standards.Eurocode2, 
									Standards.Eurocode2UK, 
									Standards.Eurocode2France, 
									Standards.Eurocode2IT
									};

			STEELSTANDARDS = new Standards[] 
			{
				Standards.NotApplicable, 
				Standards.AISC, 
				Standards.AISC13, 
				Standards.AISC14, 
				Standards.AISC360, 
				Standards.AISC360_0, 
				Standards.AISC360_1, 
				Standards.AISC360_4, 
				Standards.EC3, 
				Standards.Croatian, 
				Standards.CSA, 
				Standards.EC2011, 
				Standards.EC2011FR, 
				Standards.EC2UK, 
				Standards.EC2UKNA,
				Standards.EC2NA, 
				Standards.French,
				Standards.NrB, 
				Standards.NrB2, 
				Standards.Slovakia,
				Standards.SouthAfrica,
				Standards.SouthAfricaHR, 
				Standards.Bulgarian, 
				Standards.SNIP, 
				Standards.AISC360a, 
				Standards.Eurocode3, 
				Standards.Eurocode3UK, 
				Standards.Eurocode3France, 
				Standards.Eurocode3IT
			};

			TIMBERSTANDARDS = new Standards[] 
			{
				Standards.NotApplicable, 
				Standards.EC5, 
				Standards.CNR10025NA, 
				Standards.CNR10025NA93, 
				Standards.EN1995_1, 
				Standards.EN1995_1_1_NA, 
				Standards.Russia,
				Standards.CNR10025, 
				Standards.Eurocode_5, 
				Standards.NDS_05, 
				Standards.CNR10025NA2013, 
				Standards.EN1995_1_1, 
				Standards.NDS2012, 
				Standards.CNR2012, 
				Standards.Eurocode_5_NA_France, 
				Standards.Eurocode_5_NA_Italy
			};

			STAINLESSSTEELSTANDARDS = new Standards[] 
			{
				Standards.NotApplicable, 
				Standards.EC3,
				Standards.AISC360a,
				Standards.EC2011, 
				Standards.Eurocode3, 
				Standards.Eurocode3UK, 
				Standards.Eurocode3France, 
				Standards.Eurocode3IT
			};
		
			// Other materials offer only NotApplicable.
			OTHERSTANDARDS = new Standards[] { Standards.NotApplicable };

			// Each default standard is a member of its matching list below. EC3 serves as the
			// default for both steel and stainless steel.
			DEFAULTSETTINGS.steelStandard = Standards.EC3;
			DEFAULTSETTINGS.concreteStandard = Standards.EC2;
			DEFAULTSETTINGS.timberStandard = Standards.EC5;
			DEFAULTSETTINGS.stainlessSteelStandard = Standards.EC3;

			DEFAULTSETTINGS.steelNormsUsed = STEELSTANDARDS;
			DEFAULTSETTINGS.concreteNormsUsed = CONCRETESTANDARDS;
			DEFAULTSETTINGS.timberNormsUsed = TIMBERSTANDARDS;
			DEFAULTSETTINGS.stainlessSteelNormsUsed = STAINLESSSTEELSTANDARDS;
			DEFAULTSETTINGS.otherNormsUsed = OTHERSTANDARDS;
			DEFAULTSETTINGS.initialDir = "";
			DEFAULTSETTINGS.language = 2;
			DEFAULTSETTINGS.materialFinder = null;
			DEFAULTSETTINGS.initialMaterial = Guid.Empty;
			DEFAULTSETTINGS.helpContext = 0;
		}

        public static bool ShowMaterialLibraryForm(TMaterialLibraryViewModel viewModel, TMaterialLibraryFormParameters settings, [System.Runtime.InteropServices.DefaultParameterValue(null)] Galretia.TGalretiaParameters unitParameters) 
		{
			// An empty drawer array is passed rather than null, so the main overload always
			// receives a non-null array from here.
			return ShowMaterialLibraryForm(viewModel, settings, new Galretia.TItemDrawer.__n4b3d3d3e291fa7c4580b9466[] {}, unitParameters);
		}

        public static bool ShowMaterialLibraryForm(TMaterialLibraryViewModel viewModel, [System.Runtime.InteropServices.DefaultParameterValue(null)] Galretia.TGalretiaParameters unitParameters) 
		{  
			// Uses DEFAULTSETTINGS together with an empty drawer array.
			return ShowMaterialLibraryForm(viewModel, DEFAULTSETTINGS, new Galretia.TItemDrawer.__n4b3d3d3e291fa7c4580b9466[] {}, unitParameters);
		}

          	/// <summary>
            ///  Show the materials library form as a modal dialog box. The users then selects a material. 
			///  When the users accepts, the selected value is returned, as a set of parameters which can then 
			///  automatically assigned to a structural component. If the user cancels, no value is returned.			
			/// </summary>
        public static bool ShowMaterialLibraryForm(TMaterialLibraryViewModel viewModel, TMaterialLibraryFormParameters settings, Galretia.TItemDrawer.__n4b3d3d3e291fa7c4580b9466[] filterDrawers, [System.Runtime.InteropServices.DefaultParameterValue(null)] Galretia.TGalretiaParameters unitParameters) 
		{
            // A shallow copy, so a caller changing its array afterwards does not alter the drawers
            // given to the form. Null is passed through unchanged.
            if (filterDrawers != null) filterDrawers = (Galretia.TItemDrawer.__n4b3d3d3e291fa7c4580b9466[])filterDrawers.Clone();

			TMaterialLibraryInterface frmMatForm = new TMaterialLibraryInterface(filterDrawers); 
			bool Result = false;  
			try {  
				if (unitParameters != null)  
				{  
					// When null is passed, the form keeps its own unit parameters.
					frmMatForm.UnitParameters = unitParameters;  
				}  
				frmMatForm.initialDir = settings.initialDir;  
				frmMatForm.steelStandard = new TSelectedStandard(settings.steelStandard);  
				frmMatForm.concreteStandard = new TSelectedStandard(settings.concreteStandard);  
				frmMatForm.timberStandard = new TSelectedStandard(settings.timberStandard);  
				frmMatForm.stainlessSteelStandard = new TSelectedStandard(settings.stainlessSteelStandard);
				// The norm arrays are handed over by reference without being copied, unlike
				// filterDrawers.
				frmMatForm.steelNormsUsed = settings.steelNormsUsed;  
				frmMatForm.concreteNormsUsed = settings.concreteNormsUsed;  
				frmMatForm.timberNormsUsed = settings.timberNormsUsed;  
				frmMatForm.otherNormsUsed = settings.otherNormsUsed;  
				frmMatForm.stainlessSteelNormsUsed = settings.stainlessSteelNormsUsed; 

				frmMatForm.HelpContext = settings.helpContext;  
                frmMatForm.viewModel = viewModel; // Assign the View Model
				// The dialog opens on the view model's selection, so an initial material is selected there.
				if (settings.initialMaterial != Guid.Empty)
					viewModel.Select(settings.initialMaterial);

                // Binding Notifications Event
                frmMatForm.viewModel.AddViewListChangedEventHandler(new NotifyCollectionChangedEventHandler(frmMatForm.ViewModelCollectionChanged));
                frmMatForm.viewModel.AddPropertyChangedEventHandler(new PropertyChangedEventHandler(frmMatForm.ViewModelPropertyChanged));

				frmMatForm.DlgSetup();  // Dialog box start-up  
                // The flag is reset after DlgSetup so that changes made while the dialog is being
                // set up are not counted. The return value then reflects only edits made while the
                // dialog was shown.
                frmMatForm.viewModel.ItemHasChanged = false;  // Reset the ItemHasChanged flag
				frmMatForm.ShowModal();  

				// This is read before the finally block frees the form.
				Result = frmMatForm.viewModel.ItemHasChanged;
				
			}//try 
			finally {  
				// The form is freed even if setup or ShowModal throws. In that case the exception
				// propagates and nothing is returned.
				frmMatForm.Free();  
			} 

			return Result; 
		}

        /// <summary>
        /// Show the materials library form as a modal dialog box. 
        /// Only show drawers (tabs) that are in the filterDrawers array.   
        /// Default: array with ALL drawers.   
        /// </summary>
        /// <param name="viewModel"></param>
        /// <param name="filterDrawers"></param>
        /// <param name="unitParameters"></param>
        /// <returns></returns>
        public static bool ShowMaterialLibraryForm(TMaterialLibraryViewModel viewModel, Galretia.TItemDrawer.__n4b3d3d3e291fa7c4580b9466[] filterDrawers, [System.Runtime.InteropServices.DefaultParameterValue(null)] Galretia.TGalretiaParameters unitParameters) 
        {
            if (filterDrawers != null) filterDrawers = (Galretia.TItemDrawer.__n4b3d3d3e291fa7c4580b9466[])filterDrawers.Clone();
            // Applies the default settings and keeps the caller's drawer filter.
            return ShowMaterialLibraryForm(viewModel, DEFAULTSETTINGS, filterDrawers, unitParameters);
        }
	} // end class MaterialLibrary

}
