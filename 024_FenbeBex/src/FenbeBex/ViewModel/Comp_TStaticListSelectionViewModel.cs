/*
 * Provides list selection over a fixed item source. A TFilteredListViewModel applies the filter
 * nodes and the search text to the source; its strings, each holding a Guid object, form the view
 * list. The selected Guid is kept here, and Select raises a "SelectedItem" property change. When
 * the filtered list changes, the notification is passed on and the selection is raised again so
 * listeners can realign. Each event slot holds at most one handler. TDynamicListSelectionViewModel
 * adds add and delete on an IDynamicBasicItemList source, keeping the filtered list in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia.Gateway.Client;
using System.ComponentModel;
using Galretia;

namespace FenbeBex.ViewModel
{
    [TUnitNameAttribute("FenbeBex.ViewModel.FilteredGUIDListSelection")]
    public partial class TStaticListSelectionViewModel : ILibrarySelectionViewModel, IBasicItemList, IDisposable
    {
        #region Interface
        #region Members
        /// <summary>
        /// Source of items, IDs and names; most item-access methods pass straight through to it.
        /// </summary>
        protected internal IBasicItemList fItems;
        protected internal TFilteredListViewModel filteredItemList;
        protected internal ArrayList fFilterSet;
	    // selection stuff
	    protected internal Guid selected; // selected list item ID
        #endregion
        #region Event Variables
        protected internal PropertyChangedEventHandler FOnPropertyChanged;
        protected internal NotifyCollectionChangedEventHandler FOnViewListChanged;
        #endregion
        protected internal bool Disposed_;
        #region Methods
        /// <summary>
        /// Forwards the list change first, then calls Select with the unchanged ID. This raises
        /// SelectedItem again, so listeners such as the combo box look the selection up in the new
        /// list.
        /// </summary>
        protected internal void FilteredItemListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (FOnViewListChanged != null)
                FOnViewListChanged(sender, e);
            Select(selected); // revalidate selection
        }
        /// <summary>
        /// Adds each filter set entry, which must be a TFilterNode, under the root filter, then
        /// gives the root all source items. The change callback is attached last. filterSet must
        /// not be null.
        /// </summary>
        public TStaticListSelectionViewModel(IBasicItemList items, Guid selected, ArrayList filterSet, List<Guid> initialPositions)
        {
            fItems = items;
            this.selected = selected;
            filteredItemList = new TFilteredListViewModel(fItems, initialPositions);
            fFilterSet = filterSet;

            for (int I = 0; I <= (filterSet.Count) - 1; I++)
            {
                filteredItemList.RootFilter.AddChild((TFilterNode)filterSet[I]);
            }

            filteredItemList.RootFilter.SetItems(fItems.GetAllItems());

            filteredItemList.set_OnCollectionChanged(FilteredItemListCollectionChanged);
        }

        /// <summary>
        /// Frees the filtered list once; later calls do nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                filteredItemList.Free();
                Disposed_ = true;
            }
        }


        public virtual string GetViewName()
        {
            return "";
        }

        // view list
        public TStrings GetViewList()
        {
            return filteredItemList.Items;
        }

	    /// <summary>
	    /// Linear search through the view list; returns -1 when the ID is not shown, for example
	    /// when it is filtered out.
	    /// </summary>
	    public int GetViewListItemIndex(Guid ID)
	    {
            int I;
            TStrings LList = GetViewList();
            int Result = -1;

            for (I = 0; I <= (LList.Count - 1) && (Result == -1); I++)
            {
		        if ((Guid)LList.get_Objects(I) == ID)
			        Result = I;
	        }
	        return Result;
	    }
	    /// <summary>
	    /// Returns Guid.Empty for any out-of-range index, including -1.
	    /// </summary>
	    public Guid GetViewListItemID(int index)
	    {
            TStrings LList = GetViewList();
		    if ((index > -1) && (index < LList.Count))
			    return (Guid)LList.get_Objects(index);
		    else
			    return Guid.Empty;
	    }

        // Loading Status
        public virtual bool ItemsLoaded()
        {
            // A static source always reports itself as loaded, so a bound TLibraryCombobox can
            // always be enabled.
            return true;
        }
        public virtual bool ItemsUpdated()
        {
            return true;
        }
        public bool ItemsLoading()
        {
            return false;
        }

        // Item Access
        public List<Guid> GetAllItemIDs()
        {
            return fItems.GetAllItemIDs();
        }
        public ArrayList GetAllItems()
        {
            return fItems.GetAllItems();
        }
        public object GetItem(Guid ID)
        {
            return fItems.GetItem(ID);
        }
        public Guid GetID(object value)
        {
            return fItems.GetID(value);
        }
        /// <summary>
        /// Gets the stored item by converting the value to its ID and looking that ID up.
        /// </summary>
        public object GetCompleteItem(object value)
        {
            return GetItem(GetID(value));
        }

        public void MoveItem(int currIndex, int newIndex)
        {
            filteredItemList.Move(currIndex, newIndex);
        }
        public void SetPositions(ArrayList value)
        {
            filteredItemList.SetPositions(value);
        }

        public string GetName(Guid ID)
        {
            return fItems.GetName(ID);
        }
        public string GetName(object value)
        {
            return GetName(GetID(value));
        }
        public string GetSearchName(Guid ID)
        {
            return fItems.GetSearchName(ID);
        }
        public string GetSearchName(object value)
        {
            return GetSearchName(GetID(value));
        }

        public string GetHint(object value)
        {
            return "";
        }

        /// <summary>
        /// Only Guid values are taken; any other value is ignored with no event. The event fires
        /// even when the Guid is unchanged, which is what lets a list change re-check the
        /// selection.
        /// </summary>
        public void Select(object value)
        {
            if (value is Guid)
            {
                selected = (Guid)value;
                if (FOnPropertyChanged != null)
                    FOnPropertyChanged(this, new PropertyChangedEventArgs("SelectedItem"));
            }
        }
        public Guid GetSelected()
        {
            return selected;
        }

        public virtual bool GetReadOnly(object value)
        {
            return true;
        }

        // filter
        public ArrayList GetSelectionFilterSet()
        {
            return fFilterSet;
        }

        public TRootFilterNode GetRootFilter()
        {
            return null;
        }

        public TFilterNode GetNameFilter()
        {
            return null;
        }
        public void SetSearch(string value)
        {
            filteredItemList.SetSearch(value);
        }
        public void StopFilteredView()
        {
            filteredItemList.Used = false;
        }
        /// <summary>
        /// The level argument is not used; any level stops the whole filtered view.
        /// </summary>
        public void StopFilteredView(int level)
        {
            StopFilteredView();
        }
        public bool FilteredView()
        {
            return filteredItemList.Used;
        }
        public bool Searching()
        {
            return filteredItemList.Searching();
        }
        public void RefreshItemList()
        {
            filteredItemList.Update();
        }

        // sorting
        public void Sort(TStringListSortCompare method)
        {
            // Replaces the filtered list's Items with the sorted list returned by
            // TStringSort.Sort.
            filteredItemList.Items = TStringSort.Sort(filteredItemList.Items, method);
        }

        // event handling



        public void AddPropertyChangedEventHandler(PropertyChangedEventHandler value)
        {
            // Replaces any handler that is already set rather than adding a second one.
            FOnPropertyChanged = value;
        }
        public void AddViewListChangedEventHandler(NotifyCollectionChangedEventHandler value)
        {
            FOnViewListChanged = value;
            // If the source already has items, the filtered list is updated when a subscriber
            // attaches.
            if (GetAllItems().Count > 0)
                filteredItemList.Update();
        }
        public void RemovePropertyChangedEventHandler(PropertyChangedEventHandler value)
        {
            // Clears the slot whatever handler is passed.
            FOnPropertyChanged = null;
        }
        public void RemoveViewListChangedEventHandler(NotifyCollectionChangedEventHandler value)
        {
            FOnViewListChanged = null;
        }

        public int GetHelpContext()
        {
            return 0;
        }
		#endregion
		#endregion
    }

    [TUnitNameAttribute("FenbeBex.ViewModel.FilteredGUIDListSelection")]
    public partial class TDynamicListSelectionViewModel : TStaticListSelectionViewModel
    {
        #region Interface
        #region Constructors and Destructors
        public TDynamicListSelectionViewModel(IDynamicBasicItemList items, Guid selected, ArrayList filterSet, List<Guid> initialPositions)
            : base(items, selected, filterSet, initialPositions)
        {
        }
        public TDynamicListSelectionViewModel(IBasicItemList items, Guid selected, ArrayList filterSet, List<Guid> initialPositions)
            : base(items, selected, filterSet, initialPositions)
        {
        }
        #endregion

        #region CRUD methods
        /// <summary>
        /// The new ID becomes the selection before the source and filtered list get the item, so
        /// any selection check started by the update sees the new ID.
        /// </summary>
        public void AddItem(object obj, Guid ID)
        {
            selected = ID;

            (this.fItems as IDynamicBasicItemList).Add(obj, ID);
            List<Guid> enumerable = new List<Guid> { ID };
            filteredItemList.AddItems(enumerable);
        }
        /// <summary>
        /// The selection moves to the next item in the view. If the current selection is last,
        /// index+1 is out of range and the selection becomes Guid.Empty. If it is not shown at all,
        /// -1+1 = 0 picks the first item.
        /// </summary>
        public void DeleteItem(Guid ID)
        {
            // jump to the new item to be selected
            selected = GetViewListItemID(GetViewListItemIndex(selected) + 1);

            // The filtered list finds the item through the source, so it drops the item before
            // the source deletes it.
            List<Guid> enumerable = new List<Guid> { ID };
            filteredItemList.RemoveItems(enumerable);
            (fItems as IDynamicBasicItemList).Delete(ID);
        }
        public bool CanDeleteItem(Guid ID)
        {
            // Requires the source to implement IDynamicBasicItemList; the decision is left to the
            // source.
            return (fItems as IDynamicBasicItemList).CanDelete(ID);
        }
        #endregion
        #endregion
    }
}
