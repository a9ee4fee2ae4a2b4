/*
 * Provides a property-change argument type that carries a chain of (sender, property) traces, and
 * a small observable list that wraps a List<T> and reports each change through CollectionChanged.
 * Every mutating member changes the inner list first, then packs the affected items into object
 * lists and hands them to OnNotifyCollectionChanged, which raises the event only when a handler is
 * attached. Reads through the indexer getter, Count and enumeration go straight to the inner list
 * and raise nothing. Remove is the one mutator that can finish without an event, when the item is
 * absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GalreTia.Gateway.Client
{
   #region Change information datastructure
   /// <summary>
   /// A very old article on using derived propertychangedeventargs can be found below.
   /// http://www.simple-talk.com/community/forums/thread/1146.aspx    
   /// </summary>
   public class PropertyChangedEventArgsWithTracking : PropertyChangedEventArgs
   {
      /// <summary>
      /// The list is kept as the caller passed it, so later changes the caller makes to that list
      /// show through Origin.
      /// </summary>
      public List<Trace> Origin { get; private set; }

      public PropertyChangedEventArgsWithTracking(string propname, List<Trace> origin)
         : base(propname)
      { Origin = origin; }

      /// <summary>
      /// Clone builds a new Trace with the same Sender reference and name, so the sender object
      /// itself is shared between the copies.
      /// </summary>
      public class Trace : ICloneable
      {
         public object Sender { get; private set; }
         public string PropertyName { get; private set; }

         public Trace(object sender, string propertyname)
         {
            Sender = sender;
            PropertyName = propertyname;
         }//end constructor

         public object Clone()
         {
            return new Trace(Sender, PropertyName);
         }//end method
      }//end subclass
   }//end class
   #endregion
   #region ObservableCollection
   /// <summary>
   /// Carries one change: the action, the index of the first affected item, and the removed and
   /// added items. The side that does not apply is null; Add, for example, passes null for
   /// OldItems.
   /// </summary>
   public class NotifyCollectionChangedEventArgs
   {
      public NotifyCollectionChangedAction Action { get; private set; }
      public int StartIndex { get; private set; }
      public List<object> OldItems { get; private set; }
      public List<object> NewItems { get; private set; }
      public NotifyCollectionChangedEventArgs(
         NotifyCollectionChangedAction act, int index, List<object> olditms, List<object> newitms)
      {
         Action = act;
         StartIndex = index;
         OldItems = olditms;
         NewItems = newitms;
      }//end constructor
   }//end class

   public class ObservableCollection<T> : IEnumerable<T>
   {
      /// <summary>
      /// Because each mutator changes this list before raising the event, handlers that read the
      /// collection already see its new state.
      /// </summary>
      private List<T> _col;
      public ObservableCollection()
      { _col = new List<T>(); }

      public T this[int index]
      {
         get { return _col[index]; }
         // The old value is read before it is overwritten so that the Replace event carries both
         // values. For example, setting [1] on [a,b,c] to x gives StartIndex 1, OldItems [b] and
         // NewItems [x]. An index out of range throws from the inner list before anything changes
         // or any event is raised.
         set
         {
            List<object> olditms = new List<object>();
            olditms.Add(_col[index]);
            List<object> newitms = new List<object>();
            newitms.Add(value);
            _col[index] = value;
            OnNotifyCollectionChanged(NotifyCollectionChangedAction.Replace, index, olditms, newitms);
         }//end set
      }//end indexer method

      public int Count
      { get { return _col.Count; } }

      System.Collections.Generic.IEnumerator<T> IEnumerable<T>.GetEnumerator()
      {
         return _col.GetEnumerator();
      }//end method

      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return _col.GetEnumerator();
      }//end method

      public void Add(T item)
      {
         // The count taken before the append is the new item's position: with 3 items the new one
         // lands at index 3.
         int index = _col.Count;
         _col.Add(item);
         List<object> newitms = new List<object>();
         newitms.Add(item);
         OnNotifyCollectionChanged(NotifyCollectionChangedAction.Add, index, null, newitms);
      }//end method

      public void AddRange(IEnumerable<T> list)
      {
         // The start index is the count before the append. GetRange then reads the appended items
         // back from the store, so the event lists exactly what was added. For example, 2 items
         // plus 3 new ones gives StartIndex 2 and the items at positions 2 to 4. An empty input
         // still raises Add, with an empty NewItems.
         int index = _col.Count;
         _col.AddRange(list);
         List<object> newitms = new List<object>();
         foreach (T itm in _col.GetRange(index, _col.Count - index))
            newitms.Add(itm);
         OnNotifyCollectionChanged(NotifyCollectionChangedAction.Add, index, null, newitms);
      }//end method

      public void Insert(int index, T item)
      {
         // An index greater than Count throws here, before any event is raised.
         _col.Insert(index, item);
         List<object> newitms = new List<object>();
         newitms.Add(item);
         OnNotifyCollectionChanged(NotifyCollectionChangedAction.Add, index, null, newitms);
      }//end method

      public void Remove(T item)
      {
         // An absent item is ignored and raises no event. Contains and IndexOf use default
         // equality, so with duplicates the first match is removed and its index is reported.
         if (_col.Contains(item))
         {
            List<object> olditms = new List<object>();
            olditms.Add(item);
            int index = _col.IndexOf(item);
            _col.Remove(item);
            OnNotifyCollectionChanged(NotifyCollectionChangedAction.Remove, index, olditms, null);
         }//end if
      }//end method

      public void RemoveAt(int index)
      {
         List<object> olditms = new List<object>();
         // The item is captured before removal, so an invalid index throws before the list
         // changes.
         olditms.Add(_col[index]);
         _col.RemoveAt(index);
         OnNotifyCollectionChanged(NotifyCollectionChangedAction.Remove, index, olditms, null);
      }//end method

      public void Clear()
      {
         List<object> olditms = new List<object>();
         // The contents are copied before clearing so that the Reset event can report them in
         // OldItems with StartIndex 0. The event is raised even when the list was already empty.
         foreach (T itm in _col) olditms.Add(itm);
         _col.Clear();
         OnNotifyCollectionChanged(NotifyCollectionChangedAction.Reset, 0, olditms, null);
      }//end method

      public event NotifyCollectionChangedEventHandler CollectionChanged;
      protected void OnNotifyCollectionChanged(NotifyCollectionChangedAction act, 
         int index, List<object> oldobjs, List<object> newobjs)
      {
         // With no handler attached nothing happens. Handlers run synchronously on the calling
         // thread, after the change has been made.
         if (CollectionChanged != null)
            CollectionChanged(this, new NotifyCollectionChangedEventArgs(
               act, index, oldobjs, newobjs));
      }//end method
   }//end class
   #endregion
}//end namespace
