/*
 * Keeps items in order and tells every added handler of each add or remove, with the index
 * affected, so a panel can follow the list step by step.
 */
using System.Collections;
using System.Collections.Generic;
using Borland.Delphi;
using GalreTia.Gateway.Client;

namespace FenbeBex.GUI
{
    /// <summary>The items an item panel shows; adding or removing one tells the panel.</summary>
    [TUnitName("FenbeBex.GUI.ItemPanel")]
    public partial class TChangeableCollection
    {
        internal readonly ArrayList FItems = new ArrayList();
        internal NotifyCollectionChangedEventHandler FHandlers;

        public void AddCollectionChangedHandler(NotifyCollectionChangedEventHandler handler) => FHandlers += handler;

        /// <summary>
        /// Returns a copy, so callers may iterate it while items are added or removed.
        /// </summary>
        public ArrayList GetAllItems() => new ArrayList(FItems);

        public void Add(object item)
        {
            FItems.Add(item);
            FHandlers?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, FItems.Count - 1, null, new List<object> { item }));
        }

        public void Remove(object item)
        {
            // Removes only the first equal item and ignores an absent one; removing B from A, B, C
            // reports index 1.
            int index = FItems.IndexOf(item);
            if (index < 0)
                return;
            FItems.RemoveAt(index);
            FHandlers?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, index, new List<object> { item }, null));
        }
    }
}
