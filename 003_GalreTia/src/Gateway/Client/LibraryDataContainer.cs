/*
 * Keeps one list of library items gathered from the database, the program and the project, and
 * merges copies that share an ID or content. When copies disagree it records conflicts for the
 * user to resolve. Loading and database updates run as actions on a RequestQueue, and the Items,
 * UnresolvedConflicts and ExternalDatabaseUpdates collections are the state those actions share.
 * Each Item holds an overview, a cache of version data and a lazily built EditModel that tracks
 * current and saved states with undo and redo. Saving sorts items into database saves, database
 * deletes and local saves, then commits every model that ended without a save error.
 * LibraryMergeRules holds the history-based rules this container shares with DataContainer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using GalreTia.Gateway.Client.Data;
using GalreTia.Gateway.Client.Services;
using GalreTia.Gateway.Contracts.Remoting;
using GalreTia.Instrumentation.Contracts;
using System.Reflection;
using GalreTia.Remoting;
using GalreTia.UBSM.Client;
namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// TItem must be a NotifyObject over TData with a parameterless constructor, and TData must be
    /// a reference type carrying the library item data contract.
    /// </summary>
    public class LibraryDataContainer<TOverview, TData, TItem> : Notifier, IDataContainer
        where TOverview : OverviewItemBase
        where TData : class, Data.IDatabaseLibraryItemData<TData>
        where TItem : NotifyObject<TData>, new()
    {
        /// <summary>
        /// One cached version of an item's data; instances never change after construction and make
        /// up Item.BackgroundData.
        /// </summary>
        public class DataVersion
        {
            public int Version { get; private set; }
            public TData Data { get; private set; }
            public DataVersion(int version, TData data)
            {
                this.Version = version;
                this.Data = data;
            }
        }
        /// <summary>
        /// Editing state of one item. CurrentState is what the user edits and SavedState a clone of
        /// the last commit; CanCommit compares the two. Changes to CurrentState become undo steps
        /// and are copied into the overview, and overview changes to name and location are copied
        /// back.
        /// </summary>
        public class EditModel : Notifier
        {
            /// <summary>
            /// The unit the undo engine snapshots and the states compare: the data item plus its
            /// location flags.
            /// </summary>
            public class DataProvider : ICloneable, IEquatable<DataProvider>
            {
                public TData Item { get; set; }
                public ItemLocation Location { get; set; }
                /// <summary>
                /// The copy holds the result of Item.Clone() instead of sharing the live item, so
                /// edits to the current state do not reach a saved snapshot.
                /// </summary>
                public object Clone()
                {
                    DataProvider newstate = new DataProvider();
                    newstate.Item = (TData)this.Item.Clone();
                    newstate.Location = Location;
                    return newstate;
                }
                /// <summary>
                /// Used by CanCommit; two providers count as equal only when TData.Equals holds for
                /// the items and the locations are the same.
                /// </summary>
                public bool Equals(DataProvider other)
                {
                    return Item.Equals(other.Item) && Location == other.Location;
                }
            }
            /// <summary>
            /// Wraps a DataProvider through NotifyObject; the Location setter writes into that
            /// provider and raises "Location", which EditModel listens to.
            /// </summary>
            public class StateProvider : NotifyObject<DataProvider>
            {
                public TItem Item { get; private set; }
                public ItemLocation Location
                {
                    get { return _data.Location; }
                    set 
                    { 
                        _data.Location = value; 
                        OnPropertyChanged("Location"); 
                    }
                }
            }
            /// <summary>
            /// Adds a way to restamp every stored snapshot in the undo and redo stacks with one
            /// version and save time.
            /// </summary>
            internal class MementoManager : Gateway.Client.MementoManager<DataProvider>
            {
                /// <summary>
                /// After ReplaceCurrentData takes a newer version, this keeps an undo or redo from
                /// bringing back the older version number and save time.
                /// </summary>
                public void UpdateVersionInformation(int version, DateTime lastsaved)
                {
                    foreach (IMemento<DataProvider> u in _undoStack)
                    {
                        u.State.Item.Version = version;
                        u.State.Item.LastSaved = lastsaved;
                    }
                    foreach (IMemento<DataProvider> r in _redoStack)
                    {
                        r.State.Item.Version = version;
                        r.State.Item.LastSaved = lastsaved;
                    }
                }
            }
            /// <summary>
            /// Builds its own MementoManager and passes that manager's CanUndo and CanRedo
            /// notifications on as its own.
            /// </summary>
            internal class UndoRedoEngine : Gateway.Client.UndoRedoEngine<DataProvider>
            {
                public UndoRedoEngine(StateProvider stateprovider)
                {
                    _mm = new MementoManager();
                    _mm.PropertyChanged += (s, e) =>
                    {
                        switch (e.PropertyName)
                        {
                            case "CanUndo": OnPropertyChanged("CanUndo"); break;
                            case "CanRedo": OnPropertyChanged("CanRedo"); break;
                        }
                    };
                    // The state provider goes into the base engine's _provider field.
                    _provider = stateprovider;
                }
                /// <summary>
                /// The cast always succeeds because the constructor stores this class's
                /// MementoManager in _mm.
                /// </summary>
                public void UpdateVersionInformation(int version, DateTime lastsaved)
                {
                    (_mm as MementoManager).UpdateVersionInformation(version, lastsaved);
                }
            }
            private TOverview _overview;
            private UndoRedoEngine _undoredo;
            /// <summary>
            /// Backing field of SavedState; it stays null for an item that was not Existing at
            /// construction until the first Commit.
            /// </summary>
            private DataProvider _ss;
            /// <summary>
            /// One reused container for showing an older version; SelectedVersionState refills it
            /// on every read.
            /// </summary>
            private StateProvider _oldversioncontainer;
            private int _selversion;
            /// <summary>
            /// Supplies the data of a version number; Item passes its GetBackgroundData here.
            /// </summary>
            System.Func<int, TData> _getversion;
            /// <summary>
            /// False while changes to CurrentState must not become undo steps, namely during
            /// construction and during a silent replacement in ReplaceCurrentData.
            /// </summary>
            bool _undoredoactive;
            public DataProvider SavedState
            {
                get
                {
                    return _ss;
                }
                set
                {
                    _ss = value;
                    OnPropertyChanged("SavedState");
                }
            }
            public StateProvider CurrentState { get; private set; }
            /// <summary>
            /// Reading this has a side effect on IsEnabled. With no versions or the latest
            /// selected, the live CurrentState is returned and editing is enabled. Otherwise the
            /// selected version is fetched, marked as Database and returned in the shared container
            /// with editing disabled; e.g. versions 1..3 with 2 selected shows version 2 read-only.
            /// </summary>
            public StateProvider SelectedVersionState
            {
                get
                {
                    if (!HasVersions || _selversion == AvailableVersions[AvailableVersions.Count - 1])
                    {
                        IsEnabled = true;
                        return CurrentState;
                    }
                    else
                    {
                        IsEnabled = false;
                        TData item = _getversion(_selversion);
                        DataProvider dp = new DataProvider();
                        dp.Item = item;
                        dp.Location = ItemLocation.Database;
                        _oldversioncontainer.Data = dp;
                        return _oldversioncontainer;
                    }
                }
            }
            public ObservableCollection<int> AvailableVersions { get; private set; }
            /// <summary>
            /// More than one entry is needed, so the single placeholder 0 of an unsaved item or a
            /// lone version 1 counts as no versions.
            /// </summary>
            public bool HasVersions
            {
                get { return AvailableVersions.Count > 1; }
            }
            /// <summary>
            /// IsEnabled and SelectedVersionState both depend on the selection, hence their
            /// notifications.
            /// </summary>
            public int SelectedVersion
            {
                get
                {
                    return _selversion;
                }
                set
                {
                    _selversion = value;
                    OnPropertyChanged("SelectedVersion");
                    OnPropertyChanged("IsEnabled");
                    OnPropertyChanged("SelectedVersionState");
                }
            }
            /// <summary>
            /// A new item that has been placed somewhere, or an item marked Deleted, can always
            /// commit. Otherwise it can commit when it was never saved, or when its location or
            /// data differ from the saved state; e.g. an existing item that only gained the Project
            /// flag can commit.
            /// </summary>
            public bool CanCommit
            {
                get
                {
                    if ((_overview.State == ItemState.New && CurrentState.Location != ItemLocation.Unused) ||
                        _overview.State == ItemState.Deleted)
                        return true;
                    return (SavedState == null ||
                        CurrentState.Location != SavedState.Location ||
                        !CurrentState.Data.Equals(SavedState));
                }
            }
            public bool CanUndo
            {
                get
                {
                    return _undoredo.CanUndo;
                }
            }
            public bool CanRedo
            {
                get
                {
                    return _undoredo.CanRedo;
                }
            }
            /// <summary>
            /// Enabled needs both the _en flag and the latest version being selected, so setting
            /// true does not make an older version editable.
            /// </summary>
            public bool IsEnabled
            {
                get
                {
                    bool latest = !(HasVersions) || _selversion == AvailableVersions[AvailableVersions.Count - 1];
                    if (_en) return latest;
                    return false;
                }
                set
                {
                    _en = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
            public ObservableCollection<Error> Errors { get; private set; }
            private bool _en = true;
            /// <summary>
            /// Construction order matters: the states exist before the undo engine wraps
            /// CurrentState, and the "Loaded" snapshot is taken before recording is switched on.
            /// </summary>
            public EditModel(TOverview overview, System.Func<int, TData> getversion)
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
                // An overview version of 0 marks an item never stored, which gets the single
                // placeholder 0; version 3 gives 1, 2, 3.
                int maxversion = overview.Version;
                if (maxversion == 0)
                    AvailableVersions.Add(0);
                else
                {
                    for (int i = 1; i <= maxversion; i++)
                        AvailableVersions.Add(i);
                }
                _oldversioncontainer = new StateProvider();
                // The current state starts from the latest version's data as supplied by
                // getversion.
                TData mat = getversion(maxversion);
                CurrentState = new StateProvider();
                CurrentState.Data = new DataProvider() { Item = mat, Location = _overview.Location };
                // Only an existing item starts with a saved state; a new one has none, so
                // CanCommit reports it as pending.
                if (overview.State == ItemState.Existing)
                    SavedState = CurrentState.Data.Clone() as DataProvider;
                _undoredo = new UndoRedoEngine(CurrentState);
                _undoredo.PropertyChanged += (s, e) =>
                    {
                        switch (e.PropertyName)
                        {
                            case "CanUndo":
                            case "CanRedo":
                                OnPropertyChanged(e.PropertyName);
                                break;
                        }
                    };
                // The listener is attached before the first snapshot, but recording stays off
                // until _undoredoactive turns true below.
                CurrentState.PropertyChanged += CurrentState_PropertyChanged;
                _undoredo.SaveState("Loaded", new object[0], false);
                _undoredoactive = true;
                // Start on the latest version so the item is editable.
                SelectedVersion = AvailableVersions[AvailableVersions.Count - 1];
                // Seeds the overview's Edited flag from the initial comparison.
                _overview.Edited = CanCommit;
            }
            /// <summary>
            /// Turns a tracked change into undo arguments by walking Origin from its last entry to
            /// its first; for each sender it adds the type name, the value of a public instance
            /// property named ID in any casing when one exists, and the changed property name.
            /// </summary>
            private static object[] CreateUndoArgumentsFromTrace(PropertyChangedEventArgsWithTracking e)
            {
                List<PropertyChangedEventArgsWithTracking.Trace> tracemap = e.Origin;
                List<object> res = new List<object>();
                for (int i = 0; i < tracemap.Count; i++)
                {
                    PropertyChangedEventArgsWithTracking.Trace current = tracemap[tracemap.Count - 1 - i];
                    Type type = current.Sender.GetType();
                    res.Add(type.ToString());
                    PropertyInfo idproperty = type.GetProperty("ID", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (idproperty != null)
                        res.Add(idproperty.GetValue(current.Sender, null));
                    res.Add(current.PropertyName);
                }
                return res.ToArray();
            }
            /// <summary>
            /// Does nothing when there is nothing to commit; otherwise the current state is cloned
            /// into SavedState and the overview's Edited flag is cleared.
            /// </summary>
            internal void Commit()
            {
                if (CanCommit)
                {
                    SavedState = CurrentState.Data.Clone() as DataProvider;
                    _overview.Edited = false;
                    OnPropertyChanged("CanCommit");
                }
            }
            /// <summary>
            /// Swaps in new data, for instance a newer version from the database, keeping a clone
            /// so the caller's object stays separate.
            /// </summary>
            public void ReplaceCurrentData(TData data, ItemLocation loc)
            {
                // Data equal by Equals at the same location leaves everything unchanged.
                if (!data.Equals(CurrentState.Data.Item) || loc != CurrentState.Location)
                {
                    // The previous version is read before the replacement overwrites it.
                    int pversion = CurrentState.Item.Data.Version;
                    // When only non-content details differ and the location is the same, recording
                    // is switched off for the swap so it adds no undo step; the earlier recording
                    // setting is restored afterwards.
                    if (data.HasEqualContent(CurrentState.Data.Item) && loc == CurrentState.Data.Location)
                    {
                        bool wasactive = this._undoredoactive;
                        _undoredoactive = false;
                        CurrentState.Data = new DataProvider()
                        {
                            Item = (TData)data.Clone(),
                            Location = loc
                        };
                        _undoredoactive = wasactive;
                    }
                    else
                    {
                        CurrentState.Data = new DataProvider()
                        {
                            Item = (TData)data.Clone(),
                            Location = loc
                        };
                    }
                    // Every stored snapshot takes the new version and save time.
                    _undoredo.UpdateVersionInformation(data.Version, data.LastSaved);
                    // The placeholder 0 of an item never stored is dropped once a real version
                    // arrives; e.g. after a first save the list [0] becomes [1].
                    if (pversion == 0)
                        AvailableVersions.Remove(pversion);
                    AvailableVersions.Add(data.Version);
                    // Selecting the new version keeps the model on its latest version and
                    // therefore editable.
                    SelectedVersion = data.Version;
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
            /// Walks backwards so RemoveAt does not shift entries that are still to be checked.
            /// </summary>
            public void ClearErrors(ErrorGroup grp)
            {
                int i = Errors.Count;
                while ((i = i - 1) >= 0)
                {
                    if (Errors[i].Group == grp)
                    { Errors.RemoveAt(i); }
                }
            }
            /// <summary>
            /// Records an undo step unless recording is off or the engine is itself running an undo
            /// or redo, so restoring a state adds no new step. Only the exact type
            /// PropertyChangedEventArgsWithTracking gets traced arguments; anything else records
            /// just the property name.
            /// </summary>
            void CurrentState_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                if (_undoredoactive && !_undoredo.Executing)
                {
                    if (e.GetType() == typeof(PropertyChangedEventArgsWithTracking))
                        _undoredo.SaveState("EditInformation",
                            CreateUndoArgumentsFromTrace(e as PropertyChangedEventArgsWithTracking),
                            true);
                    else
                        _undoredo.SaveState("EditInformation",
                            new[] { e.PropertyName },
                            true);
                }
                OnPropertyChanged("CanCommit");
                // The overview handler is detached while the current state is copied into the
                // overview, so those writes do not feed back into CurrentState.
                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Update(CurrentState.Item);
                _overview.Name.Data = CurrentState.Item.Data.Name;
                _overview.Location = CurrentState.Location;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += Overview_PropertyChanged;
            }
            /// <summary>
            /// Copies the overview's name and location into the current state with the CurrentState
            /// handler detached, so these changes record no undo step and do not loop back. The
            /// dynamic access needs the item at runtime to have Definition.Name.Data.
            /// </summary>
            void Overview_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                CurrentState.PropertyChanged -= CurrentState_PropertyChanged;
                ((dynamic)CurrentState.Item).Definition.Name.Data = _overview.Name.Data;
                CurrentState.Location = _overview.Location;
                CurrentState.PropertyChanged += CurrentState_PropertyChanged;
                // The overview handler is detached while Edited is written, so that write cannot
                // re-enter this handler.
                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += Overview_PropertyChanged;
                OnPropertyChanged("CanCommit");
            }
        }
        /// <summary>
        /// One library entry: its overview, the versions of its data fetched so far, and an edit
        /// model created on demand.
        /// </summary>
        public class Item : Notifier
        {
            /// <summary>
            /// Guards BackgroundData during lookups and fetches in GetBackgroundData.
            /// </summary>
            private object _backgrounddatalock = new object();
            private EditModel _v;
            private TOverview _ov;
            private IDataProvider<TOverview, TData> _prov;
            public TOverview Overview
            {
                get
                {
                    return _ov;
                }
                private set
                {
                    _ov = value;
                    OnPropertyChanged("Overview");
                }
            }
            public ObservableCollection<DataVersion> BackgroundData { get; private set; }
            /// <summary>
            /// The first read builds the EditModel, which loads the latest version's data through
            /// GetBackgroundData; HasModel checks for a model without creating one.
            /// </summary>
            public EditModel Model
            {
                get
                {
                    if (_v == null)
                        _v = new EditModel(_ov, GetBackgroundData);
                    return _v;
                }
            }
            public bool HasModel
            {
                get
                {
                    return !(_v == null);
                }
            }
            public Item(TOverview overview, IDataProvider<TOverview, TData> prov)
            {
                BackgroundData = new ObservableCollection<DataVersion>();
                Overview = overview;
                _prov = prov;
            }
            /// <summary>
            /// Searches the cache linearly for the version. On a miss it fetches the item by ID and
            /// version from the provider and appends a non-null result at the end of the cache. It
            /// returns null when neither source has that version.
            /// </summary>
            public TData GetBackgroundData(int version)
            {
                lock (_backgrounddatalock)
                {
                    int i = 0;
                    TData data = null;
                    while (i < BackgroundData.Count && data == null)
                    {
                        var stored = BackgroundData[i++];
                        if (stored.Version == version)
                            data = stored.Data;
                    }
                    if (data == null)
                    {
                        data = _prov.GetDatabaseItemData(_ov.ID, version);
                        if(data != null)
                            BackgroundData.Add(new DataVersion(version, data));
                    }
                    return data;
                }
            }
            /// <summary>
            /// The next Model read rebuilds the model from the overview and cache, so the undo
            /// history and unsaved edits are lost.
            /// </summary>
            public void ResetModel()
            {
                _v = null;
            }
        }
        /// <summary>
        /// One unresolved clash between a proposed item with its data and the list items that may
        /// stand for it.
        /// </summary>
        public class ContainerConflict : ItemConflict
        {
            int _selcandidateIndex;
            public Guid ID { get; private set; }
            public TOverview ProposedItem { get; private set; }
            public TData ProposedItemData { get; private set; }
            public List<Candidate> Candidates { get; private set; }
            /// <summary>
            /// ResolveConflict uses this index to pick a candidate; it starts at 0, the first
            /// candidate.
            /// </summary>
            public int SelectedCandidateIndex
            {
                get { return _selcandidateIndex; }
                set { _selcandidateIndex = value; OnPropertyChanged("SelectedCandidateIndex"); }
            }
            public ContainerConflict(ConflictType description, TOverview proposeditem, TData proposeditemdata, List<Candidate> candidates)
            {
                this.ID = Guid.NewGuid();
                this.Description = description;
                this.ProposedItem = proposeditem;
                this.ProposedItemData = proposeditemdata;
                this.Candidates = candidates;
            }
            public class Candidate
            {
                public Item ListItem { get; private set; }
                public bool SharesContent { get; private set; }
                public int Version { get; private set; }
                public Candidate(Item listitem, bool sharescontent, int version)
                {
                    this.ListItem = listitem;
                    this.SharesContent = sharescontent;
                    this.Version = version;
                }
                /// <summary>
                /// A candidate that shares content beats one that does not; when both share or both
                /// do not, the higher version wins. E.g. (shares, version 2) beats (not, version
                /// 5), and (not, 5) beats (not, 3).
                /// </summary>
                internal bool IsBetterThan(Candidate c)
                {
                    if (this.SharesContent == c.SharesContent)
                    {
                        return this.Version > c.Version;
                    }
                    else
                        return this.SharesContent;
                }
            }
        }
        /// <summary>
        /// Sent when a conflict resolution lets an existing list item stand for the proposed
        /// overview.
        /// </summary>
        public class ItemReplaceEventArgs : EventArgs
        {
            public Item TargetItem { get; private set; }
            public TOverview OrginalItem { get; private set; }
            public ItemReplaceEventArgs(TOverview orig, Item by)
            {
                TargetItem = by;
                OrginalItem = orig;
            }
        }
        /// <summary>
        /// Load, merge and update work is handed to this queue through Enqueue or WaitFor.
        /// </summary>
        private RequestQueue _requestqueue;
        private IDataProvider<TOverview, TData> _provider;
        private string _title;
        private bool _databaseLoaded;
        private bool _programLoaded;
        private bool _projectLoaded;
        private bool _updatesComplete;
        /// <summary>
        /// Held while a conflict is added to UnresolvedConflicts.
        /// </summary>
        private readonly object _conflictlock = new object();
        /// <summary>
        /// Held by LoadDatabaseItems and ResolveConflict, so a resolution cannot run during a
        /// database reload.
        /// </summary>
        private object loadedLock = new object();
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }
        /// <summary>
        /// The list every load, merge, update and save step reads and changes.
        /// </summary>
        public ObservableCollection<Item> Items { get; private set; }
        /// <summary>
        /// IDs of items whose database copy changed but was not taken in. While this is non-empty,
        /// database saves and deletes are refused.
        /// </summary>
        public ObservableCollection<Guid> ExternalDatabaseUpdates { get; private set; }
        /// <summary>
        /// With Complete, the data of each new database item is loaded at once; otherwise only the
        /// overviews are listed and the data is fetched when needed.
        /// </summary>
        public DataContainerItemOptions ItemMode { get; private set; }
        public ObservableCollection<ContainerConflict> UnresolvedConflicts { get; private set; }
        public bool DatabaseLoaded
        {
            get { return _databaseLoaded; }
            private set 
            {
                _databaseLoaded = value;
                OnPropertyChanged("DatabaseLoaded");
            }
        }
        public bool ProgramLoaded
        {
            get { return _programLoaded; }
            private set 
            { 
                _programLoaded = value;
                OnPropertyChanged("ProgramLoaded");
            }
        }
        public bool ProjectLoaded
        {
            get { return _projectLoaded; }
            private set { _projectLoaded = value; OnPropertyChanged("ProjectLoaded"); }
        }
        public bool UpdatesComplete
        {
            get { return _updatesComplete; }
            private set { _updatesComplete = value; OnPropertyChanged("UpdatesComplete"); }
        }
        /// <summary>
        /// Nothing is loaded here; Load queues the reading of all three sources.
        /// </summary>
        public LibraryDataContainer(IDataProvider<TOverview, TData> provider, DataContainerItemOptions itemmode = DataContainerItemOptions.Complete)
        {
            _requestqueue = new RequestQueue();
            _provider = provider;
            Items = new ObservableCollection<Item>();
            ItemMode = itemmode;
            UnresolvedConflicts = new ObservableCollection<ContainerConflict>();
            ExternalDatabaseUpdates = new ObservableCollection<Guid>();
        }
        void AddConflict(ConflictType descr, TOverview itm, TData data, List<ContainerConflict.Candidate> candidates)
        {
            lock (_conflictlock)
                UnresolvedConflicts.Add(new ContainerConflict(descr, itm, data, candidates));
        }
        /// <summary>
        /// Flag subset test: with reflocation Program|Database, testing Database gives true and
        /// testing Program|Project gives false.
        /// </summary>
        bool ContainsLocation(ItemLocation reflocation, ItemLocation testlocation)
        {
            return (reflocation & testlocation) == testlocation;
        }
        /// <summary>
        /// Rebuilds the database side of the list. A second call does nothing until Clear resets
        /// DatabaseLoaded.
        /// </summary>
        void LoadDatabaseItems()
        {
            lock (loadedLock)
            {
                if (DatabaseLoaded)
                    return;
                ExternalDatabaseUpdates.Clear();
                // First pass: items also in the program or project are kept without the Database
                // flag, and items only in the database are removed. The index advances only for
                // kept items because RemoveAt shifts the rest down.
                bool more = Items.Count > 0;
                int j = 0;
                while (more)
                {
                    if (ContainsLocation(Items[j].Overview.Location, ItemLocation.Program) ||
                        ContainsLocation(Items[j].Overview.Location, ItemLocation.Project))
                    {
                        // Reading Model here builds a model if the item had none. An item with
                        // nothing pending is recommitted so the location change does not show as
                        // an edit, while pending edits are left as they are.
                        bool wascommited = Items[j].Model.CanCommit;
                        Items[j].Overview.Location &= ~ItemLocation.Database;
                        if (!wascommited)
                            Items[j].Model.Commit();
                        j++;
                    }
                    else
                        Items.RemoveAt(j);
                    more = j < Items.Count;
                }
                // Only items kept by the first pass are matched; items added in this loop sit past
                // this bound.
                int UnCleanIndex = Items.Count;
                List<TOverview> external = _provider.GetDatabaseItems();
                List<Guid> AddedAsUpdates = new List<Guid>();
                foreach (TOverview overview in external)
                {
                    bool foundhcdata = false;
                    int matchindex = -1;
                    // A listed item with the same ID counts as found only when its version matches
                    // and its cached data equals the database data; the loop stops at the first
                    // such match.
                    for (int k = 0; k < UnCleanIndex && !foundhcdata; k++)
                        if (Items[k].Overview.ID == overview.ID)
                        {
                            matchindex = k;
                            if (Items[k].Overview.Version == overview.Version)
                            {
                                TData hcdata = _provider.GetDatabaseItemData(overview.ID, overview.Version);
                                foundhcdata = Items[k].GetBackgroundData(Items[k].Overview.Version).Equals(hcdata);
                            }
                        }
                    // Same ID, version and data: the item gains the Database flag back,
                    // recommitted when it had nothing pending.
                    if (foundhcdata)
                    {
                        bool wascommited = Items[matchindex].Model.CanCommit;
                        Items[matchindex].Overview.Location |= ItemLocation.Database;
                        if (!wascommited)
                            Items[matchindex].Model.Commit();
                        continue;
                    }
                    else if (matchindex != -1)
                        AddedAsUpdates.Add(overview.ID);
                    else
                    {
                        // An ID not in the list is added, with its data loaded only in Complete
                        // mode.
                        TData itmdata = ItemMode == DataContainerItemOptions.Complete ? _provider.GetDatabaseItemData(overview.ID, overview.Version) : null;
                        AddToItemList(overview, itmdata);
                    }
                }
                // Conflicts are replayed against the new list, so each proposed item may now
                // merge, raise a conflict again or be added.
                List<ContainerConflict> oldconflicts = new List<ContainerConflict>();
                foreach (ContainerConflict conflict in UnresolvedConflicts)
                    oldconflicts.Add(conflict);
                UnresolvedConflicts.Clear();
                foreach (ContainerConflict conflict in oldconflicts)
                    TryAddOrMergeItem(conflict.ProposedItem, conflict.ProposedItemData);
                // External updates are published only after DatabaseLoaded is set and all
                // conflicts are replayed.
                DatabaseLoaded = true;
                foreach (Guid guid in AddedAsUpdates)
                    ExternalDatabaseUpdates.Add(guid);
            }
        }
        /// <summary>
        /// Each program data becomes an Existing item with the Program location and is merged into
        /// the list; Load queues the database first, so these merge against database items.
        /// </summary>
        void LoadProgramItems()
        {
            List<TData> items = _provider.GetProgramItemDatas();
            foreach (TData data in items)
                TryAddOrMergeItem(_provider.CreateItem(data, ItemLocation.Program, ItemState.Existing), data);
            ProgramLoaded = true;
        }
        /// <summary>
        /// Same as LoadProgramItems, for project data with the Project location.
        /// </summary>
        void LoadProjectItems()
        {
            List<TData> items = _provider.GetProjectItemDatas();
            foreach (TData data in items)
                TryAddOrMergeItem(_provider.CreateItem(data, ItemLocation.Project, ItemState.Existing), data);
            ProjectLoaded = true;
        }
        /// <summary>
        /// Appends to the caller's list the candidates of one list item whose critical content
        /// matches the new data: one per matching history entry, or one for the first cached
        /// version when there is no history. SharesContent also needs the full content to match.
        /// </summary>
        void InspectContent(Item listitem, TOverview newitm, TData newitmdata, ref List<ContainerConflict.Candidate> candidates)
        {
            if (newitmdata == null) return;
            if (listitem.Overview.History != null && listitem.Overview.History.Count > 0)
            {
                foreach (VersionInformation vi in listitem.Overview.History)
                    if (vi.CriticalContentHashCode == newitmdata.GetCriticalContentHashCode())
                        candidates.Add(new ContainerConflict.Candidate(listitem, vi.ContentHashCode == newitmdata.GetContentHashCode(), vi.Version));
            }
            else
            {
                if (listitem.BackgroundData.Count == 0) listitem.GetBackgroundData(listitem.Overview.Version);
                DataVersion dv = listitem.BackgroundData[0];
                if (dv.Data.GetCriticalContentHashCode() == newitmdata.GetCriticalContentHashCode())
                    candidates.Add(new ContainerConflict.Candidate(listitem, dv.Data.HasEqualContent(newitmdata), dv.Version));
            }
        }
        /// <summary>
        /// A new item counts as edited from the start; with null data the cache stays empty and is
        /// filled on demand.
        /// </summary>
        void AddToItemList(TOverview itm, TData itmdata)
        {
            Item listitem = new Item(itm, _provider);
            if (itmdata != null)
                listitem.BackgroundData.Add(new DataVersion(itm.Version, itmdata));
            listitem.Overview.Edited = listitem.Overview.State == ItemState.New;
            Items.Add(listitem);
        }
        /// <summary>
        /// Adds an item straight from the database by ID; an ID the provider does not return is
        /// ignored.
        /// </summary>
        void AddToItemList(Guid ID)
        {
            TOverview newitm = _provider.GetDatabaseItem(ID);
            if (newitm != null)
            {
                Item listitem = new Item(newitm, _provider);
                TData newitmdata = _provider.GetDatabaseItemData(newitm.ID, newitm.Version);
                listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                listitem.Overview.Edited = listitem.Overview.State == ItemState.New;
                Items.Add(listitem);
            }
        }
        /// <summary>
        /// Order: an ID match merges, which stops the scan even when the merge only raised a
        /// conflict; otherwise a content look-alike raises a duplicate conflict; only when neither
        /// applies is the item added.
        /// </summary>
        void TryAddOrMergeItem(TOverview itm, TData itmdata)
        {
            bool merged = false;
            int i = 0;
            while (!merged && i < Items.Count)
                merged = TryMergeItem(Items[i++], itm, itmdata);
            if (!merged)
                merged = TryFindPossibleDuplicates(itm, itmdata);
            if (!merged)
                AddToItemList(itm, itmdata);
        }
        /// <summary>
        /// Both sides have history, and the common prefix of the two histories decides the outcome.
        /// If the shorter history is a full prefix of the longer, the newer side wins or the data
        /// is just recorded; otherwise a DifferentHistory conflict names the list item at its last
        /// version.
        /// </summary>
        void TryMergeItemBothWithHistory(Item listitem, TOverview newitm, TData newitmdata)
        {
            var lhistory = listitem.Overview.History;
            var nhistory = newitm.History;
            int common = 0;
            int i = 0;
            int j = System.Math.Min(lhistory.Count, nhistory.Count);
            // The loop stops at the first differing entry by jumping i to j; e.g. list a,b,c
            // against incoming a,b,x,y gives common 2.
            while (i < j)
            {
                if (lhistory[i].Equals(nhistory[i++]))
                    common++;
                else
                    i = j;
            }
            // Incoming history is longer. If the list history is a prefix, the list item moves
            // forward to the incoming version: overview, cache and model are updated, committed
            // and saved locally. With the example above, common 2 is less than 3, so it is a
            // conflict.
            if (lhistory.Count < nhistory.Count)
            {
                if (common == lhistory.Count)
                {
                    listitem.Overview.Update(newitm);
                    listitem.Overview.Location |= newitm.Location;
                    if (listitem.GetBackgroundData(newitm.Version) == null)
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                    listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
                    listitem.Model.Commit();
                    ExecuteLocalSave(listitem);
                    listitem.Model.IsEnabled = true;
                }
                else
                {
                    List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
                    candidates.Add(new ContainerConflict.Candidate(listitem, false, lhistory[lhistory.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, candidates);
                }
            }
            else if (lhistory.Count == nhistory.Count)
            {
                // Identical histories describe the same version, so only the location is joined in
                // and the data cached.
                if (common == lhistory.Count)
                {
                    listitem.Overview.Location |= newitm.Location;
                    AddBackgroundVersion(listitem, newitm.Version, newitmdata);
                }
                else
                {
                    List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
                    candidates.Add(new ContainerConflict.Candidate(listitem, false, lhistory[lhistory.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, candidates);
                }
            }
            else // newitem has less history than olditem
            {
                // Incoming history is shorter and a prefix of the list history, so the incoming
                // item is an older state; the list item keeps its newer data and records the
                // location and the older data.
                if (common == nhistory.Count)
                {
                    listitem.Overview.Location |= newitm.Location;
                    AddBackgroundVersion(listitem, newitm.Version, newitmdata);
                }
                else
                {
                    List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
                    candidates.Add(new ContainerConflict.Candidate(listitem, false, lhistory[lhistory.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, candidates);
                }
            }
        }
        /// <summary>
        /// Puts the data of a version among the item's background data, in version order, unless that version is there.
        /// </summary>
        static void AddBackgroundVersion(Item listitem, int version, TData data)
        {
            int q = 0;
            bool found = false;
            while (!found && q < listitem.BackgroundData.Count)
            {
                var stored = listitem.BackgroundData[q++];
                if (stored.Version == version)
                    found = true;
                else if (stored.Version > version)
                {
                    listitem.BackgroundData.Insert(q - 1, new DataVersion(version, data));
                    found = true;
                }
            }
            // A version not found in the cache goes to GetBackgroundData, which may fetch it from
            // the provider and append it itself; the given data is appended only when that returns
            // null. E.g. cache 1,3 with version 2 inserts at index 1; cache 1,2 with version 4
            // reaches this line.
            if (!found && listitem.GetBackgroundData(version) == null)
                listitem.BackgroundData.Add(new DataVersion(version, data));
        }
        /// <summary>
        /// Same rules as DataContainer's merge for a list item with history and an incoming item
        /// without it.
        /// </summary>
        void TryMergeItemListItemWithHistory(Item listitem, TOverview newitm, TData newitmdata)
        {
            if (LibraryMergeRules.RecordsVersion(listitem.Overview, newitm, newitmdata))
            {
                listitem.Overview.Location |= newitm.Location;
                // Both model states take the joined location, so the location change alone does
                // not show up in CanCommit's comparison.
                if (listitem.HasModel)
                {
                    listitem.Model.CurrentState.Location = listitem.Overview.Location;
                    listitem.Model.SavedState.Location |= newitm.Location;
                }
                AddBackgroundVersion(listitem, newitm.Version, newitmdata);
            }
            else
            {
                // A null answer leaves the list item untouched and raises no conflict.
                bool? takes = LibraryMergeRules.TakesContent(listitem.Overview, listitem.GetBackgroundData, newitm.Version, newitmdata);
                if (takes == true)
                    listitem.Overview.Location |= newitm.Location;
                else if (takes == false)
                    AddConflict(ConflictType.ContentClash, newitm, newitmdata,
                        new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, newitm.Version) });
            }
        }
        /// <summary>
        /// The list item has no history and the incoming item has, e.g. a local item meeting its
        /// stored copy. The list item must already have a model; otherwise this throws.
        /// </summary>
        void TryMergeItemNewItemWithHistory(Item listitem, TOverview newitm, TData newitmdata)
        {
            TData listitem_id = listitem.BackgroundData[0].Data;
            if (!listitem.HasModel) throw new ArgumentException("Model is not in an edit state");
            EditModel.DataProvider listitem_sl = listitem.Model.CurrentState.Data;
            // Content is compared with the live edit state, not the cached data.
            if (!listitem_sl.Item.HasEqualContent(newitmdata))
            {
                AddConflict(ConflictType.ContentClash, newitm, newitmdata,
                    new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, newitm.Version) });
            }
            else
            {
                // Equal content: the list item takes the incoming overview, keeps its own
                // locations, stores the incoming data as version 1 in the first cache entry,
                // replaces and commits the model and saves locally.
                listitem.Overview.Update(newitm);
                listitem.Overview.Location |= listitem_sl.Location;
                listitem.BackgroundData[0] = new DataVersion(1, newitmdata);
                listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
                listitem.Model.Commit();
                ExecuteLocalSave(listitem);
                listitem.Model.IsEnabled = true;
            }
        }
        /// <summary>
        /// Neither side has history: equal content with the first cached version means the list
        /// item takes the incoming overview and location; any difference is a content clash.
        /// </summary>
        void TryMergeItemWithoutHistory(Item listitem, TOverview newitm, TData newitmdata)
        {
            if (listitem.BackgroundData.Count == 0) listitem.GetBackgroundData(listitem.Overview.Version);
            if (listitem.BackgroundData[0].Data.HasEqualContent(newitmdata))
            {
                listitem.Overview.Update(newitm);
                listitem.Overview.Location |= newitm.Location;
                return;
            }
            AddConflict(ConflictType.ContentClash, newitm, newitmdata, new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, newitm.Version) });
        }
        /// <summary>
        /// Chooses the merge rule by which side has a non-empty history. It returns true for any ID
        /// match, even when the chosen rule only added a conflict.
        /// </summary>
        bool TryMergeItem(Item listitem, TOverview newitm, TData newitmdata)
        {
            bool merged = false;
            if (listitem.Overview.ID == newitm.ID)
            {
                bool hasHistory = listitem.Overview.History != null && listitem.Overview.History.Count > 0;
                bool hasNewHistory = newitm.History != null && newitm.History.Count > 0;
                if (hasHistory && hasNewHistory)
                    TryMergeItemBothWithHistory(listitem, newitm, newitmdata);
                else if (hasHistory && !hasNewHistory)
                    TryMergeItemListItemWithHistory(listitem, newitm, newitmdata);
                else if (!hasHistory && hasNewHistory)
                    TryMergeItemNewItemWithHistory(listitem, newitm, newitmdata);
                else
                    TryMergeItemWithoutHistory(listitem, newitm, newitmdata);
                merged = true;
            }
            return merged;
        }
        /// <summary>
        /// Collects candidates from every list item, then walks them from the end and drops each
        /// one that some earlier candidate beats. E.g. [A(no,3), B(yes,1), C(no,4)] loses C to B,
        /// and B stays because A does not beat it, leaving [A, B].
        /// </summary>
        bool TryFindPossibleDuplicates(TOverview newitm, TData newitmdata)
        {
            List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
            foreach (Item li in Items)
                InspectContent(li, newitm, newitmdata, ref candidates);
            for (int i = candidates.Count - 1; i >= 0; i--)
            {
                var candidate = candidates[i];
                bool remove = false;
                for (int j = i - 1; !remove && j >= 0; j--)
                {
                    remove = candidates[j].IsBetterThan(candidate);
                    if (remove)
                        candidates.RemoveAt(i);
                }
            }
            // Any remaining candidate turns the item into a PossibleDuplicate conflict and keeps
            // it out of the list.
            if (candidates.Count > 0)
            {
                AddConflict(ConflictType.PossibleDuplicate, newitm, newitmdata, candidates);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Saves one item to the database and waits for proof of the save. While external updates
        /// are pending it only reports an error through ErrorReceived.
        /// </summary>
        void SaveOnDatabase(Item itm)
        {
            if (ExternalDatabaseUpdates.Count == 0)
            {
                try
                {
                    bool changed = true;
                    TData dbver = _provider.GetDatabaseItemData(itm.Overview.ID);
                    // An unchanged item is skipped: its static hash matches the database copy and
                    // Equals holds.
                    if (dbver != null && itm.Model.CurrentState.Item.Data.GetStaticHashCode() == dbver.GetStaticHashCode())
                        changed = !itm.Model.CurrentState.Item.Data.Equals(dbver);
                    if (changed)
                    {
                        // The baseline save time is the database copy's LastSaved, or the
                        // overview's when the database has no copy.
                        DateTime lastsaved = itm.Overview.LastSaved;
                        if (dbver != null)
                            lastsaved = dbver.LastSaved;
                        _provider.SaveItemDataInDatabase(itm.Model.CurrentState.Data.Item);
                        itm.Overview.State = ItemState.Existing;
                        DateTime now = DateTime.Now;
                        bool stillWaiting = true;
                        TData tdb = null;
                        // Reads the item back until its LastSaved differs from the baseline or 15
                        // seconds pass; a read that throws keeps polling inside the same window.
                        while (stillWaiting)
                        {
                            try
                            {
                                DatabaseResult result;
                                tdb = _provider.GetDatabaseItemData(itm.Overview.ID, out result);
                                if (DateTime.Now.Subtract(now).TotalSeconds > 15)
                                    stillWaiting = false;
                                else if (tdb != null)
                                    stillWaiting = tdb.LastSaved == lastsaved;
                            }
                            catch (Exception)
                            {
                                stillWaiting = DateTime.Now.Subtract(now).TotalSeconds <= 15;
                            }
                        }
                        // No new save time means a timeout error on the model; otherwise the
                        // database version is forced into the list.
                        if (tdb == null || tdb.LastSaved == lastsaved)
                            itm.Model.Errors.Add(new Error() { Description = "Server response timeout", Group = ErrorGroup.Save });
                        else
                            UpdateDatabaseItem(itm.Overview.ID, true);
                    }
                }
                catch (Exception ex)
                {
                    itm.Model.Errors.Add(new Error() { Description = ex.Message, Group = ErrorGroup.Save });
                }
            }
            else
                _ErrorReceived(this, new Services.ErrorEventArgs(Services.ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving.", null));
        }
        /// <summary>
        /// Batch form of the save: unchanged items are left out and the rest go to the provider in
        /// one call. It polls until each saved item shows a LastSaved later than its baseline.
        /// </summary>
        void SaveOnDatabase(List<Item> itm)
        {
            if (ExternalDatabaseUpdates.Count == 0)
            {
                List<Item> savelist = new List<Item>();
                List<TData> saveitmlist = new List<TData>();
                List<DateTime> lastsavedtimes = new List<DateTime>();
                foreach (Item listitem in itm)
                {
                    bool changed = true;
                    TData dbver = _provider.GetDatabaseItemData(listitem.Overview.ID);
                    if (dbver != null && listitem.Model.CurrentState.Item.Data.GetStaticHashCode() == dbver.GetStaticHashCode())
                        changed = !listitem.Model.CurrentState.Item.Data.Equals(dbver);
                    if (changed)
                    {
                        savelist.Add(listitem);
                        saveitmlist.Add(listitem.Model.CurrentState.Data.Item);
                        DateTime lastsaved = listitem.Overview.LastSaved;
                        if (dbver != null)
                            lastsaved = dbver.LastSaved;
                        lastsavedtimes.Add(lastsaved);
                    }
                }
                if (savelist.Count > 0)
                {
                    _provider.SaveItemDataInDatabase(saveitmlist);
                    foreach (Item listitem in savelist)
                        listitem.Overview.State = ItemState.Existing;
                    DateTime now = DateTime.Now;
                    bool stillWaiting = true;
                    // Detection is sticky per item, so a later failed read cannot undo an earlier
                    // success.
                    bool[] saveDetected = new bool[savelist.Count];
                    while (stillWaiting)
                    {
                        try
                        {
                            for (int i = 0; i < savelist.Count; i++)
                            {
                                DatabaseResult result;
                                TData tdb = _provider.GetDatabaseItemData(savelist[i].Overview.ID, out result);
                                saveDetected[i] = saveDetected[i] ? true : tdb == null ? false : tdb.LastSaved > lastsavedtimes[i];
                            }
                            // The wait allows 15 seconds per saved item, capped at 60; e.g. 3
                            // items get 45 seconds and 5 items get 60.
                            if (DateTime.Now.Subtract(now).TotalSeconds > System.Math.Min(15 * savelist.Count, 60))
                                stillWaiting = false;
                            else
                            { // no timeout yet
                                stillWaiting = false;
                                // Leaves stillWaiting true exactly when some item is not yet
                                // detected, stopping at the first such item.
                                for (int i = 0; !stillWaiting && i < saveDetected.Length; stillWaiting = !saveDetected[i], i++) ;
                            }
                        }
                        catch (Exception)
                        {
                            stillWaiting = DateTime.Now.Subtract(now).TotalSeconds <= System.Math.Min(15 * savelist.Count, 60);
                        }
                    }
                    // Each item ends either forced up to date from the database or with a timeout
                    // error.
                    for (int i = 0; i < savelist.Count; i++)
                    {
                        if (saveDetected[i])
                            UpdateDatabaseItem(savelist[i].Overview.ID, true);
                        else
                            savelist[i].Model.Errors.Add(new Error() { Description = "Server response timeout", Group = ErrorGroup.Save });
                    }
                }
            }
            else
                _ErrorReceived(this, new Services.ErrorEventArgs(Services.ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving.", null));
        }
        /// <summary>
        /// Deletes the item's current data in the database; a failure becomes a save error on the
        /// model, and editing is re-enabled either way.
        /// </summary>
        void DeleteOnDatabase(Item itm)
        {
            if (ExternalDatabaseUpdates.Count == 0)
            {
                try
                {
                    _provider.DeleteItemDataInDatabase(itm.Model.CurrentState.Data.Item);
                }
                catch (Exception ex)
                {
                    itm.Model.Errors.Add(new Error() { Description = ex.Message, Group = ErrorGroup.Save });
                }
                finally
                {
                    itm.Model.IsEnabled = true;
                }
            }
            else
                _ErrorReceived(this, new Services.ErrorEventArgs(Services.ErrorType.Database, "The local database is not synced with the central database. Refresh your database first.", null));
        }
        /// <summary>
        /// Writes to the program and/or project according to the location flags, marking the item
        /// Existing for each; an item only in the database or unused is not written. The data comes
        /// from the model when one exists, else from the last cache entry.
        /// </summary>
        void ExecuteLocalSave(Item itm)
        {
            try
            {
                var dt = itm.HasModel ?
                    itm.Model.CurrentState.Data.Item :
                    itm.BackgroundData[itm.BackgroundData.Count - 1].Data;
                if (ContainsLocation(itm.Overview.Location, ItemLocation.Program))
                {
                    itm.Overview.State = ItemState.Existing;
                    _provider.SaveItemDataInProgram(dt);
                }
                if (ContainsLocation(itm.Overview.Location, ItemLocation.Project))
                {
                    itm.Overview.State = ItemState.Existing;
                    _provider.SaveItemDataInProject(dt);
                }
            }
            catch (Exception ex)
            {
                itm.Model.Errors.Add(new Error() { Description = ex.Message, Group = ErrorGroup.Save });
            }
        }
        /// <summary>
        /// The order matters: database items are listed first, so program and project items merge
        /// against them.
        /// </summary>
        public void Load()
        {
            _requestqueue.Enqueue(LoadDatabaseItems);
            _requestqueue.Enqueue(LoadProgramItems);
            _requestqueue.Enqueue(LoadProjectItems);
        }
        public void AddItem()
        {
            AddItem(_provider.CreateNewData(), false);
        }
        /// <summary>
        /// Only the exact type TData is accepted; a subclass instance is rejected.
        /// </summary>
        public void AddItem(object data, ItemLocation loc = ItemLocation.Unused)
        {
            if (data.GetType() == typeof(TData))
                AddItem((TData)data, false, loc);
            else
                throw new ArgumentException("Not correct type");
        }
        /// <summary>
        /// With wait the request goes through WaitFor, otherwise through Enqueue; either way the
        /// item is merged as New.
        /// </summary>
        public void AddItem(TData data, bool wait = false, ItemLocation loc = ItemLocation.Unused)
        {
            if (wait)
                _requestqueue.WaitFor(() => TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data));
            else
                _requestqueue.Enqueue(() => TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data));
        }
        /// <summary>
        /// Takes the database copy of an item into the list. The copy is used when forced or when
        /// its content equals the current edit; otherwise the ID is kept as an external update so
        /// local edits are not overwritten.
        /// </summary>
        void PerformDatabaseItemUpdate(int index, Guid id, bool force)
        {
            bool wasexternal = false;
            int i;
            // Sets wasexternal when the ID is already listed as an external update.
            for (i = 0; i < ExternalDatabaseUpdates.Count && !wasexternal; wasexternal = ExternalDatabaseUpdates[i] == id, i++) ;
            TData dbdata = _provider.GetDatabaseItemData(id);
            if (force || dbdata.HasEqualContent(Items[index].Model.CurrentState.Item.Data))
            {
                if (wasexternal)
                    ExternalDatabaseUpdates.Remove(id);
                // The dynamic access needs the data at runtime to have Definition.Status.
                if (((dynamic)dbdata).Definition.Status == GalreTia.UBSM.General.DatabaseStatus.Removed)
                {
                    // A removed item is dropped when unused. When it exists only in the database
                    // it is dropped if it was a known external update, otherwise marked as one.
                    // When it also lives in the program or project it just loses the Database
                    // flag, recommitted if nothing was pending.
                    if (Items[index].Overview.Location == ItemLocation.Unused)
                        Items.RemoveAt(index);
                    else if (Items[index].Overview.Location == ItemLocation.Database)
                    {
                        if (wasexternal)
                            Items.RemoveAt(index);
                        else
                            ExternalDatabaseUpdates.Add(Items[index].Overview.ID);
                    }
                    else
                    {
                        bool modelcommited = Items[index].Model.CanCommit;
                        Items[index].Overview.Location &= ~ItemLocation.Database;
                        if (!modelcommited)
                            Items[index].Model.Commit();
                    }
                }
                else
                {
                    IEnumerable<VersionInformation> history = _provider.GetDatabaseItemHistory(id);
                    // Kept items are rebuilt from the database data with their full history;
                    // non-database locations stay and Database is added. E.g. Program becomes
                    // Program|Database. Replacing the Item discards its model and undo history.
                    ItemLocation loc = Items[index].Overview.Location & ~ItemLocation.Database;
                    TOverview overview = _provider.CreateItem(dbdata, loc | ItemLocation.Database, ItemState.Existing);
                    foreach (VersionInformation info in history)
                        overview.History.Add(info);
                    Item item = new Item(overview, _provider);
                    item.BackgroundData.Add(new DataVersion(overview.Version, dbdata));
                    Items[index] = item;
                }
            }
            else if (!wasexternal)
                ExternalDatabaseUpdates.Add(id);
        }
        int FindItemIndex(Guid id)
        {
            for (int k = 0; k < Items.Count; k++)
                if (Items[k].Overview.ID == id)
                    return k;
            return -1;
        }
        /// <summary>
        /// The index is looked up again inside the queued action because the list may change
        /// between queuing and running; an item gone by then is skipped. Forced updates use
        /// WaitFor, others Enqueue, and an unknown ID is added from the database.
        /// </summary>
        void UpdateDatabaseItem(Guid id, bool force = false)
        {
            int index = FindItemIndex(id);
            if (index != -1)
            {
                if (force)
                {
                    _requestqueue.WaitFor(() =>
                        {
                            int cur = FindItemIndex(id);
                            if (cur != -1) PerformDatabaseItemUpdate(cur, id, force);
                        });
                    return;
                }
                else
                {
                    _requestqueue.Enqueue(() =>
                        {
                            int cur = FindItemIndex(id);
                            if (cur != -1) PerformDatabaseItemUpdate(cur, id, force);
                        });
                    return;
                }
            }
            _requestqueue.WaitFor(() => AddToItemList(id));
        }
        /// <summary>
        /// Anything other than a Guid is ignored.
        /// </summary>
        public void UpdateItem(object data)
        {
            if (data is Guid)
                UpdateDatabaseItem((Guid)data, false);
        }
        /// <summary>
        /// Queues one action that updates each listed Guid, or adds it when unknown.
        /// UpdatesComplete is cleared only when external updates were pending at the start, and the
        /// finally block restores it even if an update throws.
        /// </summary>
        public void UpdateItems(List<object> data)
        {
            _requestqueue.Enqueue(() =>
            {
                bool prog = false;
                if (ExternalDatabaseUpdates.Count > 0)
                {
                    UpdatesComplete = false;
                    prog = true;
                }
                try
                {
                    foreach (object id in data)
                        if (id is Guid)
                        {
                            int i = 0;
                            int index = -1;
                            for (; i < Items.Count && index == -1; i++)
                                if (Items[i].Overview.ID == (Guid)id)
                                    index = i;
                            if (index != -1)
                                PerformDatabaseItemUpdate(index, (Guid)id, false);
                            else
                                AddToItemList((Guid)id);
                        }
                }
                finally
                {
                    if (prog) UpdatesComplete = true;
                }
                return;
            });
        }
        /// <summary>
        /// Forces every pending external update in list order. Removing the first occurrence of
        /// each ID afterwards lets the loop advance even when the update left the ID on the list.
        /// </summary>
        public void AcceptExternalUpdates()
        {
            _requestqueue.WaitFor(() =>
                {
                    while (ExternalDatabaseUpdates.Count > 0)
                    {
                        Guid itmid = ExternalDatabaseUpdates[0];
                        UpdateDatabaseItem(itmid, true);
                        int k = 0;
                        for (bool found = false; k < ExternalDatabaseUpdates.Count && !found; k++)
                        {
                            if (ExternalDatabaseUpdates[k] == itmid)
                            {
                                found = true;
                                ExternalDatabaseUpdates.RemoveAt(k);
                            }
                        }
                    }
                });
        }
        /// <summary>
        /// Walks backwards so removals do not skip items. New items not solely in the project are
        /// dropped, as are modelled items never saved unless solely in the project. The rest get
        /// their saved data back when edited, or only their saved location.
        /// </summary>
        public void ResetAllItemsToLastSaved()
        {
            for (int i = Items.Count - 1; i > -1; i--)
            {
                Item itm = Items[i];
                if (itm.Overview.State == ItemState.New && itm.Overview.Location != ItemLocation.Project)
                    Items.RemoveAt(i);
                else if (itm.HasModel)
                {
                    if (itm.Model.SavedState == null || itm.Overview.State == ItemState.New)
                    {
                        if (itm.Overview.Location != ItemLocation.Project)
                        {
                            Items.RemoveAt(i);
                            continue;
                        }
                    }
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
        /// <summary>
        /// Queued; resetting DatabaseLoaded lets the next LoadDatabaseItems run in full.
        /// </summary>
        public void Clear()
        {
            _requestqueue.Enqueue(() =>
            {
                Items.Clear();
                DatabaseLoaded = false;
            });
        }
        /// <summary>
        /// Only writable items with something to commit take part; each is disabled and its old
        /// save errors cleared. Unused or deleted items leave the list first but are still saved or
        /// deleted. Database in the current location means a database save, Database only in the
        /// saved location means a database delete, and anything else is a local save.
        /// </summary>
        public void SaveItems(List<Item> value)
        {
            var saveondb = new List<Item>();
            var deleteondb = new List<Item>();
            var cleanuplocaly = new List<Item>();
            var saveonlocal = new List<Item>();
            foreach (Item itm in value)
            {
                if (!itm.Overview.ReadOnly && itm.Model.CanCommit)
                {
                    itm.Model.IsEnabled = false;
                    itm.Model.ClearErrors(ErrorGroup.Save);
                    if (itm.Model.CurrentState.Location == ItemLocation.Unused || itm.Overview.State == ItemState.Deleted)
                        cleanuplocaly.Add(itm);
                    if (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database))
                        saveondb.Add(itm);
                    else if (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database))
                        deleteondb.Add(itm);
                    else
                        saveonlocal.Add(itm);
                }
            }
            foreach (Item itm in cleanuplocaly)
                Items.Remove(itm);
            // Captured before saving, because a refused database save leaves those items
            // uncommitted.
            bool refused = ExternalDatabaseUpdates.Count > 0;
            SaveOnDatabase(saveondb);
            foreach (var item in saveondb)
            {
                ExecuteLocalSave(item);
                item.Model.IsEnabled = true;
            }
            foreach (var item in deleteondb)
            {
                DeleteOnDatabase(item);
                ExecuteLocalSave(item);
                item.Model.IsEnabled = true;
            }
            foreach (var item in saveonlocal)
            {
                ExecuteLocalSave(item);
                item.Model.IsEnabled = true;
            }
            // Commits every item that is still used, has no save error and was not a refused
            // database save or delete.
            foreach (Item itm in value)
            {
                if (itm.Model.CurrentState.Location != ItemLocation.Unused && !HasSaveError(itm) && !(refused && (saveondb.Contains(itm) || deleteondb.Contains(itm))))
                    itm.Model.Commit();
            }
        }
        /// <summary>
        /// True when any error in the Save group is on the model.
        /// </summary>
        static bool HasSaveError(Item itm)
        {
            foreach (var err in itm.Model.Errors)
                if (err.Group == ErrorGroup.Save)
                    return true;
            return false;
        }
        /// <summary>
        /// Single-item form of SaveItems. The refusal is decided up front and applies only to items
        /// whose current or saved location includes Database.
        /// </summary>
        public void SaveItem(Item itm)
        {
            bool refused = ExternalDatabaseUpdates.Count > 0 && (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database) || (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database)));
            if (!itm.Overview.ReadOnly && itm.Model.CanCommit)
            {
                itm.Model.IsEnabled = false;
                itm.Model.ClearErrors(ErrorGroup.Save);
                if (itm.Model.CurrentState.Location == ItemLocation.Unused || itm.Overview.State == ItemState.Deleted)
                    Items.Remove(itm);
                if (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database))
                    SaveOnDatabase(itm);
                else if (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database))
                    DeleteOnDatabase(itm);
                ExecuteLocalSave(itm);
                itm.Model.IsEnabled = true;
            }
            // The commit runs even for items skipped above; Commit itself does nothing when there
            // is nothing to commit.
            if (itm.Model.CurrentState.Location != ItemLocation.Unused && !refused && !HasSaveError(itm))
                itm.Model.Commit();
        }
        /// <summary>
        /// Marking the item Deleted makes CanCommit true, so SaveItem removes it from the list;
        /// whether the database sees a save or a delete depends on CurrentState.Location.
        /// </summary>
        public void DeleteItem(Item itm)
        {
            itm.Overview.Location = ItemLocation.Unused;
            itm.Overview.State = ItemState.Deleted;
            SaveItem(itm);
        }
        public void DeleteItems(List<Item> itm)
        {
            foreach (Item im in itm)
            {
                im.Overview.Location = ItemLocation.Unused;
                im.Overview.State = ItemState.Deleted;
            }
            SaveItems(itm);
        }
        /// <summary>
        /// Adds a copy as a new item with a fresh GUID, version 0 and "(Copy)" appended to its
        /// default name. Properties.ID becomes one above the highest among all listed items' latest
        /// data; e.g. 3 and 7 give 8, and an empty list gives 1.
        /// </summary>
        public void DuplicateItem(TData itm)
        {
            itm = itm.Clone() as TData;
            ((dynamic)itm).Definition.ID = Guid.NewGuid();
            ((dynamic)itm).Definition.Version = 0;
            ((dynamic)itm).Definition.Name.Default += "(Copy)";
            Item listitem;
            TData data;
            int id = 1;
            for (int i = 0; i < Items.Count; i++)
            {
                listitem = Items[i];
                // This may fetch data from the provider for items whose latest version is not
                // cached.
                data = listitem.GetBackgroundData(listitem.Overview.Version);
                if (((dynamic)data).Properties.ID >= id)
                    id = ((dynamic)data).Properties.ID + 1;
            }
            ((dynamic)itm).Properties.ID = id;
            ((dynamic)itm).Properties.MaterialID = itm.ID;
            AddItem(itm);
        }
        /// <summary>
        /// Adds the error to every listed item with that ID, building a model if needed; an unknown
        /// ID is ignored.
        /// </summary>
        public void AddError(Guid id, Error error)
        {
            bool found = false;
            int i = 0;
            while (!found && i < Items.Count)
            {
                Item itm = Items[i++];
                if (itm.Overview.ID == id)
                {
                    itm.Model.Errors.Add(error);
                }
            }
        }
        /// <summary>
        /// Resolution runs only once the database is loaded and throws while an update is in
        /// progress.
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
                            // loadedLock is released while waiting on the queue, because a queued
                            // LoadDatabaseItems takes the same lock; the finally block re-enters
                            // it so the enclosing lock's exit stays balanced.
                            System.Threading.Monitor.Exit(loadedLock);
                            try
                            {
                            _requestqueue.WaitFor(() =>
                                {
                                    // The proposed ID is kept unless a listed item uses it; then a
                                    // fresh GUID is taken.
                                    Guid newID = conflict.ProposedItemData.ID;
                                    foreach (var itm in Items)
                                        if (itm.Overview.ID == newID)
                                            newID = Guid.NewGuid();
                                    conflict.ProposedItemData.ID = newID;
                                    ((dynamic)conflict.ProposedItemData).Definition.ReadOnly = false;
                                    // Version 0 with a new save time and ReadOnly cleared makes
                                    // the proposal a new, editable item.
                                    conflict.ProposedItemData.Version = 0;
                                    conflict.ProposedItemData.LastSaved = DateTime.UtcNow;
                                    conflict.ProposedItem.SyncWithItem(conflict.ProposedItemData);
                                    TOverview overview = _provider.CreateItem(conflict.ProposedItemData,
                                        conflict.ProposedItem.Location, conflict.ProposedItem.State);
                                    Item listitem = new Item(overview, _provider);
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
                            break;
                        // Using the existing item is accepting it as the candidate, as the library operations ask.
                        case ConflictSolution.UseExisting:
                        case ConflictSolution.ChangeToExisting:
                            if (conflict.Candidates.Count > 0)
                            {
                                // The selected candidate takes over the proposed item's locations,
                                // and ItemReplaced tells listeners that this list item now stands
                                // for the proposed overview.
                                ContainerConflict.Candidate candidate = conflict.Candidates[conflict.SelectedCandidateIndex];
                                candidate.ListItem.Overview.Location |= conflict.ProposedItem.Location;
                                OnItemReplaced(conflict.ProposedItem, candidate.ListItem);
                                UnresolvedConflicts.Remove(conflict);
                            }
                            else
                                throw new Exception("missing a candidate to change");
                            break;
                        case ConflictSolution.UpdateExisting:
                            if (conflict.Candidates.Count > 0)
                            {
                                // The proposed data becomes an edit of the candidate: it takes the
                                // candidate's ID, version and save time and replaces the
                                // candidate's current state with the proposed locations joined in.
                                ContainerConflict.Candidate candidate = conflict.Candidates[conflict.SelectedCandidateIndex];
                                TData newitem = (TData)conflict.ProposedItemData.Clone();
                                newitem.ID = candidate.ListItem.Overview.ID;
                                newitem.Version = candidate.ListItem.Overview.Version;
                                newitem.LastSaved = candidate.ListItem.Overview.LastSaved;
                                var store = (EditModel.DataProvider)candidate.ListItem.Model.CurrentState.Data.Clone();
                                store.Item = newitem;
                                store.Location |= conflict.ProposedItem.Location;
                                candidate.ListItem.Model.CurrentState.Data = store;
                                OnItemReplaced(conflict.ProposedItem, candidate.ListItem);
                                UnresolvedConflicts.Remove(conflict);
                            }
                            else
                                throw new Exception("missing a candidate to change");
                            break;
                        // Any other solution is unsupported and throws.
                        default:
                            throw new NotImplementedException("Can't resolve conflict yet for " + solution.ToString());
                    }
                }
                else
                    throw new AccessViolationException("Container update in progress");
            }
        }
        /// <summary>
        /// Raised when a resolved conflict maps a proposed overview onto an existing list item.
        /// </summary>
        public event EventHandler<ItemReplaceEventArgs> ItemReplaced;
        protected void OnItemReplaced(TOverview orig, Item by)
        {
            if (ItemReplaced != null)
                ItemReplaced(this, new ItemReplaceEventArgs(orig, by));
        }
        /// <summary>
        /// Raised when a database save or delete is refused because external updates are pending.
        /// </summary>
        public event EventHandler<Services.ErrorEventArgs> ErrorReceived;
        private void _ErrorReceived(object sender, Services.ErrorEventArgs e)
        {
            if (ErrorReceived != null)
                ErrorReceived(this, e);
        }
    }

    /// <summary>
    /// The merge rules of the library containers (this one and <see cref="DataContainer{TItem, TData, TViewModel}"/>)
    /// for an item without history and a list item with history.
    /// </summary>
    static class LibraryMergeRules
    {
        /// <summary>
        /// True when the list item's history records the item's version with the item's data as it is.
        /// </summary>
        internal static bool RecordsVersion<TData>(IItem listitem, IItem item, TData data)
            where TData : GalreTia.UBSM.IEquatableContent<TData>, GalreTia.UBSM.IHasheable
        {
            // Built from the item's version, save time and three hashes; a history entry matches
            // when VersionInformation.Equals holds.
            VersionInformation vin = new VersionInformation(item.Version, item.LastSaved,
                data.GetStaticHashCode(), data.GetContentHashCode(), data.GetCriticalContentHashCode());
            foreach (VersionInformation vli in listitem.History)
                if (vli.Equals(vin))
                    return true;
            return false;
        }

        /// <summary>
        /// For an item whose version the history does not record as it is: true when the list item
        /// holds the item's content (at the item's version, or, for a version outside the history, at
        /// any version), false for a content clash, null when the data of the item's version (inside
        /// the history) is not at hand to compare.
        /// </summary>
        internal static bool? TakesContent<TData>(IItem listitem, Func<int, TData> backgroundData, int version, TData data)
            where TData : GalreTia.UBSM.IEquatableContent<TData>
        {
            // Versions 1 through History.Count are looked up by position, which relies on history
            // entry n-1 holding version n; e.g. version 2 reads History[1].
            if (version > 0 && version <= listitem.History.Count)
            {
                VersionInformation hinf = listitem.History[version - 1];
                // A matching hash is confirmed against the version's data when that data is at
                // hand; a hash mismatch is a clash.
                if (hinf.ContentHashCode == data.GetContentHashCode())
                {
                    TData indb = backgroundData(version);
                    if (indb != null)
                        return indb.HasEqualContent(data);
                    return null;
                }
                return false;
            }
            // A version whose data is not at hand counts when its content hash matches.
            foreach (VersionInformation pvi in listitem.History)
                if (pvi.ContentHashCode == data.GetContentHashCode())
                {
                    // Here any history entry with an equal content hash counts. Version 0, a
                    // version beyond the history, an empty history or no matching hash ends in
                    // false.
                    TData itmdb = backgroundData(pvi.Version);
                    if (itmdb == null || itmdb.HasEqualContent(data))
                        return true;
                }
            return false;
        }
    }
}
