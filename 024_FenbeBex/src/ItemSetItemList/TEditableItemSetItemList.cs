/*
 * Adds editing to an item-set list: lookup, add and delete by Guid, a read-only check before
 * deletion, and a copy built from new set objects. Every entry of items is treated as an ItemSet.
 * Add refuses an ID that is already present, so IDs stay unique.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Borland.Delphi;
using FenbeBex.ViewModel;
using GalreTia.Gateway.Contracts.Remoting;
using GalreTia.UBSM.General;


namespace ItemSetItemList {
    [TUnitName("ItemSetItemList")]
    public partial class TEditableItemSetItemList : TItemSetItemList, IEditableItemList, System.ICloneable, IBasicItemList {
        /// <summary>
        /// A linear search that stops at the first set with the given ID and returns its index, or
        /// -1 when none matches.
        /// </summary>
        internal int IndexOf(System.Guid ID) {
            Int32 i = 0;
            Int32 index = -1;
            for (i = 0; ((i < items.Count)) && ((((index == -1)))); ++ i)
            {
                if (((((items[i] as ItemSet).ID == ID)))) {
                    index = i;
                }
            }
            return index;
        }
        /// <summary>
        /// An unknown ID cannot be deleted, and a known one can unless its set is read-only.
        /// </summary>
        public bool CanDelete(System.Guid ID) {
            Int32 index = IndexOf(ID);
            if (((((index == -1))))) {
                return false;
            }
            else {
                return ((!((items[index] as ItemSet).IsReadOnly)));
            }
        }
        /// <summary>
        /// A duplicate ID is ignored and the existing set's name is left unchanged. A new set
        /// starts with only a default name and empty item and user ID lists.
        /// </summary>
        public void Add(string name, System.Guid ID) {
            ItemSet ss;
            Int32 index = IndexOf(ID);
            if (((((index == -1))))) {
                ss = new ItemSet();
                ss.Name = new AliasedString();
                ss.Name.Default = name;
                ss.ItemIDs = new System.Collections.Generic.List<System.Guid>();
                ss.UserIDs = new System.Collections.Generic.List<System.Guid>();
                ss.ID = ID;
                items.Add(ss);
            }
        }
        /// <summary>
        /// A missing ID is ignored. The read-only flag is not checked here, so callers that must
        /// respect it call CanDelete first.
        /// </summary>
        public void Delete(System.Guid ID) {
            Int32 index = IndexOf(ID);
            if (((((index != -1))))) {
                items.RemoveAt(index);
            }
        }
        public TEditableItemSetItemList(ArrayList items) : base(items) {
        }
        /// <summary>
        /// Each set becomes a new ItemSet with a cloned Name, the same ID and flags, and every item
        /// and user ID added to its own lists. Every entry must be an ItemSet, or the cast throws.
        /// </summary>
        public object Clone() {
            Int32 i;
            ItemSet newItem;
            ItemSet oldItem;
            ArrayList _items = new ArrayList();
            {
                Int32 b__1 = 0;
                Int32 b__2 = (items == null ? 0 : items.Count) - 1;
        
                if (b__1 <= b__2){
                    i = b__1;
                    b__2++;
                    do {
                        oldItem = (ItemSet)(items[i]);
                        System.Guid id;
                        newItem = new ItemSet();
                        newItem.Name = (AliasedString)(oldItem.Name.Clone());
                        newItem.ID = oldItem.ID;
                        newItem.IsPrivate = oldItem.IsPrivate;
                        newItem.IsReadOnly = oldItem.IsReadOnly;
                        foreach (System.Guid itemID in oldItem.ItemIDs) {
                            id = itemID;
                            newItem.ItemIDs.Add(id);
                        }
                        foreach (System.Guid userID in oldItem.UserIDs) {
                            id = userID;
                            newItem.UserIDs.Add(id);
                        }
                        _items.Add(newItem);
                        i++;
                    } while (!(i == b__2));
                }
        
            }
            return new TEditableItemSetItemList(_items);
        }
    }
}
