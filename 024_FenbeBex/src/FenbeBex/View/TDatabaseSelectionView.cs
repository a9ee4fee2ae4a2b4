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
    /// The dialog in which an item of a library (a section or a material) is picked: the view
    /// model's list, narrowed by the search text and by the filter visualisations the filter
    /// drawers make of its selection filters, and the picked item's overview made by the
    /// visualisation drawer. OK returns the view model's selected item (SelectItemFromDatabase).
    /// The controls come from its layout (TDatabaseSelectionView.dfm).
    /// </summary>
    [TUnitName("FenbeBex.View.LibrarySelection")]
    public partial class TDatabaseSelectionView : TForm
    {
        public TToolBar ToolBar1;
        public TToolButton btnEdit;
        public TToolButton ToolButton3;
        public TToolButton btnLock;
        public TToolButton ToolButton4;
        public TEdit editSearch;
        public TListBox ListBox1;
        public TPanel pnlFilters;
        public TPanel pnlOverview;
        public TButton btnOK;
        public TButton btnCancel;

        internal ILibrarySelectionViewModel viewModel;
        internal TItemDrawer.TFilterDrawer[] FFilterDrawers;
        internal TItemDrawer.TFilterDrawer FVisualisationDrawer;
        internal IListBoxItemDrawer[] FItemDrawers;
        internal TNotifyEvent FOnEdit;
        internal bool FLocked;
        internal System.ComponentModel.Component FOverview;

        public TDatabaseSelectionView(ILibrarySelectionViewModel viewModel, TItemDrawer.TFilterDrawer[] filterDrawers, TItemDrawer.TFilterDrawer visualisationDrawer)
            : base(Borland.Vcl.Units.Forms.Application)
        {
            this.viewModel = viewModel;
            FFilterDrawers = filterDrawers ?? new TItemDrawer.TFilterDrawer[0];
            FVisualisationDrawer = visualisationDrawer;
            Caption = viewModel.GetViewName();
            HelpContext = viewModel.GetHelpContext();
            foreach (TFilterNode filter in viewModel.GetSelectionFilterSet() ?? new System.Collections.ArrayList())
                foreach (TItemDrawer.TFilterDrawer drawer in FFilterDrawers)
                    if (drawer.CanDraw(filter))
                    {
                        var control = (TControl)drawer.GetVisualisation(filter, pnlFilters, FFilterDrawers);
                        if (control != null) { control.Parent = pnlFilters; control.Align = TAlign.alTop; }
                        break;
                    }
            viewModel.AddViewListChangedEventHandler(ViewListChanged);
            viewModel.AddPropertyChangedEventHandler(ViewModelPropertyChanged);
            LoadList();
        }

        /// <summary>The view list as the list box shows it, with the selected item marked.</summary>
        internal void LoadList()
        {
            ListBox1.Items = viewModel.GetViewList();
            ListBox1.ItemIndex = viewModel.GetViewListItemIndex(viewModel.GetSelected());
        }

        internal void ViewListChanged(object Sender, NotifyCollectionChangedEventArgs e) => LoadList();

        /// <summary>A new selection shows its overview (when a visualisation drawer is given).</summary>
        internal void ViewModelPropertyChanged(object Sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "SelectedItem" || FVisualisationDrawer == null)
                return;
            (FOverview as TControl)?.Free();
            FOverview = null;
            object item = viewModel.GetCompleteItem(viewModel.GetSelected());
            if (item != null && FVisualisationDrawer.CanDraw(item))
                FOverview = FVisualisationDrawer.GetVisualisation(item, pnlOverview, new TItemDrawer[0]);
        }

        public void editSearchChange(object Sender) => viewModel.SetSearch(editSearch.Text);

        public void ListBox1Click(object Sender) => viewModel.Select(viewModel.GetViewListItemID(ListBox1.ItemIndex));

        /// <summary>A double click picks the item, as OK does.</summary>
        public void ListBox1DblClick(object Sender)
        {
            if (ListBox1.ItemIndex >= 0)
                ModalResult = Borland.Vcl.Units.Controls.mrOk;
        }

        public void btnEditClick(object Sender) => FOnEdit?.Invoke(this);

        public void btnLockClick(object Sender) => SetLocked(!FLocked);

        /// <summary>A locked dialog returns no item on OK.</summary>
        public void SetLocked(bool value)
        {
            FLocked = value;
            btnLock.Down = value;
        }

        public Guid GetSelectedID() => viewModel.GetSelected();

        /// <summary>The handlers are taken off the view model, which outlives the dialog.</summary>
        public void FormDestroy(object Sender)
        {
            viewModel.RemoveViewListChangedEventHandler(ViewListChanged);
            viewModel.RemovePropertyChangedEventHandler(ViewModelPropertyChanged);
        }
    }
}
