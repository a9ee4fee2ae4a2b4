using GalreTia.MVVM.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Input;

namespace GalreTia.MVVM
{
    /// <summary>
    /// This class implements a reusable search engine that displays, filters and sorts elements.
    /// The kind of items it handles must implement the INotifyPropertyChanged interface in order
    /// to enable the engine to react on property changes.
    /// </summary>
    /// <typeparam name="TResult">The kind of items that should be processed.
    /// Must implement INotifyPropertyChanged.</typeparam>
    public class SearchEngine<TResult> : Notifier where TResult : INotifyPropertyChanged
    {
        #region Sort parameter nested class

        /// <summary>
        /// This class represents sorting information: a lambda expression on the element to sort on 
        /// and a direction flag.
        /// </summary>
        public class SortParameter
        {
            /// <summary>
            /// A list of functions that contain nested getters, so that a chain of properties
            /// can be used as sort element.
            /// </summary>
            private List<Func<object, object>> _nestedfuncs;


            public bool Descending { get; private set; }
            public Func<TResult, object> SortExpression { get; private set; }


            public bool IsFaulted { get; private set; }


            /// <summary>
            /// This constructor enables using strings as sort elements (supporting nested properties).
            /// </summary>
            /// <param name="propname">A string representing the name of the property to sort on.</param>
            /// <param name="desc">True = descending, false (default) = ascending.</param>
            public SortParameter(string propname, bool desc = false)
            {
                _nestedfuncs = new List<Func<object, object>>();
                Descending = desc;
                DetermineExpression(propname);
            }

            /// <summary>
            /// This constructor takes a lambda expression as parameter to use as sort criterion.
            /// </summary>
            /// <param name="sortExpression">Lambda expression defining the sort criterion.</param>
            /// <param name="desc">True = descending, false (default) = ascending.</param>
            public SortParameter(Func<TResult, object> sortExpression, bool desc = false)
            {
                _nestedfuncs = new List<Func<object, object>>();
                Descending = desc;
                SortExpression = sortExpression;
            }

            /// <summary>
            /// This function tries to figure out a lambda expression from the string parameter.
            /// </summary>
            /// <param name="propname"></param>
            private void DetermineExpression(string propname)
            {
                // Assumed faulted until the whole chain resolves, so an empty name or any unknown
                // segment leaves the parameter unusable.
                IsFaulted = true;

                if (!string.IsNullOrEmpty(propname))
                {   // Nested classes/properties can be defined by property names separated by dot
                    string[] ar = propname.Split('.');
                    Type t = typeof(TResult);
                    // The index advances only on a matching property, so a name not found on the
                    // current type breaks out and leaves IsFaulted true.
                    for (int i = 0; i < ar.Length; )
                    {
                        propname = ar[i];
                        if (t.GetProperties().Any(prop => prop.Name == propname))
                        {
                            Func<object, object> fx = null;
                            Func<TResult, object> fx2 = null;
                            var pInfo = t.GetProperty(propname);
                            if (i == 0)
                            {
                                // The first step reads straight from the item, so a null
                                // intermediate value later in the chain is passed to the
                                // next step.
                                fx = x => pInfo.GetValue(x, null);
                            }
                            else
                            {
                                int index = _nestedfuncs.Count - 1;
                                // index is copied now so each closure reads its own predecessor;
                                // for "A.B.C", step 2 reads C from step 1's B, which reads B from
                                // step 0's A.
                                fx = x => { object o = _nestedfuncs[index](x); return o == null ? null : pInfo.GetValue(o, null); };
                            }
                            // Only intermediate getters are stored; the last one becomes
                            // SortExpression instead of being added to the list.
                            if (++i < ar.Length)
                            {   // Not yet at end, prepare next step
                                _nestedfuncs.Add(fx);
                                t = pInfo.PropertyType;
                            }
                            else
                            {   // At end now build lambda
                                fx2 = s => fx(s);
                                SortExpression = fx2;
                                IsFaulted = false;
                            }
                        }
                        else
                            break;
                    }
                }
            }
        }
        #endregion Sort parameter nested class

        SortParameter[] _sortelements;
        ObservableCollection<TResult> _src;
        ICommand _clrcmd;

        #region Publics

        /// <summary>
        /// When search engine is not enabled, all processing of changes in properties will not take effect.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return _en;
            }
            set
            {
                _en = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// The source collection that holds the original items to filter and display.
        /// </summary>
        public ObservableCollection<TResult> Source
        {
            get
            {
                return _src;
            }
            set
            {
                // Stop listening to old collection
                if (_src != null)
                {
                    _src.CollectionChanged -= _src_CollectionChanged;
                    foreach (TResult item in _src)
                    {
                        item.PropertyChanged -= _src_itm_PropertyChanged;
                    }
                }
                _src = value;
                // Listen to new collection
                if (_src != null)
                {
                    foreach (TResult item in _src)
                    {
                        item.PropertyChanged += _src_itm_PropertyChanged;
                    }
                    _src.CollectionChanged += _src_CollectionChanged;
                }
                // Assigning a source, including null, always refreshes Results at once.
                Search();
            }
        }

        /// <summary>
        /// The collection with resulting items, the contents of this property will be
        /// the filtered, sorted version of the contents of the source collection.
        /// </summary>
        public ObservableCollection<TResult> Results { get; private set; }

        /// <summary>
        /// This property holds the string for filtering.
        /// </summary>
        public string Pattern
        {
            get
            {
                return _patt;
            }
            set
            {
                _patt = value;
                OnPropertyChanged("Pattern");
                // ClearVisible depends on the pattern, so it is announced here too.
                OnPropertyChanged("ClearVisible");
                Search();
            }
        }

        /// <summary>
        /// When the search engine input string has length, the clear input button can be displayed.
        /// </summary>
        public bool ClearVisible
        {
            get
            {
                // Assigning a null Pattern makes this throw.
                return _patt.Length > 0;
            }
        }

        #endregion

        #region Internals

        bool _en = true;
        string _patt = "";

        public ICommand ClearCommand
        {
            get
            {
                if (_clrcmd == null)
                {
                    // Created lazily on first get and reused; a setter value replaces it.
                    _clrcmd = new RelayCommand(p =>
                    {
                        Pattern = "";
                    });
                }
                return _clrcmd;
            }
            set
            {
                _clrcmd = value;
            }
        }

        public Func<TResult, bool> SearchCriterion { get; private set; }

        /// <summary>
        /// Constructor of search engine.
        /// </summary>
        /// <param name="sc">A search criterion function object.</param>
        /// <param name="sort">An array of sort parameters. The array can be empty.</param>
        public SearchEngine(Func<TResult, bool> sc, params SortParameter[] sort)
        {
            // The array is kept as given, so changing its entries later changes sorting on the
            // next search.
            _sortelements = sort;
            SearchCriterion = sc;
            Results = new ObservableCollection<TResult>();
        }

        /// <summary>
        /// This function will filter and sort the source collection into the result collection.
        /// </summary>
        public void Search()
        {
            // With no dispatcher set nothing happens, so Results stays empty until
            // Provider.Dispatcher is assigned.
            if (Provider.Dispatcher != null)
            {
                Provider.Dispatcher.Invoke(() =>
                {
                    if (_en)
                    {
                        // The selection hooks bracket the rebuild so a caller can restore a
                        // selection that Clear would otherwise drop.
                        RememberSelectionAction?.Invoke();
                        // An empty or null source clears Results instead of filtering.
                        if (_src != null && _src.Count() > 0)
                        {
                            IEnumerable<TResult> rlist = _src.Where(s => SearchCriterion(s));

                            if (_sortelements != null && _sortelements.Length > 0)
                            {
                                // When the first parameter is faulted no sorting is applied at
                                // all and the filter order is kept; a faulted later parameter is
                                // skipped.
                                if (!_sortelements[0].IsFaulted)
                                {
                                    IOrderedEnumerable<TResult> sortres;
                                    if (_sortelements[0].Descending)
                                        sortres = rlist.OrderByDescending(_sortelements[0].SortExpression);
                                    else
                                        sortres = rlist.OrderBy(_sortelements[0].SortExpression);

                                    // Later keys only break ties left by the earlier ones, so
                                    // array order sets sort priority.
                                    for (int i = 1; i < _sortelements.Length; i++)
                                    {
                                        if (_sortelements[i].IsFaulted)
                                            continue;
                                        if (_sortelements[i].Descending)
                                            sortres = sortres.ThenByDescending(_sortelements[i].SortExpression);
                                        else
                                            sortres = sortres.ThenBy(_sortelements[i].SortExpression);
                                    }

                                    rlist = sortres;
                                }
                            }

                            List<TResult> newlist = rlist.ToList();
                            // Results is rebuilt only when the count or any position differs,
                            // which spares bound views a Clear and refill when an update changes
                            // nothing.
                            bool same = Results.Count == newlist.Count;
                            for (int i = 0; same && i < Results.Count; i++)
                            {
                                same = newlist[i].Equals(Results[i]);
                            }
                            if (!same)
                            {
                                Results.Clear();
                                // This enumerates rlist again rather than newlist, so the filter
                                // and sort run a second time.
                                foreach (TResult item in rlist)
                                {
                                    Results.Add(item);
                                }
                            }
                        }
                        else
                        {
                            Results.Clear();
                        }

                        RestoreSelectionAction?.Invoke();
                    }
                });
            }
        }

        /// <summary>
        /// Callback function by .Net framework for update, used internally for handling changes in the source collection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _src_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (e.NewItems != null)
                    {
                        for (int i = 0; i < e.NewItems.Count; i++)
                        {
                            ((TResult)e.NewItems[i]).PropertyChanged += _src_itm_PropertyChanged;
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                // Reset is grouped with Remove, but OldItems is normally null for Reset, so
                // cleared items may stay subscribed.
                case NotifyCollectionChangedAction.Reset:
                    if (e.OldItems != null)
                    {
                        for (int i = 0; i < e.OldItems.Count; i++)
                        {
                            ((TResult)e.OldItems[i]).PropertyChanged -= _src_itm_PropertyChanged;
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // In this case OldItems contains the removed items and NewItems the added items.
                    if (e.OldItems != null && e.NewItems != null)
                    {
                        ((TResult)e.OldItems[0]).PropertyChanged -= _src_itm_PropertyChanged;
                        ((TResult)e.NewItems[0]).PropertyChanged += _src_itm_PropertyChanged;
                    }
                    break;
                default:
                    break;
            }
            // Every collection change, including Move, triggers a full search.
            Search();
        }

        /// <summary>
        /// Callback function for update, used internally for synchronizing filter results collection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _src_itm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on any item triggers a full search, regardless of which property
            // changed.
            Search();
        }

        /// <summary>
        /// This action can be specified by a user of the search engine.
        /// The intention is that any selection in the Results collection should be remembered and recovered
        /// after the next search request has been taken into account. The recovery is supported by the
        /// RestoreSelectionAction.
        /// </summary>
        public Action RememberSelectionAction { get; set; }
        /// <summary>
        /// This action can be specified by a user of the search engine.
        /// The intention is that any previously made selection in the Results collection should be recovered
        /// after the next search request has been take into account. The action to record the current selection
        /// is supported by the RememberSelectionAction.
        /// </summary>
        public Action RestoreSelectionAction { get; set; }

        #endregion

    }
}
