using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// ObservableCollection, which allows to notify with a NotifyObject type. It also creates and updates a linked TData collection.
    /// </summary>
    /// <typeparam name="T">NotifyObject type</typeparam>
    /// <typeparam name="TData">Containing data type</typeparam>
    public class ObservableNotifyCollection<T, TData> : ObservableCollection<T>, INotifyPropertyChanged
        where T : NotifyObject<TData>, new()
    {
        private IList<TData> _linkeddata;
        /// <summary>
        /// The same parent handler is attached to every item and detached again when the item
        /// leaves.
        /// </summary>
        private PropertyChangedEventHandler _pceh;
        #region Public events
        /// <summary>
        /// <see cref="INotifyPropertyChanged.PropertyChanged"/>
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #region Protected event methods
        /// <summary>
        /// This method is used by the derived classes to raise the PropertyChanged event.
        /// </summary>
        /// <param name="e">PropertyChanged EventArg.</param>
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Plain event args carry no trail, so a new one starts here.
            OnPropertyChanged(e.PropertyName, null);
        }

        /// <summary>
        /// This method is used by the derived classes to raise the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property, which causes to rise the event.</param>
        /// <param name="origin">CollectionTrace list</param>
        protected virtual void OnPropertyChanged(string propertyName, List<PropertyChangedEventArgsWithTracking.Trace> origin)
        {
            // If nobody is listening, no trail is built.
            if (PropertyChanged != null)
            {
                if (origin == null) origin = new List<PropertyChangedEventArgsWithTracking.Trace>();
                // Each level appends itself, so the trail reads from the innermost source to the
                // outermost collection.
                origin.Add(new PropertyChangedEventArgsWithTracking.Trace(this, propertyName));
                PropertyChanged(this, new PropertyChangedEventArgsWithTracking(propertyName, origin));
            }
        }
        #endregion
        #region Public properties
        /// <summary>
        /// Gets or sets data linked to this collection.
        /// </summary>
        public IList<TData> Data
        {
            get
            {
                return _linkeddata;
            }
            set
            {
                // Stays true for the whole rebuild so the collection-changed handler ignores the
                // Clear and Add calls below.
                AdjustingData = true;
                if (_linkeddata != null)
                {
                    // Handlers are detached here because the Reset branch is skipped during the
                    // rebuild.
                    for (int i = 0; i < Count; i++)
                    {
                        this[i].PropertyChanged -= _pceh;
                    }
                    Clear();
                }
                _linkeddata = value;
                if (_linkeddata != null)
                {
                    foreach (TData item in value)
                    {
                        T nto = new T();
                        nto.Data = item;
                        // Attached here for the same reason: the Add branch does not run while
                        // AdjustingData is true.
                        nto.PropertyChanged += _pceh;
                        Add(nto);
                    }

                }
                AdjustingData = false;
            }
        }

        protected bool AdjustingData { get; set; }

        #endregion
        #region Konstruktor
        /// <summary>
        /// ObservableNotifyCollection constructor.
        /// </summary>
        /// <param name="pceh">PropertyChanged event handler of the parent <see cref="SystemObjectCollection{TData}" /></param>
        public ObservableNotifyCollection(PropertyChangedEventHandler pceh)
            : base()
        {
            _pceh = pceh;
            CollectionChanged += new NotifyCollectionChangedEventHandler(LinkedDataCollection_CollectionChanged);
        }
        #endregion
        #region Öffentliche Methoden
        /// <summary>
        /// Updates linked data with the value from the control level.
        /// </summary>
        internal void UpdateLinkedData()
        {
            for (int i = 0; i < Count; i++)
            {
                // This assumes the record list is set, has at least Count entries and is in the
                // same order as the wrappers.
                _linkeddata[i] = this[i].Data;
            }
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// EventHandler which forward collection changes to the linked data collection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LinkedDataCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // While the Data setter rebuilds the list, this skips mirroring. Otherwise Clear would
            // empty the old list and each Add would insert its record a second time into the new
            // one.
            if (_linkeddata == null || AdjustingData) return;

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    for (int i = 0; i < e.NewItems.Count; i++)
                    {
                        T nto = ((T)e.NewItems[i]);
                        if (nto != null)
                        {
                            // The offset from StartIndex keeps each record at the same
                            // position as its wrapper.
                            _linkeddata.Insert(e.StartIndex + i, nto.Data);
                            nto.PropertyChanged += _pceh;
                        }
                        else
                        {
                            _linkeddata.Insert(e.StartIndex + i, default(TData));
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // ObservableCollection raises Remove for one item at a time, so only the first
                    // old item is handled.
                    if (e.OldItems[0] != null)((T)e.OldItems[0]).PropertyChanged -= _pceh;
                    _linkeddata.RemoveAt(e.StartIndex);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    for (int i = 0; i < e.OldItems.Count; i++)
                    {
                        if (e.OldItems[i] != null) ((T)e.OldItems[i]).PropertyChanged -= _pceh;
                    }
                    _linkeddata.Clear();
                    break;
                case NotifyCollectionChangedAction.Replace:
                    if (e.OldItems[0] != null)((T)e.OldItems[0]).PropertyChanged -= _pceh;
                    if (e.NewItems[0] != null)((T)e.NewItems[0]).PropertyChanged += _pceh;
                    // Replace keeps the index, so the record is overwritten in place and the count
                    // does not change.
                    _linkeddata[e.StartIndex] = ((T)e.NewItems[0]).Data;
                    break;

            }
        }
        #endregion
    }
}
