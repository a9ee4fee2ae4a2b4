/*
 * Shows a modal section library dialog for a library view model and reports whether any item
 * changed while it was open. Three ShowSectionLibraryInterface overloads lead to the one taking
 * settings, filter drawers, a visualisation drawer and optional unit parameters. The others supply
 * DEFAULTSETTINGS, or empty filter drawers and a null visualisation drawer. That overload wires
 * the dialog to the view model's change events, clears the view model's ItemHasChanged flag, shows
 * the dialog and returns the flag once it closes. The static constructor builds DEFAULTSETTINGS
 * before forcing the units this one depends on to initialize.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using GalreTia.Gateway.Client;
using Galretia.Units;
using GalreTia.Units;
using MessageWrapper = GalreTia.Units.MessageWrapper;
using FenbeBex.Units;
using FenbeBex.GUI.Units;
using FenbeBex.ViewModel.Units;


namespace FenbeBex.View.Units
{
    /// <summary>
    /// Dialogs to handle a section library interface
    /// </summary>
    public sealed class SectionLibrary
    {
        //The default form settings.
        internal static TSectionLibraryFormParameters DEFAULTSETTINGS;
        
        /// <summary>
        /// Fills DEFAULTSETTINGS before forcing the class constructors of dependent units in a
        /// fixed order, and ends with the empty InitializeUnit.
        /// </summary>
        static SectionLibrary()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SectionLibrary).TypeHandle);
            TSectionLibraryFormParameters DSettings;
            DSettings = new TSectionLibraryFormParameters();
            // Help context 0 is the only setting given a value here. The main overload copies it
            // into the dialog's HelpContext.
            DSettings.helpContext = 0;
            DEFAULTSETTINGS = DSettings;
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.AppEvnts).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Language.Units.Language).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ToolWin).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Grids).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ValEdit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.CheckLst).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.DefinitionType).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Material).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.SectionLibrary).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.CommonLibrary).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CommonLibrary).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.Dlg_ErrorBox).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.MessageWrapper).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.BasicUnits).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.ParametricSection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.CustomSection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.SectionTools).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.ScreenOp).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.GlobalVariables).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.Sorting).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dlg_ImageListsForms.Units.Dlg_ImageListsForms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.LibrarySelection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.DatabaseItem).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.SectionSelection).TypeHandle);
            InitializeUnit();
        }
        
        /// <summary>
        /// Uses DEFAULTSETTINGS, so the dialog gets help context 0. It passes no unit parameters,
        /// so the dialog keeps its own. The array is copied here and copied again in the main
        /// overload.
        /// </summary>
        public static bool ShowSectionLibraryInterface(FenbeBex.ViewModel.ILibraryViewModel viewModel, Galretia.TItemDrawer.TFilterDrawer[] filterDrawers, [Borland.Delphi.TAliasTypeAttribute(typeof(Galretia.TItemDrawer.TFilterDrawer))] Galretia.TItemDrawer.TFilterDrawer visualisationDrawer)
        {
            if (filterDrawers != null) filterDrawers = (Galretia.TItemDrawer.TFilterDrawer[])filterDrawers.Clone();
            return ShowSectionLibraryInterface(viewModel, DEFAULTSETTINGS, filterDrawers, visualisationDrawer, null);
        }
        
        /// <summary>
        /// Opens the dialog with an empty filter drawer array rather than null and no visualisation
        /// drawer. It suits callers that only choose settings and unit parameters.
        /// </summary>
        public static bool ShowSectionLibraryInterface(FenbeBex.ViewModel.ILibraryViewModel viewModel, TSectionLibraryFormParameters settings, [System.Runtime.InteropServices.DefaultParameterValue(null)] Galretia.TGalretiaParameters unitParameters)
        {
            FenbeBex.ViewModel.ILibraryViewModel DViewModel;
            TSectionLibraryFormParameters Dsettings;
            Galretia.TItemDrawer.TFilterDrawer[] DFilterDrawers;
            DViewModel = viewModel;
            Dsettings = settings;
            Galretia.TItemDrawer.TFilterDrawer[] EmptyFilterDrawers;
            EmptyFilterDrawers = new Galretia.TItemDrawer.TFilterDrawer[0];
            DFilterDrawers = EmptyFilterDrawers;
            {
                return ShowSectionLibraryInterface(DViewModel, Dsettings, DFilterDrawers, null, unitParameters);
            }
        }
        
        /// <summary>
        /// Main overload. Event handlers are added through viewModel straight away, so it must not
        /// be null, and settings supplies the help context. The result is true only if the view
        /// model flagged a change while the dialog was shown.
        /// </summary>
        public static bool ShowSectionLibraryInterface(FenbeBex.ViewModel.ILibraryViewModel viewModel, TSectionLibraryFormParameters settings, Galretia.TItemDrawer.TFilterDrawer[] filterDrawers, [Borland.Delphi.TAliasTypeAttribute(typeof(Galretia.TItemDrawer.TFilterDrawer))] Galretia.TItemDrawer.TFilterDrawer visualisationDrawer, [System.Runtime.InteropServices.DefaultParameterValue(null)] Galretia.TGalretiaParameters unitParameters)
        {
            if (filterDrawers != null) {
                filterDrawers = (Galretia.TItemDrawer.TFilterDrawer[])filterDrawers.Clone();
            }
            TSectionLibraryInterface DLibraryDialog;
            bool result = false;
            DLibraryDialog = new TSectionLibraryInterface(filterDrawers, visualisationDrawer);
            // The finally block frees the dialog on every path, including when setup or showing
            // raises. The result is read before the dialog is freed.
            try {
                {
                  // Unit parameters are assigned only when given. A null value leaves whatever the
                  // dialog set up itself.
                  if (unitParameters != null)
                  {
                    DLibraryDialog.UnitParameters = unitParameters;
                  }
                  DLibraryDialog.viewModel = viewModel;
                  DLibraryDialog.HelpContext = settings.helpContext;
                  // Both handlers are attached before DlgSetup and ShowModal, so changes the view
                  // model reports during setup and while the dialog is open reach the dialog.
                  DLibraryDialog.viewModel.AddViewListChangedEventHandler(DLibraryDialog.ViewModelCollectionChanged);
                  DLibraryDialog.viewModel.AddPropertyChangedEventHandler(DLibraryDialog.ViewModelPropertyChanged);
                  // The edit button state is refreshed only for view models that implement
                  // IEditableList. For any other view model, UpdateEditButtonState is not called
                  // here.
                  if (viewModel is FenbeBex.ViewModel.IEditableList)
                  {
                    DLibraryDialog.UpdateEditButtonState();
                  }
                  //Setup dialog
                  DLibraryDialog.DlgSetup();
                  //Show dialog
                  DLibraryDialog.viewModel.ItemHasChanged = false;
                  // ItemHasChanged is cleared just before this call, so the value read afterwards
                  // reflects only edits made in this session. The modal result is not used, so
                  // closing by any button returns the same flag.
                  DLibraryDialog.ShowModal();
                  //Return result
                  result = DLibraryDialog.viewModel.ItemHasChanged;
                }
            } finally {DLibraryDialog.Free();}
            return result;
        }
        
        /// <summary>
        /// Empty body. Calling it only makes the static constructor run first if it has not run
        /// yet.
        /// </summary>
        public static void InitializeUnit() {
        }
        
        /// <summary>
        /// Names TSectionLibraryFormParameters through one private static field.
        /// </summary>
        private static class TypeReferences {
            private static TSectionLibraryFormParameters TSectionLibraryFormParameters;
        }
    }
}
