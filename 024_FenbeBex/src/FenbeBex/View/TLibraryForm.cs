/*
 * Gives the library editor dialogs one shared form that mirrors a library view model. DlgSetup
 * draws the filters, fills the list box from the view list and sets the buttons, and after that
 * each click is passed on to the view model, from which the list and the button states are read
 * back. When hooked to the view model's notices, ViewModelCollectionChanged reloads the whole list
 * and ViewModelPropertyChanged re-marks the selection. TSectionLibraryInterface adds only a
 * constructor, and TMaterialLibraryInterface adds the material property controls, its standards
 * and a display of the active material's name.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Galretia;
using GalreTia.Gateway.Client;
using FenbeBex.ViewModel;

namespace FenbeBex.View
{
    /// <summary>
    /// Base of the library editors (sections, materials): the view model's list with its search
    /// and filters, the buttons that add, copy, delete, save, undo and redo items through the view
    /// model, and OK, which keeps the library's settings. The shared controls come from its layout
    /// (TLibraryForm.dfm); a subclass's layout adds its own.
    /// </summary>
    [TUnitName("FenbeBex.View.CommonLibrary")]
    public partial class TLibraryForm : TForm
    {
        public TPanel pnlList;
        public TPanel pnlFilters;
        public TEdit editSearch;
        public TListBox ListBox1;
        public TSpeedButton btnAdd;
        public TSpeedButton btnCopy;
        public TSpeedButton btnDelete;
        public TSpeedButton btnSave;
        public TSpeedButton btnUndo;
        public TSpeedButton btnRedo;
        public TButton btnOK;
        public TButton btnCancel;

        /// <summary>
        /// No constructor shown assigns this, so it must be set before DlgSetup, because DlgSetup,
        /// LoadList and every click handler call it.
        /// </summary>
        public ILibraryViewModel viewModel;
        /// <summary>False while code fills the controls, so their change handlers do nothing.</summary>
        public bool made;
        public TGalretiaParameters UnitParameters;
        public Language.TTaalbox Taalbox;
        internal TItemDrawer.TFilterDrawer[] FFilterDrawers;
        internal TItemDrawer.TFilterDrawer FVisualisationDrawer;

        /// <summary>
        /// A null array becomes an empty one, so DlgSetup draws no filters. Any element that is not
        /// already a TFilterDrawer is wrapped in a new TFilterDrawer, which means every entry of
        /// FFilterDrawers can take part in CanDraw.
        /// </summary>
        public TLibraryForm(TItemDrawer.__n4b3d3d3e291fa7c4580b9466[] filterDrawers, TItemDrawer.TFilterDrawer visualisationDrawer = null)
            : base(Borland.Vcl.Units.Forms.Application)
        {
            FFilterDrawers = filterDrawers == null ? new TItemDrawer.TFilterDrawer[0]
                : Array.ConvertAll(filterDrawers, d => d as TItemDrawer.TFilterDrawer ?? new TItemDrawer.TFilterDrawer(d));
            FVisualisationDrawer = visualisationDrawer;
            UnitParameters = GalreTia.TGlobalVariables.Units;
            Taalbox = new Language.TTaalbox(this);
        }

        /// <summary>
        /// Passes its arguments straight to the base form constructor and leaves the drawers,
        /// UnitParameters and Taalbox unset.
        /// </summary>
        public TLibraryForm(System.ComponentModel.Component AOwner, int Dummy = 0, TCustomForm.__n0be0df517a220723ab663310 formClass = 0)
            : base(AOwner, Dummy, formClass) { }

        /// <summary>Fills the list and the filters from the view model before the dialog shows.</summary>
        public virtual void DlgSetup()
        {
            // Each call adds a new set of filter controls to pnlFilters, so a second call would
            // show every filter twice.
            made = false;
            Caption = viewModel.GetViewName();
            // A null filter set counts as empty. For each filter only the first drawer whose
            // CanDraw accepts it draws it, because of the break; a filter that no drawer accepts
            // gets no control.
            foreach (TFilterNode filter in viewModel.GetLibraryFilterSet() ?? new System.Collections.ArrayList())
                foreach (TItemDrawer.TFilterDrawer drawer in FFilterDrawers)
                    if (drawer.CanDraw(filter))
                    {
                        var control = (TControl)drawer.GetVisualisation(filter, pnlFilters, FFilterDrawers);
                        // A drawer may return no control. With alTop, each new control docks below
                        // the ones already aligned, so the filters stack down the panel in set
                        // order.
                        if (control != null) { control.Parent = pnlFilters; control.Align = TAlign.alTop; }
                        break;
                    }
            LoadList();
            UpdateButtonStates();
            made = true;
        }

        /// <summary>
        /// The index comes from a linear search of the view list; when the selected ID is not in
        /// it, for example because a search hid it, the index is -1 and no row is marked.
        /// </summary>
        internal void LoadList()
        {
            ListBox1.Items = viewModel.GetViewList();
            ListBox1.ItemIndex = viewModel.GetViewListItemIndex(viewModel.GetSelected());
        }

        /// <summary>
        /// Any change, whatever its action, reloads the whole list and re-marks the selection.
        /// </summary>
        public void ViewModelCollectionChanged(object Sender, NotifyCollectionChangedEventArgs e) => LoadList();

        /// <summary>
        /// Only "SelectedItem" matters here, and every other property name is ignored. Subclasses
        /// override this to react to their own properties.
        /// </summary>
        protected internal virtual void ViewModelPropertyChanged(object Sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedItem")
            {
                ListBox1.ItemIndex = viewModel.GetViewListItemIndex(viewModel.GetSelected());
                UpdateButtonStates();
            }
        }

        /// <summary>
        /// This is asked anew at every read, so the click handlers below query the view model
        /// twice: once to check and once to act.
        /// </summary>
        internal object SelectedItem => viewModel.GetItem(viewModel.GetSelected());

        /// <summary>The buttons as the selected item allows: deleting, saving and copying need an item, saving an edited one.</summary>
        protected internal virtual void UpdateButtonStates()
        {
            object item = SelectedItem;
            btnCopy.Enabled = item != null;
            btnDelete.Enabled = item != null && viewModel.CanDelete(item);
            btnSave.Enabled = viewModel.CanSaveAll();
            btnUndo.Enabled = item != null && !viewModel.GetIsReadOnly(item);
            btnRedo.Enabled = btnUndo.Enabled;
        }

        public void UpdateEditButtonState() => UpdateButtonStates();

        public void editSearchChange(object Sender) => viewModel.SetSearch(editSearch.Text);
        /// <summary>
        /// With no row picked, ItemIndex is -1; TBasicLibrarySelectionViewModel's GetViewListItemID
        /// answers Guid.Empty for an out-of-range index, and that is what Select is then given.
        /// </summary>
        public void ListBox1Click(object Sender) => viewModel.Select(viewModel.GetViewListItemID(ListBox1.ItemIndex));
        public void btnAddClick(object Sender) => viewModel.Add();
        public void btnCopyClick(object Sender) { if (SelectedItem != null) viewModel.Copy(SelectedItem); }
        /// <summary>
        /// CanDelete is checked again because the button state may date from an earlier selection.
        /// </summary>
        public void btnDeleteClick(object Sender) { if (SelectedItem != null && viewModel.CanDelete(SelectedItem)) viewModel.Delete(SelectedItem); }
        public void btnSaveClick(object Sender) => viewModel.SaveAll();
        public void btnUndoClick(object Sender) { if (SelectedItem != null) viewModel.Undo(SelectedItem); }
        public void btnRedoClick(object Sender) { if (SelectedItem != null) viewModel.Redo(SelectedItem); }

        /// <summary>OK keeps the library's settings (order, filters) and closes the dialog.</summary>
        public virtual void btnOKClick(object Sender)
        {
            // Settings are saved before ModalResult is set, because setting it ends the modal
            // loop; items are not saved here, which only btnSave does.
            viewModel.SaveSettings();
            ModalResult = Borland.Vcl.Units.Controls.mrOk;
        }
    }

    /// <summary>The section library editor (layout TSectionLibraryInterface.dfm adds nothing to its base's).</summary>
    [TUnitName("FenbeBex.View.SectionLibrary")]
    public partial class TSectionLibraryInterface : TLibraryForm
    {
        /// <summary>
        /// Only passes both drawer arguments to TLibraryForm and adds no controls or fields.
        /// </summary>
        public TSectionLibraryInterface(TItemDrawer.TFilterDrawer[] filterDrawers, TItemDrawer.TFilterDrawer visualisationDrawer)
            : base(filterDrawers, visualisationDrawer) { }
    }

    public partial class TMaterialLibraryInterface
    {
        public TPanel pProperties;
        public TPanel pMechanicalProperties;
        public TTabControl tcProperties;
        public TComboBox cbMaterialType;
        public TComboBox cbMatSubType;
        public TEdit eMaterialType;
        public TEdit eModulus;
        public TEdit eTransverseModulus;
        public TEdit ePoisson;
        public TEdit eDensity;
        public TEdit eThermalDilatation;
        public TLabel lblName;
        public TLabel lblModulus;
        public TLabel lblUnitModulus;
        public TLabel lblTransverseModulus;
        public TLabel lblUnitTransverse;
        public TLabel lblPoisson;
        public TLabel lblDensity;
        public TLabel lblUnitDensity;
        public TLabel lblThermalDilatation;
        public TLabel lblUnitThermalDilatation;
        public TSpeedButton sbCalculateTransverse;
        public TComboBox ComboBox1;
        public TComboBox ComboBox2;
        public TCheckBox CheckBox1;
        public TSpeedButton sbCopy;
        public TSpeedButton sbPaste;
        public TPanel Panel4;
        public Frm_ThermalProperties.TThermalPropertiesFrame frmThermalProperties;

        /// <summary>
        /// The active material whose name UpdateNameComponents shows; it must be assigned before
        /// that call, or GetDefaultName is called on null.
        /// </summary>
        internal TMaterial TempActiveMaterial;
        internal GalreTia.TMaterialStandardList standardList;
        internal AdvancedParameters.TAdvancedParametersCommon advancedParameters;
        internal TSelectedStandard CurrentStandard, steelStandard, concreteStandard, timberStandard, stainlessSteelStandard;
        internal GalreTia.UBSM.General.Standards userStandard;
        internal GalreTia.UBSM.General.Standards[] normsUsed, steelNormsUsed, concreteNormsUsed, timberNormsUsed, otherNormsUsed, stainlessSteelNormsUsed;
        public string initialDir;

        /// <summary>
        /// Passes the filter drawers to its base constructor with no visualisation drawer and sets
        /// none of the fields above.
        /// </summary>
        public TMaterialLibraryInterface(TItemDrawer.__n4b3d3d3e291fa7c4580b9466[] filterDrawers) : base(filterDrawers) { }

        /// <summary>Shows the active material's name.</summary>
        internal void UpdateNameComponents() => lblName.Caption = TempActiveMaterial.GetDefaultName();
    }
}
