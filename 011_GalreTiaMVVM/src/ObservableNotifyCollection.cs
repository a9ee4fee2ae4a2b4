/*
 * Keeps an observable collection of wrapper objects in step with a backing list of raw values.
 * Assigning Data rebuilds the wrappers from that list, one new TData per value, and subscribes the
 * handler given to the constructor to each wrapper. After that, collection edits are copied into
 * the backing list by the CollectionChanged handler. The AdjustingData flag turns that copying off
 * while Data is rebuilt. Property notifications are raised again with a growing list of traces,
 * each naming this collection and the property.
 */
using System;
using System.ComponentModel;
using static GalreTia.MVVM.PropertyChangedEventArgsWithTracking;

namespace GalreTia.MVVM
{
    public class ObservableNotifyCollection<TData, T> : System.Collections.ObjectModel.ObservableCollection<TData> where TData : NotifyObject<T>, new()
    {
        /// <summary>
        /// Sends base-class notifications through the tracking overload, so every event raised by
        /// this class carries a trace list.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }
        /// <summary>
        /// Adds a Trace for this collection and property to origin, creating the list if none was
        /// passed, and then raises the event. With no subscribers nothing is added, so a caller's
        /// list is left unchanged.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null, System.Collections.Generic.List<Trace> origin = null)
        {
            PropertyChangedEventHandler pceh = PropertyChanged;
            if (pceh != null)
            {
                if (origin == null)
                {
                    origin = new System.Collections.Generic.List<Trace>();
                }
                origin.Add(new Trace(this, propertyName));
                pceh(this, new PropertyChangedEventArgsWithTracking(propertyName, origin));
            }
        }

        /// <summary>
        /// A field-like override gives this class its own handler storage, which the tracking
        /// overload reads.
        /// </summary>
        protected override event PropertyChangedEventHandler PropertyChanged;

        public System.Collections.Generic.IList<T> Data
        {
            get { return _bgdata; }
            set
            {
                // The flag stays set through the whole rebuild, so Clear and Add here are not
                // copied into either list. Without it, clearing would empty the outgoing list, and
                // each Add would insert a duplicate into the incoming one.
                AdjustingData = true;
                if (_bgdata != null)
                {
                    // Handlers are detached here because ClearItems skips that step while
                    // AdjustingData is set.
                    foreach (TData item in this)
                    {
                        item.PropertyChanged -= _pceh;
                    }
                    Clear();
                }
                _bgdata = value;
                if (_bgdata != null)
                {
                    foreach (T item in _bgdata)
                    {
                        // Each wrapper gets its value before it is subscribed and added. A list of
                        // three values therefore yields three wrappers at matching indexes.
                        var nodeToAdd = new TData();
                        nodeToAdd.Data = item;
                        nodeToAdd.PropertyChanged += _pceh;
                        Add(nodeToAdd);
                    }
                }
                OnPropertyChanged("Data");
                AdjustingData = false;
            }
        }
        private System.Collections.Generic.IList<T> _bgdata;

        private PropertyChangedEventHandler _pceh;

        protected bool AdjustingData { get; set; }

        public ObservableNotifyCollection(PropertyChangedEventHandler pceh)
        {
            _pceh = pceh;
            CollectionChanged += ObservableDataCollection_CollectionChanged;
        }

        protected override void ClearItems()
        {
            // Outside a rebuild, handlers are detached here. The Reset event raised by the base
            // call then clears the backing list.
            if (_bgdata != null && !AdjustingData)
            {
                foreach (TData item in this)
                {
                    item.PropertyChanged -= _pceh;
                }
            }
            base.ClearItems();
        }

        /// <summary>
        /// Copies each wrapper's current Data back by index. This assumes the backing list has at
        /// least as many entries as the collection.
        /// </summary>
        internal void UpdateBackgroundData()
        {
            for (int i = 0; i < Count; i++)
            {
                _bgdata[i] = this[i].Data;
            }
        }

        void ObservableDataCollection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (_bgdata != null && !AdjustingData)
            {
                switch (e.Action)
                {
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                        if (e.NewItems != null)
                        {
                            for (int i = 0; i < e.NewItems.Count; i++)
                            {
                                var tdata = e.NewItems[i] as TData;
                                if (tdata != null)
                                {
                                    // Items go into consecutive slots from NewStartingIndex. For
                                    // example, starting index 2 with two items inserts at 2 and 3.
                                    // Items that are not TData insert default(T), so the indexes
                                    // stay aligned.
                                    _bgdata.Insert(e.NewStartingIndex + i, tdata.Data);
                                    tdata.PropertyChanged += _pceh;
                                }
                                else
                                {
                                    _bgdata.Insert(e.NewStartingIndex + i, default(T));
                                }
                            }
                        }
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                        // Only one value is moved, taken from the old index and reinserted at the
                        // new one.
                        var movedDatum = _bgdata[e.OldStartingIndex];
                        _bgdata.RemoveAt(e.OldStartingIndex);
                        _bgdata.Insert(e.NewStartingIndex, movedDatum);
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                        _bgdata.Clear();
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                        if (e.OldItems != null)
                        {
                            // Removing from the highest index down keeps the remaining indexes
                            // valid. For example, OldStartingIndex 4 with two items removes index
                            // 5 and then index 4.
                            for (int i = e.OldItems.Count - 1; i >= 0; i--)
                            {
                                var tdata = e.OldItems[i] as TData;
                                if (tdata != null)
                                {
                                    tdata.PropertyChanged -= _pceh;
                                }
                                _bgdata.RemoveAt(e.OldStartingIndex + i);
                            }
                        }
                        break;
                    case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                        if (e.OldItems != null && e.NewItems != null)
                        {
                            // Only the first old item and the first new item are handled, at
                            // NewStartingIndex.
                            var oldDatum = e.OldItems[0] as TData;
                            if (oldDatum != null)
                            {
                                oldDatum.PropertyChanged -= _pceh;
                            }
                            var newDatum = e.NewItems[0] as TData;
                            if (newDatum != null)
                            {
                                newDatum.PropertyChanged += _pceh;
                                _bgdata[e.NewStartingIndex] = newDatum.Data;
                            }
                            else
                            {
                                _bgdata[e.NewStartingIndex] = default(T);
                            }
                        }
                        break;
                }
            }
        }
    }
}
