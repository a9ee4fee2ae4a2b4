using System;
using System.Collections.Generic;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia.Gateway.Client;

namespace FenbeBex.ViewModel
{
    /// <summary>
    /// View model of the list-box selection frame: the items of an editable list, by name with
    /// their IDs, narrowed by a search text, each checked or not. Items can be added and deleted
    /// through the list; the frame hears of new items and of new checks.
    /// </summary>
    [TUnitName("FenbeBex.ViewModel.EditableItemCheckList")]
    public partial class TEditableItemCheckList
    {
        internal readonly IEditableItemList FList;
        internal readonly HashSet<Guid> FChecked = new HashSet<Guid>();
        internal string FSearch = "";
        internal NotifyCollectionChangedEventHandler FOnCollectionChanged, FOnCheckedItemsChanged;

        public TEditableItemCheckList(IEditableItemList list) { FList = list; }

        public IEditableItemList ItemList => FList;

        /// <summary>The names of the items shown (those whose search name holds the search text), with their IDs.</summary>
        public TStrings Items { get; private set; } = new TStringList();

        public void set_OnCollectionChanged(NotifyCollectionChangedEventHandler value) => FOnCollectionChanged = value;
        public void set_OnCheckedItemsChanged(NotifyCollectionChangedEventHandler value) => FOnCheckedItemsChanged = value;

        public void Update()
        {
            TStringList items = new TStringList();
            foreach (Guid id in FList.GetAllItemIDs())
                if (FSearch == "" || (FList.GetSearchName(id) ?? "").IndexOf(FSearch, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    items.AddObject(FList.GetName(id), id);
            Items = items;
            FOnCollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset, 0, null, null));
        }

        public void SetSearch(string value)
        {
            FSearch = value ?? "";
            Update();
        }

        public bool Searching() => FSearch != "";

        public void Add(string name, Guid ID)
        {
            FList.Add(name, ID);
            Update();
        }

        public bool CanDelete(Guid ID) => FList.CanDelete(ID);

        /// <summary>Deletes the item when the list allows it.</summary>
        public void TryDelete(Guid ID)
        {
            if (!FList.CanDelete(ID))
                return;
            FList.Delete(ID);
            FChecked.Remove(ID);
            Update();
        }

        /// <summary>Whether the item is checked.</summary>
        public bool this[Guid ID]
        {
            get => FChecked.Contains(ID);
            set { if (value ? FChecked.Add(ID) : FChecked.Remove(ID)) CheckedChanged(); }
        }

        public void ClearChecked()
        {
            if (FChecked.Count == 0)
                return;
            FChecked.Clear();
            CheckedChanged();
        }

        internal void CheckedChanged() => FOnCheckedItemsChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset, 0, null, null));
    }
}
