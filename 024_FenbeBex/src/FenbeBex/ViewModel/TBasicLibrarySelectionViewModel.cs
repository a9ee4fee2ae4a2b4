/*
 * Turns a Gateway model's items into a filtered, ordered view list of names tagged with their Guid
 * IDs, and tracks one selected ID. The constructor reads the settings, builds the filtered list
 * from the saved positions, hangs the program, user, selection and library filters under its root
 * filter, and routes model notices through a capture form to PropertyChanged and
 * ContainerCollectionChanged. Once ItemsLoaded reports true, DatabaseLoaded hooks the subclass's
 * handlers, feeds the items to the root filter and switches on the saved library filters.
 * Listeners get "SelectedItem", "ItemsLoaded", "ViewMode" and "Error" notices and view list
 * changes through single handler fields. Dispose unhooks everything that loading hooked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia.Gateway.Client;
using LibrarySettings = GalreTia.Gateway.Client.Delphi.LibrarySettings;
using Model = GalreTia.Gateway.Client.Delphi.Model;

namespace FenbeBex.ViewModel
{
    /// <summary>
    /// Base of the library view models (section and material selection, and their library
    /// editors): the items of a Gateway database, filtered by the program, user, selection and
    /// library filters into the view list. Gateway notices reach it through its capture form;
    /// once the subclass's databases are loaded (ItemsLoaded), DatabaseLoaded hooks the
    /// database's handlers and hands its items (GetUnfilteredItems) to the filters. The settings
    /// file keeps the item order and the active library filters.
    /// </summary>
    [TUnitName("FenbeBex.ViewModel.LibrarySelection")]
    public abstract partial class TBasicLibrarySelectionViewModel
    {
        protected internal Model model;
        protected internal LibrarySettings settings;
        protected internal MessageCaptureForm.TMessageCaptureForm messageCapture;
        protected internal TFilteredListViewModel filteredItemList;
        /// <summary>
        /// Each filter list is hung under the root filter in the constructor, and the library
        /// filters are also switched on and off from the settings.
        /// </summary>
        protected internal ArrayList FProgramFilters, FUserFilters, FSelectionFilters, FLibraryFilters;
        protected internal ArrayList translationitems = new ArrayList();
        protected internal bool useAliases;
        protected internal bool FLoaded;
        protected internal EViewMode FViewMode;
        /// <summary>
        /// This may hold an ID that is not in the view list; GetViewListItemIndex then answers -1.
        /// </summary>
        public Guid selected;
        protected internal PropertyChangedEventHandler FOnPropertyChanged;
        protected internal NotifyCollectionChangedEventHandler FOnViewListChanged;
        protected internal bool Disposed_;

        /// <summary>
        /// The order matters: the settings are read before filteredItemList takes
        /// settings.Positions. GetSelectionFilters, GetLibraryFilters, LoadDatabaseItems,
        /// ItemsLoaded and DatabaseLoaded are virtual and run here, before any subclass constructor
        /// body, so overrides must not rely on fields that such a constructor sets.
        /// </summary>
        protected TBasicLibrarySelectionViewModel(Model model, string settingsLibrary, string settingsPath, ArrayList programFilters, ArrayList userFilters, Guid selected, bool useAliases = true)
        {
            this.model = model;
            this.selected = selected;
            this.useAliases = useAliases;
            settings = new LibrarySettings(settingsLibrary, settingsPath);
            settings.ReadPositions();
            settings.ReadFilters();
            settings.ReadDefaults();
            settings.ReadStates();
            FProgramFilters = programFilters ?? new ArrayList();
            FUserFilters = userFilters ?? new ArrayList();
            messageCapture = new MessageCaptureForm.TMessageCaptureForm(Borland.Vcl.Units.Forms.Application);
            messageCapture.PropertyChanged = PropertyChanged;
            messageCapture.CollectionChanged = ContainerCollectionChanged;
            filteredItemList = new TFilteredListViewModel(this, settings.Positions);
            filteredItemList.set_OnCollectionChanged(FilteredItemListCollectionChanged);
            FSelectionFilters = GetSelectionFilters();
            FLibraryFilters = GetLibraryFilters();
            // Children are added in this order: program, user, selection, library. A null program
            // or user list has already become empty.
            foreach (ArrayList filters in new[] { FProgramFilters, FUserFilters, FSelectionFilters, FLibraryFilters })
                foreach (TFilterNode filter in filters)
                    filteredItemList.RootFilter.AddChild(filter);
            // With no model nothing is hooked and nothing loads; ItemsLoaded stays false and the
            // view list stays empty.
            if (model != null)
            {
                model.PropertyChanged += messageCapture.PropertyChangedHandler;
                // If the database is already up its items are loaded now, and if they are already
                // loaded they are filtered at once. Otherwise the capture form's PropertyChanged
                // notices finish the loading later.
                if (model.IsRunning)
                    LoadDatabaseItems();
                if (ItemsLoaded())
                    DatabaseLoaded();
            }
        }

        #region Loading
        /// <summary>
        /// These hooks do nothing here; a subclass fills them for its own databases, and
        /// DatabaseLoaded and Dispose call them in pairs.
        /// </summary>
        protected internal virtual void LoadDatabaseItems() { }
        protected internal virtual void AddCollectionChangedHandler() { }
        protected internal virtual void RemoveCollectionChangedHandler() { }
        protected internal virtual void ResolveLoadingConflicts() { }
        protected internal virtual void AddErrorHandler() { }
        protected internal virtual void RemoveErrorHandler() { }
        protected internal virtual void AddContainerItemChangedHandlers() { }
        protected internal virtual void RemoveContainerItemChangedHandlers() { }

        /// <summary>The databases are loaded: their handlers are hooked and their items filtered.</summary>
        protected internal virtual void DatabaseLoaded()
        {
            // Each Remove runs before its Add, so a repeated call can take off what an earlier
            // call hooked before hooking again.
            ResolveLoadingConflicts();
            RemoveCollectionChangedHandler();
            AddCollectionChangedHandler();
            RemoveErrorHandler();
            AddErrorHandler();
            RemoveContainerItemChangedHandlers();
            AddContainerItemChangedHandlers();
            // FLoaded is set before the items are fed, because GetAllItems and
            // ContainerCollectionChanged return nothing and do nothing while it is false.
            FLoaded = true;
            filteredItemList.RootFilter.SetItems(GetUnfilteredItems());
            // Filters are switched on only after they have their items, and listeners hear
            // "ItemsLoaded" last, once the view list is built.
            SetActiveFilters();
            OnPropertyChanged(this, new PropertyChangedEventArgs("ItemsLoaded"));
        }

        /// <summary>A Gateway notice on the UI thread: a database that comes up is loaded, a loaded one is taken in.</summary>
        protected internal virtual void PropertyChanged(object Sender, PropertyChangedEventArgs e)
        {
            // "IsDatabaseLoaded" ends in "Loaded" but is caught here first, so it only starts
            // loading. Any other name ending in "Loaded" finishes loading once, when ItemsLoaded
            // agrees and loading has not already happened.
            if (e.PropertyName == "IsDatabaseLoaded" || e.PropertyName == "IsRunning")
            {
                if (model.IsRunning && !FLoaded)
                    LoadDatabaseItems();
            }
            else if (e.PropertyName.EndsWith("Loaded") && !FLoaded && ItemsLoaded())
                DatabaseLoaded();
        }

        /// <summary>The database's items changed: the filters get the new items.</summary>
        protected internal virtual void ContainerCollectionChanged(object Sender, NotifyCollectionChangedEventArgs e)
        {
            // Before loading, changes are ignored; DatabaseLoaded feeds the full item set anyway.
            if (!FLoaded)
                return;
            // Item handlers are hooked again so that they cover the new set of items.
            RemoveContainerItemChangedHandlers();
            AddContainerItemChangedHandlers();
            filteredItemList.RootFilter.SetItems(GetUnfilteredItems());
        }

        /// <summary>An item of the database changed: its name and filtering are renewed.</summary>
        protected internal virtual void ContainerItemPropertyChanged(object Sender, PropertyChangedEventArgs e)
        {
            // Only that item's entry is renewed, and the item's own notice is then passed on with
            // the item as sender.
            filteredItemList.Update(GetID(Sender));
            OnPropertyChanged(Sender, e);
        }

        protected internal virtual void OnDataContainerError(object Sender, GalreTia.Gateway.Client.Services.ErrorEventArgs e)
        {
            // Errors reach listeners only as an "Error" property change; the error arguments are
            // dropped.
            OnPropertyChanged(Sender, new PropertyChangedEventArgs("Error"));
        }

        protected internal void OnPropertyChanged(object Sender, PropertyChangedEventArgs e) => FOnPropertyChanged?.Invoke(Sender, e);

        protected internal void FilteredItemListCollectionChanged(object Sender, NotifyCollectionChangedEventArgs e) => FOnViewListChanged?.Invoke(Sender, e);

        /// <summary>
        /// With the defaults, ItemsLoaded is true whenever there is a model, so ItemsLoading is
        /// always false unless a subclass overrides ItemsLoaded.
        /// </summary>
        public virtual bool ItemsLoaded() => model != null;
        public virtual bool ItemsUpdated() => model != null;
        public bool ItemsLoading() => model != null && !ItemsLoaded();
        #endregion

        #region Items
        public virtual ArrayList GetUnfilteredItems() => new ArrayList();
        public abstract object GetItem(Guid ID);
        public abstract Guid GetID(object value);
        public abstract object GetCompleteItem(object value);
        public abstract string GetName(Guid ID);
        public abstract string GetName(object value);
        public abstract string GetSearchName(Guid ID);
        public abstract string GetSearchName(object value);
        public virtual string GetHint(object value) => "";
        /// <summary>
        /// Items count as read-only unless a subclass says otherwise.
        /// </summary>
        public virtual bool GetReadOnly(object value) => true;
        public virtual string GetViewName() => "";
        public virtual int GetHelpContext() => 0;
        protected internal virtual bool IsUsed(object value) => false;
        protected internal virtual bool IsEdited(object value) => false;

        public List<Guid> GetAllItemIDs() => GetAllItems().Cast<object>().Select(GetID).ToList();
        /// <summary>
        /// Before loading this is empty even if the database holds items, so GetAllItemIDs is empty
        /// too.
        /// </summary>
        public ArrayList GetAllItems() => FLoaded ? GetUnfilteredItems() : new ArrayList();
        #endregion

        #region View list and selection
        public TStrings GetViewList() => filteredItemList.Items;

        /// <summary>
        /// The list's objects are the boxed Guids that the filtered list stores from GetID, so the
        /// cast holds. For example, with IDs A, B, C, asking for C returns 2 and an absent ID
        /// returns -1.
        /// </summary>
        public int GetViewListItemIndex(Guid ID)
        {
            TStrings list = GetViewList();
            for (int i = 0; i < list.Count; i++)
                if ((Guid)list.get_Objects(i) == ID)
                    return i;
            return -1;
        }

        public Guid GetViewListItemID(int index)
        {
            TStrings list = GetViewList();
            // For a list of 3 items, indexes 0 to 2 give their IDs, while -1 or 3 give Guid.Empty.
            return index > -1 && index < list.Count ? (Guid)list.get_Objects(index) : Guid.Empty;
        }

        public void MoveItem(int currIndex, int newIndex) => filteredItemList.Move(currIndex, newIndex);
        public void SetPositions(ArrayList value) => filteredItemList.SetPositions(value);

        public virtual void Select(object value)
        {
            // Takes either an ID or an item, so Select(item) and Select(GetID(item)) select the
            // same thing.
            selected = value is Guid id ? id : GetID(value);
            OnPropertyChanged(this, new PropertyChangedEventArgs("SelectedItem"));
        }

        public Guid GetSelected() => selected;

        public void SetViewMode(EViewMode value)
        {
            FViewMode = value;
            OnPropertyChanged(this, new PropertyChangedEventArgs("ViewMode"));
        }

        /// <summary>
        /// Sorting replaces the list with a sorted copy and leaves the filtering as it was.
        /// </summary>
        public void Sort(TStringListSortCompare method) => filteredItemList.Items = TStringSort.Sort(filteredItemList.Items, method);
        public void RefreshItemList() => filteredItemList.Update();
        #endregion

        #region Filters
        protected internal virtual ArrayList GetSelectionFilters() => new ArrayList();
        protected internal virtual ArrayList GetLibraryFilters() => new ArrayList();
        public ArrayList GetSelectionFilterSet() => FSelectionFilters;
        public ArrayList GetLibraryFilterSet() => FLibraryFilters;
        public TRootFilterNode GetRootFilter() => filteredItemList.RootFilter;
        public TFilterNode GetNameFilter() => filteredItemList.NameFilter;
        public void SetSearch(string value) => filteredItemList.SetSearch(value);
        /// <summary>
        /// Without a level the whole filtered view is switched off; with a level only the root
        /// filter's filters at that level are deactivated.
        /// </summary>
        public void StopFilteredView() => filteredItemList.Used = false;
        public void StopFilteredView(int level) => filteredItemList.RootFilter.Deactivate(level, new TFilterNode[0]);
        public bool FilteredView() => filteredItemList.Used;
        public bool Searching() => filteredItemList.Searching();

        /// <summary>
        /// Walks depth-first and yields only nodes without children. For a tree A(B, C(D)), it
        /// yields B then D, and never A or C.
        /// </summary>
        static IEnumerable<TFilterNode> Leaves(ArrayList filters)
        {
            foreach (TFilterNode node in filters)
                if (node.Children.Count == 0) yield return node;
                else foreach (TFilterNode leaf in Leaves(node.Children)) yield return leaf;
        }

        /// <summary>Switches on the library filters the settings name (by ID), and off the others.</summary>
        protected internal void SetActiveFilters()
        {
            // A leaf is on only if its ID is in the saved filter IDs, so a leaf missing from the
            // settings is switched off. Inner nodes are left as they are.
            foreach (TFilterNode leaf in Leaves(FLibraryFilters))
                leaf.Activated = settings.Filters.Contains(leaf.ID);
        }

        /// <summary>The IDs of the library filters that are switched on, as the settings keep them.</summary>
        protected internal List<Guid> GetActivaLibraryFilters() => Leaves(FLibraryFilters).Where(l => l.Activated).Select(l => l.ID).ToList();
        #endregion

        #region Handlers
        /// <summary>
        /// Only one listener is kept, and a second Add replaces the first.
        /// </summary>
        public void AddPropertyChangedEventHandler(PropertyChangedEventHandler value) => FOnPropertyChanged = value;
        /// <summary>
        /// The handler is cleared only if it is the same delegate, so a closing view does not
        /// remove a handler that a newer view has added.
        /// </summary>
        public void RemovePropertyChangedEventHandler(PropertyChangedEventHandler value) { if (FOnPropertyChanged == value) FOnPropertyChanged = null; }

        public void AddViewListChangedEventHandler(NotifyCollectionChangedEventHandler value)
        {
            FOnViewListChanged = value;
            // A new listener gets the current list at once when items are loaded; before loading,
            // GetAllItems is empty and nothing is updated.
            if (GetAllItems().Count > 0)
                filteredItemList.Update();
        }

        public void RemoveViewListChangedEventHandler(NotifyCollectionChangedEventHandler value) { if (FOnViewListChanged == value) FOnViewListChanged = null; }
        #endregion

        public void Free() => Dispose();

        public virtual void Dispose()
        {
            // The flag makes any later call do nothing.
            if (!Disposed_)
            {
                if (model != null)
                    model.PropertyChanged -= messageCapture.PropertyChangedHandler;
                // Database handlers are hooked only in DatabaseLoaded, so they are removed only
                // after loading.
                if (FLoaded)
                {
                    RemoveCollectionChangedHandler();
                    RemoveErrorHandler();
                    RemoveContainerItemChangedHandlers();
                }
                filteredItemList.Dispose();
                messageCapture.Free();
                Disposed_ = true;
            }
        }
    }

    /// <summary>Sorting of a view list with a compare function.</summary>
    [TUnitName("FenbeBex.ViewModel.LibrarySelection")]
    public static class TStringSort
    {
        /// <summary>A sorted copy of the list.</summary>
        public static TStrings Sort(TStrings list, TStringListSortCompare method)
        {
            // Assign copies both strings and objects, so the sorted copy keeps each name's ID and
            // the list passed in stays unsorted.
            TStringList result = new TStringList();
            result.Assign(list);
            result.CustomSort(method);
            return result;
        }
    }
}
