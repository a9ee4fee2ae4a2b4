/*
 * Keeps one observable list of bolt items that is merged from three stores: a central database, a
 * program store and a project store, all reached through an IDataProvider. Load queues the three
 * loaders on a request queue, with the database first. Each incoming item goes through
 * TryAddOrMergeItem, which merges on a matching ID, then searches for likely duplicates by content
 * hash, and only then appends; cases it cannot settle become ContainerConflict entries that
 * ResolveConflict handles. Each Item caches fetched versions and lazily builds an EditModel that
 * tracks current and saved state with undo and redo. Saving routes items to a database save, a
 * database delete or a local save, while ExternalDatabaseUpdates blocks database writes until
 * pending outside changes are accepted.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GalreTia.UBSM.General;

namespace GalreTia.Gateway.Client
{
    using Math = System.Math;
    /// <summary>
    /// Loading, adding, updating and clearing are passed to _requestqueue as delegates, while
    /// saving, resetting and conflict resolution work on Items from the calling code directly.
    /// </summary>
    public class BoltDataContainer : Notifier, IDataContainer
    {
        /// <summary>
        /// Receives work through Enqueue or WaitFor; queued update lambdas look up an item's index
        /// again when they run, because the list can change between queuing and running.
        /// </summary>
        private RequestQueue _requestqueue;
        /// <summary>
        /// The only gateway for reads and writes against the database, program and project stores,
        /// and for building overviews from item data.
        /// </summary>
        private IDataProvider<BoltOverviewItem, Data.BoltItem> _provider;
        /// <summary>
        /// Taken only when AddConflict adds an entry; the removals and the Clear of
        /// UnresolvedConflicts elsewhere do not take it.
        /// </summary>
        private readonly object _conflictlock = new object();
        /// <summary>
        /// Held by LoadDatabaseItems for its whole run and by ResolveConflict, so a conflict is not
        /// resolved while the database load rebuilds the list.
        /// </summary>
        private object loadedLock = new object();

        /// <summary>
        /// ItemMode defaults to Complete, which makes LoadDatabaseItems fetch each new database
        /// item's data at once; in any other mode BackgroundData stays empty until
        /// GetBackgroundData is first called.
        /// </summary>
        public BoltDataContainer(IDataProvider<BoltOverviewItem, Data.BoltItem> provider, DataContainerItemOptions itemmode = DataContainerItemOptions.Complete)
        {
            _requestqueue = new RequestQueue();

            _provider = provider;
            Items = new ObservableCollection<Item>();
            ItemMode = itemmode;

            UnresolvedConflicts = new ObservableCollection<ContainerConflict>();
            ExternalDatabaseUpdates = new ObservableCollection<Guid>();
        }

        #region private

        #region title

        private string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        #endregion

        #region state

        /// <summary>
        /// The merged list; each entry's Overview.Location flags record which of the three stores
        /// currently hold that item.
        /// </summary>
        public ObservableCollection<Item> Items { get; private set; }
        /// <summary>
        /// IDs of database items that changed outside this container and whose new data has not
        /// been applied yet; while any ID is listed, SaveOnDatabase and DeleteOnDatabase refuse to
        /// write and raise ErrorReceived instead.
        /// </summary>
        public ObservableCollection<Guid> ExternalDatabaseUpdates { get; private set; }
        /// <summary>
        /// Set once by the constructor and only read by LoadDatabaseItems to decide whether
        /// database data is fetched up front.
        /// </summary>
        public DataContainerItemOptions ItemMode { get; private set; }
        /// <summary>
        /// Filled by AddConflict during merging; LoadDatabaseItems empties it and feeds every
        /// stored conflict through TryAddOrMergeItem again after a reload.
        /// </summary>
        public ObservableCollection<ContainerConflict> UnresolvedConflicts { get; private set; }

        /// <summary>
        /// Guards LoadDatabaseItems against running twice, gates ResolveConflict, and is reset to
        /// false by Clear so the next Load reads the database again.
        /// </summary>
        private bool _databaseLoaded;
        public bool DatabaseLoaded
        {
            get { return _databaseLoaded; }
            private set
            {
                _databaseLoaded = value;
                OnPropertyChanged("DatabaseLoaded");
            }
        }

        /// <summary>
        /// ProgramLoaded and ProjectLoaded are set after each pass of their loader and are never
        /// reset in this class.
        /// </summary>
        private bool _programLoaded;
        public bool ProgramLoaded
        {
            get { return _programLoaded; }
            private set
            {
                _programLoaded = value;
                OnPropertyChanged("ProgramLoaded");
            }
        }

        private bool _projectLoaded;
        public bool ProjectLoaded
        {
            get { return _projectLoaded; }
            private set
            {
                _projectLoaded = value;
                OnPropertyChanged("ProjectLoaded");
            }
        }

        /// <summary>
        /// Set to false at the start of UpdateItems only when external updates were already
        /// pending, and set back to true in its finally block.
        /// </summary>
        private bool _updatesComplete;
        public bool UpdatesComplete
        {
            get { return _updatesComplete; }
            private set
            {
                _updatesComplete = value;
                OnPropertyChanged("UpdatesComplete");
            }
        }

        #endregion

        #region conflicts

        /// <summary>
        /// Wraps the proposed overview, its data and the candidate list items into a new conflict
        /// entry, which then waits for ResolveConflict or a reload.
        /// </summary>
        private void AddConflict(ConflictType descr, BoltOverviewItem itm, Data.BoltItem data, List<ContainerConflict.Candidate> candidates)
        {
            lock (_conflictlock)
                UnresolvedConflicts.Add(new ContainerConflict(descr, itm, data, candidates));
        }

        #endregion

        #region item location

        /// <summary>
        /// Bitwise subset test: true when every flag of testlocation is set in reflocation. For
        /// example, ref Program|Database with test Database gives true, and with test Project gives
        /// false.
        /// </summary>
        private bool ContainsLocation(ItemLocation reflocation, ItemLocation testlocation)
        {
            return (reflocation & testlocation) == testlocation;
        }

        #endregion

        #region item loading

        #region loading

        /// <summary>
        /// Pairs a version number with that version's item data; it is the element type of an
        /// Item's version cache.
        /// </summary>
        public new class DataVersion
        {
            public int Version { get; private set; }
            public Data.BoltItem Data { get; private set; }

            public DataVersion(int version, Data.BoltItem data)
            {
                Version = version;
                Data = data;
            }
        }

        /// <summary>
        /// One list entry: Overview is the summary that merging and saving update, BackgroundData
        /// caches fetched versions, and Model is an edit session built on first access.
        /// </summary>
        public new class Item : Notifier
        {
            #region fields

            BoltOverviewItem _ov;
            EditModel _v;

            IDataProvider<BoltOverviewItem, Data.BoltItem> _prov;

            #endregion

            #region properties

            public BoltOverviewItem Overview
            {
                get { return _ov; }
                private set
                {
                    _ov = value;
                    OnPropertyChanged("Overview");
                }
            }

            /// <summary>
            /// Version cache. Merge code inserts before the first higher version it meets, while
            /// plain Add calls append at the end, so the order depends on which path filled it.
            /// </summary>
            public ObservableCollection<DataVersion> BackgroundData { get; private set; }

            /// <summary>
            /// Built lazily from the overview with GetBackgroundData as the version source, so the
            /// edit model's lookups reuse and fill this item's cache; after ResetModel the next
            /// read builds a fresh model from the current overview.
            /// </summary>
            public EditModel Model
            {
                get
                {
                    if(_v == null)
                        _v = new EditModel(_ov, GetBackgroundData);
                    return _v;
                }
            }

            /// <summary>
            /// Lets callers test for a model without building one, since reading Model creates it
            /// as a side effect.
            /// </summary>
            public bool HasModel { get { return _v != null; } }

            #endregion

            private object _backgrounddatalock = new object();

            public Item(BoltOverviewItem overview, IDataProvider<BoltOverviewItem, Data.BoltItem> prov)
            {
                BackgroundData = new ObservableCollection<DataVersion>();
                Overview = overview;

                _prov = prov;
            }

            /// <summary>
            /// Scans the cache for the requested version and stops at the first match; on a miss it
            /// asks the provider and caches a non-null result. For example, with versions 1 and 3
            /// cached, a request for 2 misses, the provider is called, and its data is appended
            /// after 3. A null result is not cached, so a later call asks the provider again.
            /// </summary>
            public Data.BoltItem GetBackgroundData(int version)
            {
                lock (_backgrounddatalock)
                {
                    int i = 0;

                    Data.BoltItem data = null;
                    while (i < BackgroundData.Count && data == null)
                    {
                        var stored = BackgroundData[i++];
                        if (stored.Version == version)
                            data = stored.Data;
                    }
                    if(data == null)
                    {
                        data = _prov.GetDatabaseItemData(_ov.ID, version);
                        if (data != null)
                            BackgroundData.Add(new DataVersion(version, data));
                    }
                    return data;
                }
            }

            /// <summary>
            /// Drops the edit session, including its undo history and saved state; the cache and
            /// overview stay as they are.
            /// </summary>
            public void ResetModel()
            {
                _v = null;
            }
        }
  
        /// <summary>
        /// Edit session for one item: CurrentState holds the live data, SavedState holds a clone
        /// taken at the last commit, the undo engine takes snapshots of CurrentState's data, and
        /// AvailableVersions lets an older database version be shown read-only.
        /// </summary>
        public new class EditModel : Notifier
        {
            /// <summary>
            /// Snapshot unit of item data plus location; Clone deep-copies the item through
            /// BoltItem.Clone, so snapshots and saved states do not share data with the live state.
            /// </summary>
            public new class DataProvider: ICloneable, IEquatable<DataProvider>
            {
                public Data.BoltItem Item { get; set; }
                public ItemLocation Location { get; set; }

                public object Clone()
                {
                    return new DataProvider { Item = (Data.BoltItem)Item.Clone(), Location = Location };
                }

                /// <summary>
                /// Two snapshots count as equal only when the item data is equal and the location
                /// flags are identical.
                /// </summary>
                public bool Equals(DataProvider other)
                {
                    return Item.Equals(other.Item) && Location == other.Location;
                }
            }

            /// <summary>
            /// Wraps a DataProvider held in the base class's _data; the Location setter writes into
            /// that wrapped snapshot and raises a Location change, which reaches
            /// CurrentState_PropertyChanged for the current state.
            /// </summary>
            public new class StateProvider : NotifyObject<DataProvider>
            {
                public BoltItem Item { get; private set; }
                public ItemLocation Location { get { return _data.Location; } set { _data.Location = value;  OnPropertyChanged("Location"); } }
            }

            /// <summary>
            /// Adds UpdateVersionInformation, which stamps the given version and save time into
            /// every stored snapshot of both the undo and the redo stack.
            /// </summary>
            internal class MementoManager : MementoManager<DataProvider>
            {
                /// <summary>
                /// Applied after data is replaced, so undoing or redoing later keeps the version
                /// and save time that the new data carried instead of restoring older ones.
                /// </summary>
                public void UpdateVersionInformation(int version, DateTime lastsaved)
                {
                    foreach (IMemento<DataProvider> itm in _undoStack)
                    {
                        itm.State.Item.Version = version;
                        itm.State.Item.LastSaved = lastsaved;
                    }
                    foreach (IMemento<DataProvider> itm in _redoStack)
                    {
                        itm.State.Item.Version = version;
                        itm.State.Item.LastSaved = lastsaved;
                    }
                }
            }

            internal class UndoRedoEngine : UndoRedoEngine<DataProvider>
            {
                /// <summary>
                /// Swaps in the extended memento manager and forwards its CanUndo and CanRedo
                /// changes; stateprovider is the state whose data gets snapshotted and restored.
                /// </summary>
                public UndoRedoEngine(StateProvider stateprovider) 
                {
                    _mm = new MementoManager();
                    _mm.PropertyChanged += (s, e) =>
                    {
                        switch (e.PropertyName)
                        {
                            case "CanUndo": { OnPropertyChanged("CanUndo"); break; }
                            case "CanRedo": { OnPropertyChanged("CanRedo"); break; }
                        }
                    };

                    _provider = stateprovider;
                }

                /// <summary>
                /// The cast relies on the constructor having stored the derived MementoManager in
                /// _mm.
                /// </summary>
                public void UpdateVersionInformation(int version, System.DateTime lastsaved)
                {
                    (_mm as MementoManager).UpdateVersionInformation(version, lastsaved);
                }
            }

            private BoltOverviewItem _overview;
            private UndoRedoEngine _undoredo;

            private DataProvider _ss;
            /// <summary>
            /// Stays null when the model is built for an item that is not Existing, until the first
            /// Commit clones CurrentState into it.
            /// </summary>
            public DataProvider SavedState
            {
                get { return _ss; }
                set
                {
                    _ss = value;
                    OnPropertyChanged("SavedState");
                }
            }

            public StateProvider CurrentState { get; private set; }

            /// <summary>
            /// A single reusable state whose Data is replaced each time an older version is shown;
            /// it is never hooked to the undo engine or to commit logic.
            /// </summary>
            private StateProvider _oldversioncontainer;
            /// <summary>
            /// Returns CurrentState when there are no older versions or the newest one is selected;
            /// otherwise it loads the selected version through _getversion, labels it Database and
            /// returns the reused container. For example, with versions [1,2,3] and 2 selected,
            /// version 2's data is shown. Reading this property also sets IsEnabled.
            /// </summary>
            public StateProvider SelectedVersionState
            {
                get
                {
                    // The newest version is the last entry of AvailableVersions, so selecting it
                    // means editing the live state.
                    if (!HasVersions || _selversion == AvailableVersions[AvailableVersions.Count - 1])
                    {
                        IsEnabled = true;
                        return CurrentState;
                    }

                    // Showing an older version turns editing off until the newest version is
                    // selected again.
                    IsEnabled = false;
                    var item = _getversion(_selversion);
                    var dp = new DataProvider { Item = item, Location = ItemLocation.Database };

                    _oldversioncontainer.Data = dp;
                    return _oldversioncontainer;
                }
            }

            /// <summary>
            /// Filled by the constructor, extended by ReplaceCurrentData, and holding a single
            /// placeholder 0 for an item that has never been saved.
            /// </summary>
            public ObservableCollection<int> AvailableVersions { get; private set; }
            /// <summary>
            /// True only with at least two versions; a single entry, including the placeholder 0,
            /// counts as having no older versions.
            /// </summary>
            public bool HasVersions { get { return AvailableVersions.Count > 1; } }

            private int _selversion;
            /// <summary>
            /// Also raises IsEnabled and SelectedVersionState, because both are computed from the
            /// selected version.
            /// </summary>
            public int SelectedVersion
            {
                get { return _selversion; }
                set
                {
                    _selversion = value;
                    OnPropertyChanged("SelectedVersion");
                    OnPropertyChanged("IsEnabled");
                    OnPropertyChanged("SelectedVersionState");
                }
            }

            /// <summary>
            /// The ?: operator binds looser than ||, so a New item with some location, or any
            /// Deleted item, gives true at once. Otherwise the result is true when there is no
            /// saved state, when the location differs, or when the data differs from it. A New item
            /// still in Unused reaches the second part, where its null SavedState also makes it
            /// true. An Existing item with unchanged data and location gives false.
            /// </summary>
            public bool CanCommit { get { return ((_overview.State == ItemState.New) && (CurrentState.Location != ItemLocation.Unused)) || _overview.State == ItemState.Deleted ? true : SavedState == null || (CurrentState.Location != SavedState.Location || !CurrentState.Data.Equals(SavedState)); } }

            public bool CanUndo { get { return _undoredo.CanUndo; } }
            public bool CanRedo { get { return _undoredo.CanRedo; } }

            /// <summary>
            /// The result is the stored flag combined with "newest version selected"; for example,
            /// with _en true but an older version chosen it returns false. The setter changes only
            /// the stored flag.
            /// </summary>
            public bool IsEnabled { get { var latest = HasVersions ? _selversion == AvailableVersions[AvailableVersions.Count - 1] : true; if (_en) return latest; else return false; } set { _en = value; OnPropertyChanged("IsEnabled"); } } private bool _en = true;

            /// <summary>
            /// Per-item errors. Save-group entries are cleared before each save and checked by
            /// HasSaveError to hold back Commit.
            /// </summary>
            public ObservableCollection<Error> Errors { get; private set; }

            private Func<int, Data.BoltItem> _getversion;
            /// <summary>
            /// While false, changes to CurrentState are not recorded as undo steps; it stays off
            /// during construction and while ReplaceCurrentData swaps in content-equal data.
            /// </summary>
            private bool _undoredoactive;
            /// <summary>
            /// The order of steps matters: versions are listed first, then the current data is
            /// loaded, the undo engine is created over CurrentState, the change handler is
            /// attached, and a baseline snapshot is taken before recording is switched on, so
            /// loading itself never shows up as an edit.
            /// </summary>
            public EditModel(BoltOverviewItem overview, Func<int, Data.BoltItem> getversion)
            {
                Errors = new ObservableCollection<Error>();
                _getversion = getversion;

                _overview = overview;
                _overview.PropertyChanged += Overview_PropertyChanged;

                _undoredoactive = false;

                _getversion = getversion;

                AvailableVersions = new ObservableCollection<int>();
                AvailableVersions.CollectionChanged += (s, e) =>
                {
                    OnPropertyChanged("SelectedVersion");
                    OnPropertyChanged("IsEnabled");
                    OnPropertyChanged("HasVersions");
                };

                int currentversion = overview.Version;
                // An overview at version 0 gets the single placeholder entry; version 3 gives
                // [1,2,3].
                if (currentversion == 0)
                    AvailableVersions.Add(0);
                else
                    for (int i = 1; i <= currentversion; i++)
                        AvailableVersions.Add(i);

                _oldversioncontainer = new StateProvider();

                // For an Item this goes through GetBackgroundData, so a cached version is reused
                // or fetched and cached.
                var data = getversion(currentversion);
                CurrentState = new StateProvider { Data = new DataProvider { Item = data, Location = _overview.Location } };
                // Items that are New or Deleted keep SavedState null, which keeps CanCommit true
                // until the first Commit.
                if (overview.State == ItemState.Existing)
                    SavedState = (DataProvider)CurrentState.Data.Clone();
                // The engine must exist before the CurrentState handler is attached, because that
                // handler calls into _undoredo.
                _undoredo = new UndoRedoEngine(CurrentState);
                _undoredo.PropertyChanged += (s, e) =>
                {
                    switch (e.PropertyName)
                    {
                        case "CanUndo": { OnPropertyChanged(e.PropertyName); break; }
                        case "CanRedo": { OnPropertyChanged(e.PropertyName); break; }
                    }
                };
                CurrentState.PropertyChanged += CurrentState_PropertyChanged;

                // The baseline labelled Loaded gives undo a state to return to; it is taken while
                // _undoredoactive is still false.
                _undoredo.SaveState("Loaded", new object[0], false);
                _undoredoactive = true;

                // Selecting the newest version raises the SelectedVersion, IsEnabled and
                // SelectedVersionState notifications.
                SelectedVersion = AvailableVersions[AvailableVersions.Count - 1];

                // A New item starts marked as edited, because CanCommit is true for it.
                _overview.Edited = CanCommit;
            }

            /// <summary>
            /// Walks the change trace from its last entry to its first and adds, for each entry,
            /// the sender's type name, the value of its public ID property if it has one, and the
            /// property name. For two entries, where only the last sender has an ID, the result is
            /// [type2, id2, prop2, type1, prop1].
            /// </summary>
            private static object[] CreateUndoArgumentsFromTrace(PropertyChangedEventArgsWithTracking e)
            {
                var tracemap = e.Origin;

                var res = new List<object>();

                for (int i = 0; i < tracemap.Count; i++)
                {
                    // The reversed index makes the last trace entry come first in the undo
                    // arguments.
                    var current = tracemap[(tracemap.Count - 1) - i];

                    var type = current.Sender.GetType();

                    res.Add(type.ToString());

                    // IgnoreCase means a property spelled Id or id also counts as the ID.
                    var idproperty = type.GetProperty("ID", System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                    if (idproperty != null)
                        res.Add(idproperty.GetValue(current.Sender, null));

                    res.Add(current.PropertyName);
                }

                return res.ToArray();
            }

            /// <summary>
            /// When CanCommit holds, the current data becomes the new saved baseline and the
            /// overview's Edited flag is cleared. For a Deleted item, or a New item with a
            /// location, CanCommit stays true afterwards, because its first branch never looks at
            /// SavedState.
            /// </summary>
            internal void Commit()
            {
                if (CanCommit)
                {
                    SavedState = (DataProvider)CurrentState.Data.Clone();

                    _overview.Edited = false;
                    OnPropertyChanged("CanCommit");
                }
            }

            /// <summary>
            /// Does nothing when both data and location already match. Otherwise it installs a
            /// clone of the data, stamps the new version into the undo history, adds the version to
            /// AvailableVersions and selects it.
            /// </summary>
            public void ReplaceCurrentData(Data.BoltItem data, ItemLocation loc)
            {
                // Equals is the strict comparison here; HasEqualContent below only decides whether
                // the swap is recorded as an undo step.
                bool different = !(data.Equals(CurrentState.Data.Item) && loc == CurrentState.Location);

                if (different)
                {
                    // The version held before the swap; it decides whether the placeholder 0 has
                    // to be removed.
                    int origversion = CurrentState.Item.Data.Version;

                    // When the two differ only in what HasEqualContent ignores and the location is
                    // the same, recording is paused, so the swap is not recorded as an undo step.
                    // Any other difference is recorded as an edit.
                    if(data.HasEqualContent(CurrentState.Data.Item) && loc == CurrentState.Data.Location)
                    {
                        bool wasactive = _undoredoactive;
                        _undoredoactive = false;
                        CurrentState.Data = new DataProvider { Item = (Data.BoltItem)data.Clone(), Location = loc };
                        _undoredoactive = wasactive;
                    }
                    else
                        CurrentState.Data = new DataProvider { Item = (Data.BoltItem)data.Clone(), Location = loc };
                   

                    // Without this stamp, undoing would bring back snapshots that carry the old
                    // version and save time.
                    _undoredo.UpdateVersionInformation(data.Version, data.LastSaved);

                    // The placeholder of a never-saved item is dropped, so [0] becomes [1] when
                    // version 1 arrives.
                    if (origversion == 0)
                        AvailableVersions.Remove(origversion);

                    AvailableVersions.Add(data.Version);

                    // Makes the new version the selected one, which makes SelectedVersionState
                    // return the live state.
                    SelectedVersion = data.Version;

                    // Raised by hand because the stamping changed snapshots without the engine
                    // reporting it.
                    OnPropertyChanged("CanUndo");
                    OnPropertyChanged("CanRedo");
                }
            }

            public void Undo()
            {
                if (_undoredo.CanUndo)
                    _undoredo.ExecuteUndo(1);
            }

            public void Redo()
            {
                if (_undoredo.CanRedo)
                    _undoredo.ExecuteRedo(1);
            }

            /// <summary>
            /// Walks backwards so that RemoveAt never shifts an entry that is still to be visited.
            /// For [Save, Load, Save], indexes 2 and 0 are removed, leaving [Load].
            /// </summary>
            public void ClearErrors(ErrorGroup grp)
            {
                int len = Errors.Count;
                while (--len >= 0)
                {
                    if (Errors[len].Group == grp)
                        Errors.RemoveAt(len);
                }
            }

            #region events

            #region child minicker

            /// <summary>
            /// Records an undo step unless recording is paused or the engine is itself applying an
            /// undo or redo, since restoring a state raises these changes too. It then copies name,
            /// data, location and Edited into the overview.
            /// </summary>
            private void CurrentState_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Tracked events carry their chain of origins, which becomes the undo arguments;
                // plain events contribute only the property name.
                if (_undoredoactive && !_undoredo.Executing)
                {
                    var tt = e.GetType();
                    if (tt == typeof(PropertyChangedEventArgsWithTracking))
                        _undoredo.SaveState("EditInformation", CreateUndoArgumentsFromTrace(e as PropertyChangedEventArgsWithTracking), true);
                    else
                        _undoredo.SaveState("EditInformation", new object[] { e.PropertyName }, true);
                }

                // CanCommit is raised for every change, recorded or not, because the current state
                // now differs from before.
                OnPropertyChanged("CanCommit");

                // The overview handler is detached while the overview is written, so these writes
                // do not bounce back into Overview_PropertyChanged.
                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Update(CurrentState.Item);
                _overview.Name.Data = CurrentState.Item.Data.Name;
                _overview.Location = CurrentState.Location;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += Overview_PropertyChanged;
            }

            /// <summary>
            /// The reverse direction: changes to the overview's name or location are copied into
            /// CurrentState.
            /// </summary>
            private void Overview_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // CurrentState's handler is detached, so this sync is not recorded as an undo step
                // and is not copied back to the overview.
                CurrentState.PropertyChanged -= CurrentState_PropertyChanged;
                CurrentState.Item.Definition.Name.Data = _overview.Name.Data;
                CurrentState.Location = _overview.Location;
                CurrentState.PropertyChanged += CurrentState_PropertyChanged;

                // Detached again, so that setting Edited does not call this handler once more.
                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += Overview_PropertyChanged;

                OnPropertyChanged("CanCommit");
            }

            #endregion

            #endregion
        }

        #endregion

        #region item adding

        /// <summary>
        /// Looks for content matches between new data and a list item with a different ID. With a
        /// history, every entry whose critical hash matches adds a candidate, which shares content
        /// when the full hash also matches. For example, entries v1 and v2 both matching
        /// critically, but only v2 fully, give (false,1) and (true,2). Null data adds nothing.
        /// </summary>
        private void InspectContent(Item listitem, BoltOverviewItem newitm, Data.BoltItem newitmdata, ref List<ContainerConflict.Candidate> candidates)
        {
            if (newitmdata != null)
            {
                if (listitem.Overview.History != null && listitem.Overview.History.Count > 0)
                {
                    foreach (var itm in listitem.Overview.History)
                    {
                        // The critical hash picks the candidates, and the full content hash only
                        // sets SharesContent, which IsBetterThan later ranks first.
                        if (itm.CriticalContentHashCode == newitmdata.GetCriticalContentHashCode())
                            candidates.Add(new ContainerConflict.Candidate(listitem, itm.ContentHashCode == newitmdata.GetContentHashCode(), itm.Version));
                    }
                }
                else
                {
                    // Without history, only the first cached version is compared. A database item
                    // loaded outside Complete mode holds none yet, so its version is fetched first.
                    if (listitem.BackgroundData.Count == 0) listitem.GetBackgroundData(listitem.Overview.Version);
                    var data = listitem.BackgroundData[0];
                    if (data.Data.GetCriticalContentHashCode() == newitmdata.GetCriticalContentHashCode())
                        candidates.Add(new ContainerConflict.Candidate(listitem, data.Data.HasEqualContent(newitmdata), data.Version));
                }
            }
        }

        /// <summary>
        /// Data may be null, as in LoadDatabaseItems outside Complete mode, which leaves the cache
        /// empty until a version is requested.
        /// </summary>
        private void AddToItemList(BoltOverviewItem itm, Data.BoltItem itmdata)
        {
            var listitem = new Item(itm, _provider);

            if(itmdata != null)
                listitem.BackgroundData.Add(new DataVersion(itm.Version, itmdata));

            // New items start marked as edited, so they show up as unsaved.
            listitem.Overview.Edited = listitem.Overview.State == ItemState.New;

            Items.Add(listitem);
        }

        /// <summary>
        /// Reads the overview and its current version's data from the database; an ID the database
        /// does not return adds nothing.
        /// </summary>
        private void AddToItemList(Guid ID)
        {
            var newitm = _provider.GetDatabaseItem(ID);
            if (newitm != null)
            {
                var listitem = new Item(newitm, _provider);

                var newitmdata = _provider.GetDatabaseItemData(newitm.ID, newitm.Version);
                listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));

                listitem.Overview.Edited = listitem.Overview.State == ItemState.New;

                Items.Add(listitem);
            }
        }

        /// <summary>
        /// Tries three stages in turn: merge with the first list item that has the same ID, else
        /// raise a PossibleDuplicate conflict if content matches elsewhere, else append. Any ID
        /// match counts as handled even when it ends in a conflict, so the item is not appended a
        /// second time.
        /// </summary>
        private void TryAddOrMergeItem(BoltOverviewItem itm, Data.BoltItem itmdata)
        {
            bool merged = false;
            int i = 0;
            while (!merged && i < Items.Count)
            {
                merged = TryMergeItem(Items[i++], itm, itmdata);
            }

            // Duplicate search runs only when no list item has the same ID.
            if (!merged)
                merged = TryFindPossibleDuplicates(itm, itmdata);

            if (!merged)
                AddToItemList(itm, itmdata);
        }

        #region merging

        #region itms with history

        /// <summary>
        /// Counts how many leading history entries the two items share, then compares the lengths.
        /// For example, list [a,b] with new [a,b,c] shares 2, which equals the list's length, so
        /// the new item is a newer version and gets adopted; list [a,x] shares only 1 and gives a
        /// DifferentHistory conflict.
        /// </summary>
        private void TryMergeItemBothWithHistory(Item listitem, BoltOverviewItem newitm, Data.BoltItem newitmdata)
        {
            // check whether the listed item is the most recent version of the new item's history

            var listhistory = listitem.Overview.History;
            var newhistory = newitm.History;

            int same = 0;
            int i = 0;
            // Only the common length can be compared; a mismatch sets i to end, which stops the
            // prefix count.
            int end = Math.Min(listhistory.Count, newhistory.Count);
            while (i < end)
            {
                // i advances inside the index expression, on matches and mismatches alike.
                if (listhistory[i].Equals(newhistory[i++]))
                    ++same;
                else
                    i = end;
            }

            // The new history is longer; it is a later version only if the list's whole history is
            // its prefix.
            if (listhistory.Count < newhistory.Count)
            {
                if (same == listhistory.Count)
                {
                    // is the latest version
                    listitem.Overview.Update(newitm);
                    // Location flags are merged with OR, so an item known from Program that now
                    // arrives from Database keeps both flags.
                    listitem.Overview.Location |= newitm.Location;
                    // GetBackgroundData may itself fetch and cache the version from the provider;
                    // newitmdata is appended only when the provider has nothing for it.
                    if(listitem.GetBackgroundData(newitm.Version) == null)
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));

                    // Reading Model builds it if needed; the new data becomes current and is
                    // committed as saved, then written to the local stores named by the location
                    // flags.
                    listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
                    listitem.Model.Commit();
                    ExecuteLocalSave(listitem);

                    // Editing is enabled again after the model takes the newer version.
                    listitem.Model.IsEnabled = true;
                }
                else
                {
                    // could be an edited version
                    var candidates = new List<ContainerConflict.Candidate>();
                    // The candidate points at the list item's latest history version and does not
                    // claim shared content.
                    candidates.Add(new ContainerConflict.Candidate(listitem, false, listhistory[listhistory.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, candidates);
                }
            }
            else if (listhistory.Count == newhistory.Count)
            {
                // Same length and same entries: the item is the same version, so only location and
                // cache are updated.
                if (same == listhistory.Count)
                {
                    // latest version
                    listitem.Overview.Location |= newitm.Location;
                    // Scans the cache and stops on an equal version, or inserts before the first
                    // higher one. For example, with [1,3] cached and version 2 arriving, j is 2
                    // when 3 is met, so the insert at index 1 gives [1,2,3].
                    int j = 0;
                    bool found = false;
                    while (!found && j < listitem.BackgroundData.Count)
                    {
                        var stored = listitem.BackgroundData[j++];
                        if (stored.Version == newitm.Version)
                            found = true;
                        else if (stored.Version > newitm.Version)
                        {
                            listitem.BackgroundData.Insert(j - 1, new DataVersion(newitm.Version, newitmdata));
                            found = true;
                        }
                    }

                    // Neither an equal nor a higher version is cached: the provider is tried
                    // first, and the incoming data is appended only if it returns nothing.
                    if(!found)
                    {
                        if(listitem.GetBackgroundData(newitm.Version) == null)
                            listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }
                }
                else
                {
                    var candidates = new List<ContainerConflict.Candidate>();
                    candidates.Add(new ContainerConflict.Candidate(listitem, false, listhistory[listhistory.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, candidates);
                }
            }
            else
            {
                // The new history is shorter; it is an older version of the listed item when its
                // whole history is a prefix of the listed one.
                if (same == newhistory.Count)
                {
                    // is a previous version
                    listitem.Overview.Location |= newitm.Location;
                    // Same ordered insert as for equal histories, this time filing the older
                    // version into the cache.
                    int j = 0;
                    bool found = false;
                    while (!found && j < listitem.BackgroundData.Count)
                    {
                        var stored = listitem.BackgroundData[j++];
                        if (stored.Version == newitm.Version)
                            found = true;
                        else if (stored.Version > newitm.Version)
                        {
                            listitem.BackgroundData.Insert(j - 1, new DataVersion(newitm.Version, newitmdata));
                            found = true;
                        }
                    }

                    if (!found)
                    {
                        
                        if (listitem.GetBackgroundData(newitm.Version) == null)
                            listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    }
                }
                else
                {
                    // The histories part ways before the shorter one ends, so the two cannot be
                    // ordered and the user decides.
                    var candidates = new List<ContainerConflict.Candidate>();
                    candidates.Add(new ContainerConflict.Candidate(listitem, false, listhistory[listhistory.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, candidates);
                }
            }
        }

        #endregion

        #region list has history, new item only valid latest data

        /// <summary>
        /// Builds the history record the new item would have from its version, LastSaved and three
        /// hashes, and looks for an identical entry in the listed item's history.
        /// </summary>
        private void TryMergeItemListItemWithHistory(Item listitem, BoltOverviewItem newitm, Data.BoltItem newitmdata)
        {
            // this is the most likely case of the check

            var info = new VersionInformation(newitm.Version, newitm.LastSaved, newitmdata.GetStaticHashCode(), newitmdata.GetContentHashCode(), newitmdata.GetCriticalContentHashCode());

            bool match = false;
            int i = 0;

            // Stops at the first history entry equal in version, save time and all three hashes.
            while (!match && i < listitem.Overview.History.Count)
            {
                var h = listitem.Overview.History[i++];
                match = h.Equals(info);
            }

            // An exact history match: the item is already known, so only locations and the version
            // cache are updated.
            if (match) //found
            {
                // new content matches a item in the history of the listed item.
                listitem.Overview.Location |= newitm.Location;

                if(listitem.HasModel)
                {
                    // Both states gain the location, which keeps them equal when they were equal
                    // before, so the merge alone does not make CanCommit report a location edit.
                    listitem.Model.CurrentState.Location = listitem.Overview.Location;
                    listitem.Model.SavedState.Location |= newitm.Location;
                }
	
                int j = 0;
                bool found = false;
                while (!found && j < listitem.BackgroundData.Count)
                {
                    var stored = listitem.BackgroundData[j++];
                    if (stored.Version == newitm.Version)
                        found = true;
                    else if (stored.Version > newitm.Version)
                    {
                        listitem.BackgroundData.Insert(j - 1, new DataVersion(newitm.Version, newitmdata));
                        found = true;
                    }
                }

                if (!found)
                {
                    if (listitem.GetBackgroundData(newitm.Version) == null)
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                }
            }
            else // not found in history
            {
                // A version inside the history's range is looked up by position, with version 1 at
                // index 0.
                if (newitm.Version > 0 && newitm.Version <= listitem.Overview.History.Count)
                {
                    // For example, version 2 with a history of 3 entries reads History[1].
                    var hist = listitem.Overview.History[newitm.Version - 1];

                    if (hist.ContentHashCode == newitmdata.GetContentHashCode())
                    {
                        // the content matches the previous version hashcode, try to see if we have this version data
                        var v = listitem.GetBackgroundData(newitm.Version);
                        // When no data for that version can be had, the method ends without
                        // merging and without raising a conflict.
                        if (v != null)
                        {
                            if(v.HasEqualContent(newitmdata))
                            {
                                // all checks done, they match
                                listitem.Overview.Location |= newitm.Location;
                                return;
                            }
                            else
                            {
                                var candidates = new List<ContainerConflict.Candidate>();
                                candidates.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                                AddConflict(ConflictType.ContentClash, newitm, newitmdata, candidates);
                                return;
                            }
                        }
                    }
                    else
                    {
                        // really only get the version number, unable to do content match
                        var candidates = new List<ContainerConflict.Candidate>();
                        candidates.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                        AddConflict(ConflictType.ContentClash, newitm, newitmdata, candidates);
                        return;
                    }
                }
                else
                {
                    //still not found, try other checks
                    match = false;
                    // The version is 0 or beyond the history, so every history entry is scanned
                    // for the same full content hash.
                    i = 0;

                    // Set when a hash matches but no data exists to confirm it; in that case no
                    // conflict is raised and the item is left unmerged.
                    bool missingbackgrounddata = false;

                    while (!match && i < listitem.Overview.History.Count)
                    {
                        var h = listitem.Overview.History[i++];
                        // A hash match found to differ in full content sets match back to false,
                        // so the scan goes on with later entries.
                        match = h.ContentHashCode == newitmdata.GetContentHashCode();

                        if (match)
                        {
                            // the content matches the previous version hashcode, try to see if we have this version data
                            var v = listitem.GetBackgroundData(h.Version);
                            if (v != null)
                                match = v.HasEqualContent(newitmdata);
                            else
                                missingbackgrounddata = true;
                        }
                    }
                    // Confirmed equal content: the item is known, so only its location grows.
                    if (match)
                    {
                        listitem.Overview.Location |= newitm.Location;
                        return;
                    }
                    else
                    {
                        //unrelated, but still possible
                        if (!missingbackgrounddata)
                        {
                            // Raised only when every hash match could be checked against real
                            // data.
                            var candidates = new List<ContainerConflict.Candidate>();
                            candidates.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                            AddConflict(ConflictType.ContentClash, newitm, newitmdata, candidates);
                        }
                    }
                }
            }
        }

        #endregion

        #region list item has no history, exists from user
        /// <summary>
        /// The listed item was created locally without history and now arrives with one from a
        /// store. It needs an existing model and throws ArgumentException otherwise. Differing
        /// content is a ContentClash; equal content makes the list item adopt the incoming
        /// overview.
        /// </summary>
        private void TryMergeItemNewItemWithHistory(Item listitem, BoltOverviewItem newitm, Data.BoltItem newitmdata)
        {
            if (!listitem.HasModel)
                throw new ArgumentException("Model is not in an edit state");

            // The model's live data is the basis of the comparison, unsaved edits included.
            var mp = listitem.Model.CurrentState.Data;

            if (!mp.Item.HasEqualContent(newitmdata))
            {
                var candidates = new List<ContainerConflict.Candidate>();
                candidates.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
                AddConflict(ConflictType.ContentClash, newitm, newitmdata, candidates);
                return;
            }

            // content matches
            listitem.Overview.Update(newitm);
            // The model's location is added to the adopted overview's flags, so local placement is
            // kept.
            listitem.Overview.Location |= mp.Location;

            // The first cache slot is overwritten and labelled version 1, whatever version the
            // incoming overview carries.
            listitem.BackgroundData[0] = new DataVersion(1, newitmdata);

            // Then commit and local save, as in the newer-version branch of
            // TryMergeItemBothWithHistory.
            listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
            listitem.Model.Commit();
            ExecuteLocalSave(listitem);
            listitem.Model.IsEnabled = true;
        }

        #endregion

        #region no history

        private void TryMergeItemWithoutHistory(Item listitem, BoltOverviewItem newitm, Data.BoltItem newitmdata)
        {
            // Outside Complete mode a database item holds no data yet; its version is fetched first.
            // Only full content equality merges; anything else is a clash.
            if (listitem.BackgroundData.Count == 0) listitem.GetBackgroundData(listitem.Overview.Version);
            // On equal content the incoming overview's fields are taken over through Update, and
            // its location is merged in.
            if(listitem.BackgroundData[0].Data.HasEqualContent(newitmdata))
            {
                listitem.Overview.Update(newitm);
                listitem.Overview.Location |= newitm.Location;
                return;
            }

            var candidates = new List<ContainerConflict.Candidate>();
            candidates.Add(new ContainerConflict.Candidate(listitem, false, newitm.Version));
            AddConflict(ConflictType.ContentClash, newitm, newitmdata, candidates);
        }

        #endregion

        /// <summary>
        /// Dispatches on which side has a history, where null or empty counts as none: both sides
        /// use BothWithHistory, only the list side uses ListItemWithHistory, only the new side uses
        /// NewItemWithHistory, and neither uses WithoutHistory.
        /// </summary>
        private bool TryMergeItem(Item listitem, BoltOverviewItem newitm, Data.BoltItem newitmdata)
        {
            bool merged = false;
            if( listitem.Overview.ID == newitm.ID)
            {
                // Both flags are computed up front, so a null History never reaches Count.
                bool listhashistory = listitem.Overview.History != null && listitem.Overview.History.Count > 0;
                bool newhashistory = newitm.History != null && newitm.History.Count > 0;
                             
                if (listhashistory)
                {
                    if (newhashistory)
                        TryMergeItemBothWithHistory(listitem, newitm, newitmdata);
                    else
                        TryMergeItemListItemWithHistory(listitem, newitm, newitmdata);
                }
                else
                {
                    if (newhashistory)
                        TryMergeItemNewItemWithHistory(listitem, newitm, newitmdata);
                    else
                        TryMergeItemWithoutHistory(listitem, newitm, newitmdata);
                }

                // A matching ID is reported as handled whatever the chosen merge produced.
                merged = true;
            }

            return merged;
        }

        #endregion

        /// <summary>
        /// Collects content candidates from every list item, prunes them, and raises one
        /// PossibleDuplicate conflict if any remain, which marks the item as handled.
        /// </summary>
        private bool TryFindPossibleDuplicates(BoltOverviewItem newitm, Data.BoltItem newitmdata)
        {
            var candidates = new List<ContainerConflict.Candidate>();

            foreach (var itm in Items)
            {
                InspectContent(itm, newitm, newitmdata, ref candidates);
            }

            // Walking from the end, a candidate is removed when any earlier one IsBetterThan it.
            // For [A(true,1), B(false,3), C(true,2)]: C survives, since neither A nor B beats it,
            // and B is removed because A shares content, leaving [A, C]. Later candidates never
            // remove earlier ones.
            for (int i = candidates.Count - 1; i >= 0; i--)
            {
                var candidate = candidates[i];

                bool remove = false;
                for (int j = i - 1; !remove && j >= 0; j--)
                {
                    remove = candidates[j].IsBetterThan(candidate);
                }

                if (remove)
                    candidates.RemoveAt(i);
            }

            // Any remaining candidate turns the new item into a conflict instead of a list entry.
            if (candidates.Count > 0)
            {
                AddConflict(ConflictType.PossibleDuplicate, newitm, newitmdata, candidates);
                return true;
            }

            return false;
        }
        #endregion

        #endregion

        #region work

        #region update

        /// <summary>
        /// index must be the current position of the item with this id. The latest database data is
        /// applied when forced or when its content equals the model's current data; otherwise the
        /// id is recorded once as a pending external update.
        /// </summary>
        private void PerformDatabaseItemUpdate(int index, Guid id, bool force)
        {
            bool wasexternal = false;
            int i;
            // Records whether this id was already pending before this call.
            for (i = 0; i < ExternalDatabaseUpdates.Count && !wasexternal; i++)
                wasexternal = ExternalDatabaseUpdates[i] == id;

            var dbdata = _provider.GetDatabaseItemData(id);
            
            // Reading Model builds the edit session if the item had none.
            if (force || dbdata.HasEqualContent(Items[index].Model.CurrentState.Item.Data))
            {
                if (wasexternal)
                    ExternalDatabaseUpdates.Remove(id);

                // The database reports the item as removed: an Unused item is dropped, and a
                // Database-only item is dropped on the second report, since the first only marks
                // it pending. An item also held locally loses its Database flag.
                if (dbdata.Definition.Status == DatabaseStatus.Removed)
                {
                    if (Items[index].Overview.Location == ItemLocation.Unused)
                        Items.RemoveAt(index);
                    else if (Items[index].Overview.Location == ItemLocation.Database)
                    {
                        // The first report of a removal only marks it pending; it takes a second,
                        // already pending report, such as the forced one from
                        // AcceptExternalUpdates, to drop the item.
                        if (wasexternal)
                            Items.RemoveAt(index);
                        else
                            ExternalDatabaseUpdates.Add(Items[index].Overview.ID);
                    }
                    else
                    {
                        // CanCommit is read before the flag changes; only a model without pending
                        // edits is committed afterwards, so the lost Database flag becomes the
                        // saved state while user edits stay unsaved.
                        var modelcommited = Items[index].Model.CanCommit;

                        Items[index].Overview.Location &= ~ItemLocation.Database;

                        if (!modelcommited)
                            Items[index].Model.Commit();
                    }


                    return;
                }
                else
                {
                    // The entry is rebuilt from the database data and full history, which replaces
                    // the old Item together with its model, undo history and cache.
                    var history = _provider.GetDatabaseItemHistory(id);

                    // The local flags are kept and Database is set again, so Program|Database
                    // stays Program|Database and Program alone becomes Program|Database.
                    var loc = Items[index].Overview.Location & ~ItemLocation.Database;
                    var overview = _provider.CreateItem(dbdata, loc | ItemLocation.Database, ItemState.Existing);

                    foreach (var info in history)
                    {
                        overview.History.Add(info);
                    }

                    // The new entry's cache starts with just the current database version.
                    var item = new Item(overview, _provider);
                    item.BackgroundData.Add(new DataVersion(overview.Version, dbdata));

                    Items[index] = item;
                    return;
                }
            }

            // Content differs and nothing forced it, so the change waits for
            // AcceptExternalUpdates.
            if (!wasexternal)
                ExternalDatabaseUpdates.Add(id);
        }

        /// <summary>
        /// Returns the first index with this id, or -1.
        /// </summary>
        private int FindItemIndex(Guid id)
        {
            for (int k = 0; k < Items.Count; k++)
                if (Items[k].Overview.ID == id)
                    return k;
            return -1;
        }

        /// <summary>
        /// For a listed item the update is queued, with force using WaitFor; each queued delegate
        /// finds the index again when it runs and skips the item if it has left the list. An
        /// unknown id is added from the database.
        /// </summary>
        private void UpdateDatabaseItem(Guid id, bool force = false)
        {
            if (FindItemIndex(id) != -1)
            {
                // Forced updates go through WaitFor, unforced ones through Enqueue.
                if (force)
                    _requestqueue.WaitFor(() => { int cur = FindItemIndex(id); if (cur != -1) PerformDatabaseItemUpdate(cur, id, force); });
                else
                    _requestqueue.Enqueue(() => { int cur = FindItemIndex(id); if (cur != -1) PerformDatabaseItemUpdate(cur, id, force); });

                return;
            }

            //still not found
            _requestqueue.WaitFor(() =>
            {
                AddToItemList(id);
            });
        }

        #endregion

        #region database work

        /// <summary>
        /// Saves one item when no external updates are pending: marks it Visible, skips items equal
        /// to the database copy, saves, then polls until the database shows a new LastSaved or 15
        /// seconds pass. Success triggers a forced reload of the saved item; failures land in the
        /// item's Save errors.
        /// </summary>
        private void SaveOnDatabase(Item itm)
        {
            // Any pending outside change refuses the save and raises ErrorReceived instead.
            if (ExternalDatabaseUpdates.Count == 0)
            {
                try
                {
                    itm.Model.CurrentState.Item.Definition.Status = DatabaseStatus.Visible;

                    bool changed = true;

                    // The static hash decides whether Equals is worth running; a different static
                    // hash, or no database copy, counts as changed.
                    var dbver = _provider.GetDatabaseItemData(itm.Overview.ID);
                    if (dbver != null && itm.Model.CurrentState.Item.Data.GetStaticHashCode() == dbver.GetStaticHashCode())
                        changed = !itm.Model.CurrentState.Item.Data.Equals(dbver);

                    if (changed)
                    {
                        // Baseline save time: the database copy's when one exists, else the
                        // overview's own.
                        DateTime lastsaved = itm.Overview.LastSaved;
                        if(dbver != null)
                            lastsaved = dbver.LastSaved;

                        _provider.SaveItemDataInDatabase(itm.Model.CurrentState.Data.Item);

                        // The state becomes Existing right after the save call, before the
                        // database confirms it.
                        itm.Overview.State = ItemState.Existing;

                        DateTime start = DateTime.Now;
                        bool stillWaiting = true;
                        // Polls with no pause between reads until the database copy's LastSaved
                        // moves off the baseline.
                        while (stillWaiting)
                        {
                            try
                            {
                                DatabaseResult result;
                                dbver = _provider.GetDatabaseItemData(itm.Overview.ID, out result);
                                TimeSpan now = DateTime.Now.Subtract(start);
                                // Past 15 seconds the loop stops whatever the database shows.
                                if (now.TotalSeconds > 15) //timeout
                                    stillWaiting = false;
                                else if (dbver != null)
                                    stillWaiting = dbver.LastSaved == lastsaved; //wait until this is the new version
                            }
                            catch (Exception)
                            {
                                // Read errors do not end the wait; polling goes on within the same
                                // 15 seconds.
                                stillWaiting = DateTime.Now.Subtract(start).TotalSeconds <= 15;
                            }
                        }
                        // A missing copy or an unchanged save time after the loop counts as a
                        // timeout.
                        if (dbver == null || dbver.LastSaved == lastsaved)
                            itm.Model.Errors.Add(new Error { Description = "Server response timeout", Group = ErrorGroup.Save });
                        else
                            UpdateDatabaseItem(itm.Overview.ID, true);
                    }
                }
                catch (Exception e)
                {
                    itm.Model.Errors.Add(new Error { Description = e.Message, Group = ErrorGroup.Save });
                }
            }
            else
                _ErrorReceived(this, new Services.ErrorEventArgs(Services.ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving.", null));
        }

        /// <summary>
        /// Batch form: the changed items go to the database in one call, then each is polled until
        /// its LastSaved is later than its own baseline. Confirmed items are reloaded with force,
        /// and the others get a timeout error.
        /// </summary>
        private void SaveOnDatabase(List<Item> itm)
        {
            if (ExternalDatabaseUpdates.Count == 0)
            {
                var savelist = new List<Item>();
                var saveitmlist = new List<Data.BoltItem>();

                // lastsavedtimes runs parallel to savelist and saveitmlist: index i holds the
                // pre-save timestamp of savelist[i].
                var lastsavedtimes = new List<DateTime>();

                foreach (var listitem in itm)
                {
                    listitem.Model.CurrentState.Item.Definition.Status = DatabaseStatus.Visible;

                    //check for changes

                    var dbver = _provider.GetDatabaseItemData(listitem.Overview.ID);

                    bool changed = true;
                    if (dbver != null && listitem.Model.CurrentState.Item.Data.GetStaticHashCode() == dbver.GetStaticHashCode())
                        changed = !listitem.Model.CurrentState.Item.Data.Equals(dbver);

                    //save if changed
                    if (changed)
                    {
                        savelist.Add(listitem);
                        saveitmlist.Add(listitem.Model.CurrentState.Data.Item);

                        DateTime lastsaved = listitem.Overview.LastSaved;
                        if(dbver != null)
                            lastsaved = dbver.LastSaved;
                        lastsavedtimes.Add(lastsaved);
                    }
                }

                if (savelist.Count > 0)
                {
                    // One provider call writes all changed items together.
                    _provider.SaveItemDataInDatabase(saveitmlist);

                    foreach (var listitem in savelist)
                        listitem.Overview.State = ItemState.Existing;

                    DateTime start = DateTime.Now;
                    bool stillWaiting = true;
                    // Marks confirmed items; once set, an entry stays set, so a later failed read
                    // does not undo a confirmation.
                    bool[] saved = new bool[savelist.Count];

                    while (stillWaiting)
                    {
                        try
                        {
                            for (int i = 0; i < savelist.Count; i++)
                            {
                                DatabaseResult result;

                                var dbver = _provider.GetDatabaseItemData(savelist[i].Overview.ID, out result);
                                // A strictly later save time counts as confirmed, while the
                                // single-item version accepts any different time.
                                saved[i] = saved[i] || (dbver != null && (dbver.LastSaved > lastsavedtimes[i]));
                            }

                            DateTime now = DateTime.Now;
                            TimeSpan elapsed = now.Subtract(start);

                            // The timeout grows by 15 seconds per item up to 60: 2 items wait at
                            // most 30 seconds and 5 items 60.
                            if (elapsed.TotalSeconds > Math.Min(15 * savelist.Count, 60)) //timeout
                                stillWaiting = false;
                            else
                            {
                                stillWaiting = false;
                                int i = 0;
                                // Waiting goes on while any item is still unconfirmed.
                                while (!stillWaiting && i < saved.Length)
                                    stillWaiting = !saved[i++]; //wait until all are saved
                            }
                        }
                        catch (Exception)
                        {
                            stillWaiting = DateTime.Now.Subtract(start).TotalSeconds <= Math.Min(15 * savelist.Count, 60);
                        }
                    }

                    // Reloads confirmed items through the queue with force and gives unconfirmed
                    // ones a Save-group timeout error.
                    for (int i = 0; i < savelist.Count; i++)
                    {
                        if (saved[i])
                            UpdateDatabaseItem(savelist[i].Overview.ID, true);
                        else
                            savelist[i].Model.Errors.Add(new Error { Description = "Server response timeout", Group = ErrorGroup.Save });
                    }
                }
            }
            else _ErrorReceived(this, new Services.ErrorEventArgs(Services.ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving.", null));
        }

        /// <summary>
        /// Deletes the item's current data from the database under the same refusal rule as saving;
        /// errors go into the item's Save errors.
        /// </summary>
        private void DeleteOnDatabase(Item itm)
        {
            if (ExternalDatabaseUpdates.Count == 0)
            {
                try
                {
                    _provider.DeleteItemDataInDatabase(itm.Model.CurrentState.Data.Item);
                }
                catch (Exception e)
                {
                    itm.Model.Errors.Add(new Error { Description = e.Message, Group = ErrorGroup.Save });
                }
                finally
                {
                    // Editing is enabled again whether the delete worked or threw; a refused
                    // delete leaves IsEnabled as it was.
                    itm.Model.IsEnabled = true;
                }
            }
            else _ErrorReceived(this, new Services.ErrorEventArgs(Services.ErrorType.Database, "The local database is not synced with the central database. Refresh your database first.", null));
        }

        /// <summary>
        /// Writes the item to whichever local stores its overview flags name and marks it Existing.
        /// An item with neither flag is left as it is.
        /// </summary>
        private void ExecuteLocalSave(Item itm)
        {
            try
            {
                // Uses the model's live data when a model exists, else the last cached version.
                Data.BoltItem sav = itm.HasModel ? itm.Model.CurrentState.Data.Item : itm.BackgroundData[itm.BackgroundData.Count - 1].Data;

                // Program and Project are checked separately, so an item with both flags is
                // written to both.
                if (ContainsLocation(itm.Overview.Location, ItemLocation.Program))
                {
                    itm.Overview.State = ItemState.Existing;
                    _provider.SaveItemDataInProgram(sav);
                }
                if (ContainsLocation(itm.Overview.Location, ItemLocation.Project))
                {
                    itm.Overview.State = ItemState.Existing;
                    _provider.SaveItemDataInProject(sav);
                }
            }
            catch (Exception e)
            {
                // Reading Model here builds the edit session if the item had none.
                itm.Model.Errors.Add(new Error { Description = e.Message, Group = ErrorGroup.Save });
            }
        }

        #endregion
        #endregion

        #region interface contract

        /// <summary>
        /// The database loader runs first, so program and project items merge against database
        /// entries by ID.
        /// </summary>
        public void Load()
        {
            _requestqueue.Enqueue(LoadDatabaseItems);
            _requestqueue.Enqueue(LoadProgramItems);
            _requestqueue.Enqueue(LoadProjectItems);
        }

        #region loading

        /// <summary>
        /// Runs once per reload under loadedLock. It keeps only locally held items, with their
        /// Database flag removed, then matches each database overview against them. Equal version
        /// and data restore the flag, a differing entry becomes a pending external update, and an
        /// unknown one is appended. Stored conflicts are then retried.
        /// </summary>
        private void LoadDatabaseItems()
        {
            lock (loadedLock)
            {
                if(!DatabaseLoaded)
                {
                    // Pending updates refer to the old load and are dropped.
                    ExternalDatabaseUpdates.Clear();

                    // keep only items that are also stored locally, detached from the database
                    int pos = 0;
                    bool more = Items.Count > 0;
                    // pos advances only when the item is kept, because RemoveAt shifts the next
                    // item into the same index.
                    while (more)
                    {
                        var itm = Items[pos];

                        if (ContainsLocation(itm.Overview.Location, ItemLocation.Program) || ContainsLocation(itm.Overview.Location, ItemLocation.Project))
                        {
                            var wasedit = itm.Model.CanCommit;

                            itm.Overview.Location &= ~ItemLocation.Database;

                            if (!wasedit)
                                itm.Model.Commit();

                            pos++;
                        }
                        else Items.RemoveAt(pos);

                        more = pos < Items.Count;
                    }

                    // Only the kept items are searched; database items appended during this loop
                    // are not matched against later ones.
                    int rest = Items.Count;

                    var external = _provider.GetDatabaseItems();
                    var updateexternal = new List<Guid>();

                    foreach (var overview in external)
                    {
                        bool found = false;
                        int index = -1;

                        int i = 0;
                        // The search goes on after an ID match with a different version, so index
                        // holds the last ID match while found stays false.
                        while (i < rest && !found)
                        {
                            if (Items[i].Overview.ID == overview.ID)
                            {
                                index = i;
                                if (Items[i].Overview.Version == overview.Version)
                                {
                                    var db = _provider.GetDatabaseItemData(overview.ID, overview.Version);
                                    // The cached version of the kept item must equal the database
                                    // copy for it to count as the same.
                                    found = Items[i].GetBackgroundData(Items[i].Overview.Version).Equals(db);
                                }
                            }
                            ++i;
                        }

                        // Unedited models are committed so the restored Database flag becomes part
                        // of the saved state.
                        if (found)
                        {
                            var wasedit = Items[index].Model.CanCommit;

                            Items[index].Overview.Location |= ItemLocation.Database;

                            if (!wasedit)
                                Items[index].Model.Commit();
                        }
                        else
                        {
                            // conflict check needed
                            if (index != -1)
                                updateexternal.Add(overview.ID);
                            else
                            {
                                // Outside Complete mode the data is left unfetched until first
                                // needed.
                                var newitem = ItemMode == DataContainerItemOptions.Complete ? _provider.GetDatabaseItemData(overview.ID, overview.Version) : null;
                                AddToItemList(overview, newitem);
                            }
                        }
                    }

                    #region solved conflicts
                    // Conflicts are copied and the collection is cleared, so retried merges can
                    // add new conflicts while the copy is walked.
                    var fixedconflicts = new List<ContainerConflict>();
                    foreach (var conflict in UnresolvedConflicts)
                    {
                        fixedconflicts.Add(conflict);
                    }
                    UnresolvedConflicts.Clear();
                    foreach (var conflict in fixedconflicts)
                        TryAddOrMergeItem(conflict.ProposedItem, conflict.ProposedItemData);
                    #endregion

                    // The loaded flag is set before the pending IDs are added.
                    DatabaseLoaded = true;
                    foreach (var itm in updateexternal)
                    {
                        ExternalDatabaseUpdates.Add(itm);
                    }
                }
            }
        }

        /// <summary>
        /// Each program entry becomes an Existing overview located in Program and goes through the
        /// normal merge path.
        /// </summary>
        private void LoadProgramItems()
        {
            var items = _provider.GetProgramItemDatas();
            foreach (var data in items)
            {
                TryAddOrMergeItem(_provider.CreateItem(data, ItemLocation.Program, ItemState.Existing), data);
            }

            ProgramLoaded = true;
        }

        /// <summary>
        /// Same as the program loader, with the Project location.
        /// </summary>
        private void LoadProjectItems()
        {
            var items = _provider.GetProjectItemDatas();
            foreach (var data in items)
                TryAddOrMergeItem(_provider.CreateItem(data, ItemLocation.Project, ItemState.Existing), data);

            ProjectLoaded = true;
        }

        #endregion

        #region adding

        /// <summary>
        /// Adds a fresh item built by the provider; it is queued and not awaited.
        /// </summary>
        public void AddItem()
        {
            AddItem(_provider.CreateNewData());
        }

        public void AddItem(object data, ItemLocation loc = ItemLocation.Unused)
        {
            // Only an exact BoltItem type is accepted; a subclass also fails this check and throws
            // ArgumentException.
            if(data.GetType() == typeof(Data.BoltItem))
                AddItem((Data.BoltItem)data, false, loc);
            else throw new ArgumentException("Not correct type");
        }

        /// <summary>
        /// wait chooses WaitFor over Enqueue; the item enters as New, so it starts marked as edited
        /// unless a merge or conflict takes it.
        /// </summary>
        public void AddItem(Data.BoltItem data, bool wait = false, ItemLocation loc = ItemLocation.Unused)
        {
            if (wait)
            {
                _requestqueue.WaitFor(() =>
                {
                    TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data);
                });
            }
            else
            {
                _requestqueue.Enqueue(() =>
                {
                    TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data);
                });
            }
        }

        #endregion

        #region update

        /// <summary>
        /// Only a Guid triggers an update; any other value is ignored.
        /// </summary>
        public void UpdateItem(object data)
        {
            if (data is Guid)
            {
                UpdateDatabaseItem((Guid)data);
            }
        }

        /// <summary>
        /// Queued batch update: each Guid updates its listed item or is added from the database,
        /// and other values are skipped. UpdatesComplete flips only when external updates were
        /// already pending at the start.
        /// </summary>
        public void UpdateItems(List<object> data)
        {
            _requestqueue.Enqueue(() =>
            {
                bool updatecomes = false;
                // Pending updates at the start mean this batch may settle them, so UpdatesComplete
                // is lowered until the batch ends.
                if (ExternalDatabaseUpdates.Count > 0)
                {
                    // there may be linked items
                    UpdatesComplete = false;
                    updatecomes = true;
                }

                try
                {
                    foreach (var id in data)
                    {
                        if (id is Guid)
                        {
                            int index = -1;

                            int c = 0;
                            while (c < Items.Count && index == -1)
                            {
                                if (Items[c].Overview.ID == (Guid)id)
                                    index = c;
                                ++c;
                            }

                            if (index != -1)
                                PerformDatabaseItemUpdate(index, (Guid)id, false);
                            else
                                AddToItemList((Guid)id);
                        }
                    }
                }
                finally
                {
                    if(updatecomes)
                        UpdatesComplete = true;
                }
            });
        }

        /// <summary>
        /// Repeats until nothing is pending: force-applies the first pending id, then removes that
        /// id's first entry if it is still listed.
        /// </summary>
        public void AcceptExternalUpdates()
        {
            _requestqueue.WaitFor(() =>
            {
                while (ExternalDatabaseUpdates.Count > 0)
                {
                    var accepted = ExternalDatabaseUpdates[0];
                    // Force applies the database data whatever the local content, and adds the
                    // item when it is not listed.
                    UpdateDatabaseItem(accepted, true);

                    // The forced update may already have removed the id; this removal makes sure
                    // each pass shrinks the list in either case.
                    int i = 0;
                    bool found = false;
                    while (i < ExternalDatabaseUpdates.Count && !found)
                    {
                        if (ExternalDatabaseUpdates[i] == accepted)
                        {
                            found = true;
                            ExternalDatabaseUpdates.RemoveAt(i);
                        }
                        i++;
                    }
                }
            });
        }

        /// <summary>
        /// Walks backwards, because entries are removed on the way. New items not placed in exactly
        /// Project are removed, as are modelled items without a saved state unless exactly in
        /// Project. Modelled items with a saved state get it back; items without a model are left
        /// as they are.
        /// </summary>
        public void ResetAllItemsToLastSaved()
        {
            //start from the end, to have new items removed from containers
            for (int i = Items.Count - 1; i > -1; i--)
            {
                var itm = Items[i];
                // Location is compared as a whole value, so Program|Project does not count as
                // Project and such a New item is removed.
                if (itm.Overview.State == ItemState.New && itm.Overview.Location != ItemLocation.Project)
                    Items.RemoveAt(i);
                else if (itm.HasModel)
                {
                    // An item with no saved baseline has nothing to return to, so it is removed
                    // unless its location is exactly Project.
                    if (itm.Model.SavedState == null || itm.Overview.State == ItemState.New)
                    {
                        if (itm.Overview.Location != ItemLocation.Project)
                        {
                            Items.RemoveAt(i);
                            continue;
                        }
                        
                    }
                        // Edited items get their saved data and location back through
                        // ReplaceCurrentData; unedited ones only have a differing location
                        // restored.
                        if (itm.Model.SavedState != null)
                        {
                            if (itm.Overview.Edited)
                                itm.Model.ReplaceCurrentData(itm.Model.SavedState.Item, itm.Model.SavedState.Location);
                            else if (itm.Model.SavedState.Location != itm.Model.CurrentState.Location)
                                itm.Model.CurrentState.Location = itm.Model.SavedState.Location;
                        }
                }
            }
        }

        #endregion

        #region clearing

        /// <summary>
        /// Queued: empties the list and lowers DatabaseLoaded, so the next Load reads the database
        /// again. Conflicts, pending updates and the program and project flags are kept.
        /// </summary>
        public void Clear()
        {
            _requestqueue.Enqueue(() =>
            {
                Items.Clear();
                DatabaseLoaded = false;
            });
        }

        #endregion

        #region saving

        /// <summary>
        /// Sorts the writable items that have something to commit. Those becoming Unused or Deleted
        /// are removed from the list first. Each then takes exactly one route: database save when
        /// the current state has Database, database delete when only the saved state had it, else a
        /// local save.
        /// </summary>
        public void SaveItems(List<Item> value)
        {
            // Clean up, ready for save and sort whats where

            var savedb = new List<Item>();
            var deletedb = new List<Item>();
            var del = new List<Item>();
            var savelocal = new List<Item>();

            foreach (var store in value)
            {
                // Read-only items and items with nothing to commit are skipped but still reach the
                // final commit loop, where Commit does nothing without CanCommit.
                if (!store.Overview.ReadOnly && store.Model.CanCommit)
                {
                    store.Model.IsEnabled = false;
                    store.Model.ClearErrors(ErrorGroup.Save);

                    if (store.Model.CurrentState.Location == ItemLocation.Unused || store.Overview.State == ItemState.Deleted)
                        del.Add(store);

                    // A deleted item can be in del and in one of these lists at once: it leaves
                    // Items and is still written or deleted.
                    if (ContainsLocation(store.Model.CurrentState.Location, ItemLocation.Database))
                        savedb.Add(store);
                    else if (store.Model.SavedState != null && ContainsLocation(store.Model.SavedState.Location, ItemLocation.Database))
                        deletedb.Add(store);
                    // Otherwise only the local locations are written.
                    else
                        savelocal.Add(store);
                }
            }

            // Removed before any writes.
            foreach (var itm in del)
            {
                Items.Remove(itm);
            }

            // Recorded before saving, so items whose database write was refused are not committed
            // below.
            bool refused = ExternalDatabaseUpdates.Count > 0;
            SaveOnDatabase(savedb);
            foreach (var itm in savedb)
            {
                ExecuteLocalSave(itm);

                itm.Model.IsEnabled = true;
            }

            foreach (var itm in deletedb)
            {
                DeleteOnDatabase(itm);
                ExecuteLocalSave(itm);

                itm.Model.IsEnabled = true;
            }

            foreach (var itm in savelocal)
            {
                ExecuteLocalSave(itm);

                itm.Model.IsEnabled = true;
            }

            // Commits every passed item that still has a location, has no save error, and was not
            // refused a database write.
            foreach (var itm in value)
            {
                if (itm.Model.CurrentState.Location != ItemLocation.Unused && !HasSaveError(itm) && !(refused && (savedb.Contains(itm) || deletedb.Contains(itm))))
                    itm.Model.Commit();
            }
        }

        /// <summary>
        /// True when any entry of the item's error list is in the Save group.
        /// </summary>
        private static bool HasSaveError(Item itm)
        {
            foreach (var err in itm.Model.Errors)
                if (err.Group == ErrorGroup.Save)
                    return true;
            return false;
        }

        /// <summary>
        /// Single-item save: refusal is judged up front from pending updates and the current or
        /// saved Database flag. The database save or delete runs before the local save, and the
        /// model is committed only when the item was not refused and has no save error.
        /// </summary>
        public void SaveItem(Item itm)
        {
            // An item that never touches Database is not refused even while external updates are
            // pending.
            bool refused = ExternalDatabaseUpdates.Count > 0 && (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database) || (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database)));
            if (!itm.Overview.ReadOnly && itm.Model.CanCommit)
            {
                // Clean up, ready for save and sort whats where

                itm.Model.IsEnabled = false;
                itm.Model.ClearErrors(ErrorGroup.Save);

                // The item leaves the list but is still deleted or saved below.
                if (itm.Model.CurrentState.Location == ItemLocation.Unused || itm.Overview.State == ItemState.Deleted)
                    Items.Remove(itm);

                if (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database))
                    SaveOnDatabase(itm);
                else if (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database))
                    DeleteOnDatabase(itm);

                // The local save runs after any database step, whether that step worked or not.
                ExecuteLocalSave(itm);

                itm.Model.IsEnabled = true;
            }


            // Runs even when nothing needed saving, but not when a save was refused or failed;
            // Commit itself does nothing unless CanCommit holds.
            if (itm.Model.CurrentState.Location != ItemLocation.Unused && !refused && !HasSaveError(itm))
                itm.Model.Commit();
        }

        /// <summary>
        /// Marks the overview Unused and Deleted, then runs SaveItem. With a model,
        /// Overview_PropertyChanged copies the Unused location into CurrentState; otherwise
        /// SaveItem builds the model from this overview. Either way CurrentState ends up Unused, so
        /// the item leaves the list and is deleted from the database only when its saved state
        /// still has the Database flag.
        /// </summary>
        public void DeleteItem(Item itm)
        {
            itm.Overview.Location = ItemLocation.Unused;
            itm.Overview.State = ItemState.Deleted;
            SaveItem(itm);
        }

        /// <summary>
        /// Marks every item before one batch save, so all deletes share one database round.
        /// </summary>
        public void DeleteItems(List<Item> itm)
        {
            foreach(var i in itm)
            {
                i.Overview.Location = ItemLocation.Unused;
                i.Overview.State = ItemState.Deleted;
            }

            SaveItems(itm);
        }

        /// <summary>
        /// Clones the data and gives the copy a fresh ID, version 0 and "(Copy)" appended to the
        /// default name, then queues it as a new item.
        /// </summary>
        public void DuplicateItem(Data.BoltItem itm)
        {
            itm = itm.Clone() as Data.BoltItem;

            itm.Definition.ID = Guid.NewGuid();
            itm.Definition.Version = 0;
            itm.Definition.Name.Default += "(Copy)";

            // Fills every listed item's cache with its current version before the copy is queued,
            // so the duplicate search has data to compare against.
            for (int i = 0; i < Items.Count; i++)
            {
                var listitem = Items[i];
                listitem.GetBackgroundData(listitem.Overview.Version);
            }

            AddItem(itm);
        }

        /// <summary>
        /// Checks every list item and adds the error to each one with that ID; building a model if
        /// needed.
        /// </summary>
        public void AddError(Guid id, Error error)
        {
            bool found = false;
            int i = 0;

            while (!found && i < Items.Count)
            {
                var itm = Items[i++];
                if (itm.Overview.ID == id)
                    itm.Model.Errors.Add(error);
            }
        }

        #endregion
        #endregion

        #endregion

        #region conflict solving

        /// <summary>
        /// Works only after the database load; otherwise it throws AccessViolationException.
        /// AddAsNew keeps the proposal as a separate item, ChangeToExisting points it at the
        /// selected candidate, and UpdateExisting writes the proposed data into that candidate's
        /// live state.
        /// </summary>
        public void ResolveConflict(ContainerConflict conflict, ConflictSolution solution)
        {
            lock (loadedLock)
            {
                if (DatabaseLoaded)
                {
                    switch (solution)
                    {
                        case ConflictSolution.AddAsNew:
                            {
                                // loadedLock is released around the queued work and taken again in
                                // finally, so the enclosing lock statement still holds it when it
                                // exits.
                                System.Threading.Monitor.Exit(loadedLock);
                                try
                                {
                                _requestqueue.WaitFor(() => 
                                {
                                    // Keeps the proposed ID unless a listed item uses it; after a
                                    // clash a new Guid is drawn, and the remaining items are
                                    // checked against that one.
                                    var curguid = conflict.ProposedItemData.ID;

                                    foreach (var itm in Items)
                                    {
                                        if (itm.Overview.ID == curguid)
                                            curguid = Guid.NewGuid();
                                    }

                                    // The copy becomes writable again, version 0, stamped with the
                                    // current UTC time.
                                    conflict.ProposedItemData.ID = curguid;
                                    conflict.ProposedItemData.Definition.ReadOnly = false;
                                    conflict.ProposedItemData.Version = 0;
                                    conflict.ProposedItemData.LastSaved = DateTime.UtcNow;

                                    conflict.ProposedItem.Data = new Data.BoltDefinition { Definition = conflict.ProposedItemData.Definition };

                                    var overview = _provider.CreateItem(conflict.ProposedItemData, conflict.ProposedItem.Location, conflict.ProposedItem.State);
                                    var listitem = new Item(overview, _provider);
                                    // Cached as version 0 to match the reset version.
                                    listitem.BackgroundData.Add(new DataVersion(0, conflict.ProposedItemData));
                                    listitem.Overview.Edited = listitem.Overview.State == ItemState.New;
                                    Items.Add(listitem);

                                    UnresolvedConflicts.Remove(conflict);
                                });
                                }
                                finally
                                {
                                    System.Threading.Monitor.Enter(loadedLock);
                                }
                            } break;
                        // The proposal is dropped: the selected candidate only gains its location,
                        // and ItemReplaced tells listeners which item replaced it.
                        case ConflictSolution.ChangeToExisting:
                            {
                                if (conflict.Candidates.Count > 0)
                                {
                                    var candidate = conflict.Candidates[conflict.SelectedCandidateIndex];
                                    candidate.ListItem.Overview.Location |= conflict.ProposedItem.Location;

                                    OnItemReplaced(conflict.ProposedItem, candidate.ListItem);

                                    UnresolvedConflicts.Remove(conflict);
                                }
                                else
                                    throw new Exception("missing a candidate to change");
                            } break;
                        // The proposal's data takes over the candidate's ID, version and save time
                        // and becomes the candidate's live state, so it shows up as an unsaved
                        // edit.
                        case ConflictSolution.UpdateExisting:
                            {
                                if (conflict.Candidates.Count > 0)
                                {
                                    var candidate = conflict.Candidates[conflict.SelectedCandidateIndex];

                                    // Cloned so the conflict's own data is not changed.
                                    var newitem = (Data.BoltItem)conflict.ProposedItemData.Clone();
                                    newitem.ID = candidate.ListItem.Overview.ID;
                                    newitem.Version = candidate.ListItem.Overview.Version;
                                    newitem.LastSaved = candidate.ListItem.Overview.LastSaved;

                                    // Starts from a clone of the current snapshot and adds the
                                    // proposal's location flags to it.
                                    var store = (EditModel.DataProvider)candidate.ListItem.Model.CurrentState.Data.Clone();
                                    store.Item = newitem;
                                    store.Location |= conflict.ProposedItem.Location;

                                    candidate.ListItem.Model.CurrentState.Data = store;

                                    OnItemReplaced(conflict.ProposedItem, candidate.ListItem);

                                    UnresolvedConflicts.Remove(conflict);
                                }
                                else
                                    throw new Exception("missing a candidate to change");
                            } break;
                        // Any other solution throws NotImplementedException.
                        default:
                            throw new NotImplementedException("Can't resolve conflict yet for " + solution.ToString());
                    }
                }
                else throw new AccessViolationException("Container update in progress");
            }
        }

        public event EventHandler<ItemReplaceEventArgs> ItemReplaced;
        /// <summary>
        /// Raised only by ResolveConflict, pairing the discarded proposal with the list item that
        /// now stands for it.
        /// </summary>
        protected void OnItemReplaced(BoltOverviewItem orig, Item by)
        {
            if (ItemReplaced != null)
                ItemReplaced(this, new ItemReplaceEventArgs(orig, by));
        }

        public event EventHandler<Services.ErrorEventArgs> ErrorReceived;
        /// <summary>
        /// Re-raises with this container as the sender, whatever sender is passed in.
        /// </summary>
        private void _ErrorReceived(object sender, Services.ErrorEventArgs e)
        {
            if (ErrorReceived != null)
                ErrorReceived(this, e);
        }

        /// <summary>
        /// Carries the replacing list item and the proposal it replaced.
        /// </summary>
        public class ItemReplaceEventArgs : EventArgs
        {
            public Item TargeBoltOverviewItem { get; private set; }
            public BoltOverviewItem OrginalItem { get; private set; }

            public ItemReplaceEventArgs(BoltOverviewItem orig, Item by)
            {
                TargeBoltOverviewItem = by;
                OrginalItem = orig;
            }
        }

        /// <summary>
        /// One unresolved clash: the proposed overview and data, why they clashed, and the list
        /// items they might match; each conflict gets a fresh ID.
        /// </summary>
        public class ContainerConflict : Notifier
        {
            public Guid ID { get; private set; }
            public ConflictType Description { get; private set; }
            public BoltOverviewItem ProposedItem { get; private set; }
            public Data.BoltItem ProposedItemData { get; private set; }
            public List<Candidate> Candidates { get; private set; }

            /// <summary>
            /// A possible match: the list item, whether its content fully matches, and which of its
            /// versions matched.
            /// </summary>
            public class Candidate
            {
                public Item ListItem { get; private set; }
                public bool SharesContent { get; private set; }
                public int Version { get; private set; }

                public Candidate(Item listitem, bool sharescontent, int version)
                {
                    ListItem = listitem;
                    SharesContent = sharescontent;
                    Version = version;
                }

                /// <summary>
                /// A candidate that shares content beats one that does not; a tie goes to the
                /// higher version. (true,1) beats (false,5), (false,5) beats (false,3), and equal
                /// candidates beat neither.
                /// </summary>
                internal bool IsBetterThan(Candidate c)
                {
                    if (SharesContent == c.SharesContent)
                        return Version > c.Version;
                    return SharesContent;
                }
            }

            /// <summary>
            /// Starts at 0, the first candidate; ResolveConflict uses it as an index into
            /// Candidates.
            /// </summary>
            private int _selcandidateIndex;
            public int SelectedCandidateIndex
            {
                get { return _selcandidateIndex; }
                set
                {
                    _selcandidateIndex = value;
                    OnPropertyChanged("SelectedCandidateIndex");
                }
            }

            public ContainerConflict(ConflictType description, BoltOverviewItem proposeditem, Data.BoltItem proposeditemdata, List<Candidate> candidates)
            {
                ID = Guid.NewGuid();
                Description = description;
                ProposedItem = proposeditem;
                ProposedItemData = proposeditemdata;
                Candidates = candidates;
            }
        }
        #endregion
    }
}
