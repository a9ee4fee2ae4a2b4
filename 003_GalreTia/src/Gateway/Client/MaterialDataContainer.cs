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
    using Math = System.Math;
    #region MaterialDataContainer

    /// <summary>
    /// A container that contains overviews of items, and provides methods for assessing properties and
    /// performing methods via the <see cref="IDataProvider{TOverview, TData}"/> and serial <see cref="RequestQueue"/>
    /// </summary>
    public class MaterialDataContainer : Notifier, IDataContainer
    {
        #region DataVersion
        /// <summary>
        /// A container type for version information
        /// </summary> 
        public class DataVersion
        {
            /// <summary>
            /// Get the version number
            /// </summary>
            public int Version { get; private set; }
            /// <summary>
            /// Get the versioned data
            /// </summary>
            public Data.MaterialItem Data { get; private set; }
            /// <summary>
            /// Construct with version and data
            /// </summary>
            /// <param name="version"></param>
            /// <param name="data"></param>
            public DataVersion(int version, Data.MaterialItem data)
            {
                // Data is stored as given; callers keep their own copy if they edit it.
                this.Version = version;
                this.Data = data;
            }
        }
        #endregion

        #region EditModel
        /// <summary>
        /// A model to edit material items with
        /// </summary>
        public class EditModel : Notifier
        {
            #region DataProvider
            /// <summary>
            /// A container type that holds the information for an item. A struct is not allowed in ObservableCollection,
            /// so a container class is required.
            /// </summary>
            public class DataProvider : ICloneable, IEquatable<DataProvider>
            {
                /// <summary>
                /// Get the material item data
                /// </summary>
                public Data.MaterialItem Item { get; set; }
                /// <summary>
                /// Get the <see cref="ItemLocation"/>
                /// </summary>
                public ItemLocation Location { get; set; }
                /// <summary>
                /// Clone the contents
                /// </summary>
                /// <returns></returns>
                public object Clone()
                {
                    DataProvider newstate = new DataProvider();
                    // Item is deep cloned so later edits to the current state do not change a
                    // saved or memento copy.
                    newstate.Item = (Data.MaterialItem)this.Item.Clone();
                    newstate.Location = Location;
                    return newstate;
                }
                /// <summary>
                /// Check if the container's contents are equal to the contents of another.
                /// </summary>
                /// <param name="other"></param>
                /// <returns></returns>
                public bool Equals(DataProvider other)
                {
                    // Location is compared by value; Item equality follows MaterialItem.Equals.
                    return Item.Equals(other.Item) && Location == other.Location;
                }
            }
            #endregion

            #region StateProvider
            /// <summary>
            /// A state provider that sends change events when objects are changed. Inherits from <see cref="NotifyObject{T}"/>.
            /// </summary>
            public class StateProvider : NotifyObject<DataProvider>
            {
                /// <summary>
                /// Get the <see cref="MaterialItem"/> this provider contains
                /// </summary>
                public MaterialItem Item { get; private set; }
                /// <summary>
                /// Get and set the <see cref="ItemLocation"/> this provider contains
                /// </summary>
                public ItemLocation Location
                {
                    get { return _data.Location; }
                    set 
                    { 
                        // Location writes go through the shared DataProvider, so the change
                        // notification reaches the undo engine.
                        _data.Location = value; 
                        OnPropertyChanged("Location"); 
                    }
                }
            }
            #endregion

            #region MementoManager
            /// <summary>
            /// The memento manager, used to create memento lists.
            /// </summary>
            internal class MementoManager : Gateway.Client.MementoManager<DataProvider>
            {
                /// <summary>
                /// corrects version information in the undo and redo stacks
                /// </summary>
                /// <param name="version"></param>
                /// <param name="lastsaved"></param>
                public void UpdateVersionInformation(int version, DateTime lastsaved)
                {
                    // Saves give the stored mementos the new version and save time, so undo does
                    // not bring back an old version number.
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
            #endregion
            #region UndoRedoEngine
            /// <summary>
            /// The Undo Redo Engine
            /// </summary>
            internal class UndoRedoEngine : Gateway.Client.UndoRedoEngine<DataProvider>
            {
                /// <summary>
                /// Construct and set the stateprovider and memento container.
                /// </summary>
                /// <param name="stateprovider"></param>
                public UndoRedoEngine(StateProvider stateprovider)
                {
                    _mm = new MementoManager();
                    // CanUndo and CanRedo from the memento manager are forwarded so bindings on
                    // the engine update.
                    _mm.PropertyChanged += (s, e) =>
                    {
                        switch (e.PropertyName)
                        {
                            case "CanUndo": OnPropertyChanged("CanUndo"); break;
                            case "CanRedo": OnPropertyChanged("CanRedo"); break;
                        }
                    };
                    _provider = stateprovider;
                }
                /// <summary>
                /// Corrects version information in the memento lists
                /// </summary>
                /// <param name="version"></param>
                /// <param name="lastsaved"></param>
                public void UpdateVersionInformation(int version, DateTime lastsaved)
                {
                    (_mm as MementoManager).UpdateVersionInformation(version, lastsaved);
                }
            }
            #endregion

            #region Fields

            #region PropertyFields
            private MaterialOverviewItem _overview;
            private UndoRedoEngine _undoredo;
            private DataProvider _ss;
            private StateProvider _oldversioncontainer;
            private int _selversion;
            #endregion

            #region TechnicalFields
            System.Func<int, Data.MaterialItem> _getversion;
            bool _undoredoactive;
            #endregion
            #endregion

            #region Properties

            /// <summary>
            /// Get the last saved state of the item
            /// </summary>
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

            /// <summary>
            /// Get the current state of the item.
            /// </summary>
            public StateProvider CurrentState { get; private set; }

            /// <summary>
            /// Get the state of the selected version
            /// </summary>
            public StateProvider SelectedVersionState
            {
                get
                {
                    // The latest version is the last entry of AvailableVersions; anything earlier
                    // is shown read-only from the database.
                    if (!HasVersions || _selversion == AvailableVersions[AvailableVersions.Count - 1])
                    {
                        // The getter sets IsEnabled, so reading this property changes the enabled
                        // state.
                        IsEnabled = true;
                        return CurrentState;
                    }
                    else
                    {
                        IsEnabled = false;
                        // Older versions are fetched through the callback and put in a separate
                        // container so the current state stays unchanged.
                        Data.MaterialItem item = _getversion(_selversion);
                        DataProvider dp = new DataProvider();
                        dp.Item = item;
                        dp.Location = ItemLocation.Database;
                        _oldversioncontainer.Data = dp;
                        return _oldversioncontainer;
                    }
                }
            }

            /// <summary>
            /// Get the information about which available versions there are.
            /// </summary>
            public ObservableCollection<int> AvailableVersions { get; private set; }

            /// <summary>
            /// Get whether there is more than one version.
            /// </summary>
            public bool HasVersions
            {
                // A single entry, such as version 0 for a new item, does not count as having
                // versions.
                get { return AvailableVersions.Count > 1; }
            }

            /// <summary>
            /// Get the selected version
            /// </summary>
            public int SelectedVersion
            {
                get
                {
                    return _selversion;
                }
                set
                {
                    // No check is made that the value is in AvailableVersions.
                    _selversion = value;
                    OnPropertyChanged("SelectedVersion");
                    OnPropertyChanged("IsEnabled");
                    OnPropertyChanged("SelectedVersionState");
                }
            }

            /// <summary>
            /// Get whether the possibility to save exists.
            /// </summary>
            public bool CanCommit
            {
                get
                {
                    // case 1: the item is new and has a location to be saved in
                    // case 2: the item is to be deleted and is saved in the db or program -> will be deleted from db or program 
                    if ((_overview.State == ItemState.New && CurrentState.Location != ItemLocation.Unused) ||
                        _overview.State == ItemState.Deleted)
                        return true;

                    // case 3: the item is edited and there is something to save
                    return (SavedState == null ||
                        CurrentState.Location != SavedState.Location ||
                        !CurrentState.Data.Equals(SavedState));
                }
            }

            /// <summary>
            /// Get if the undoredo engine has something to undo
            /// </summary>
            public bool CanUndo
            {
                get
                {
                    return _undoredo.CanUndo;
                }
            }

            /// <summary>
            /// Get if the undoredo engine has somethign to redo
            /// </summary>
            public bool CanRedo
            {
                get
                {
                    return _undoredo.CanRedo;
                }
            }

            /// <summary>
            /// Indicates if the model can be used.
            /// </summary>
            public bool IsEnabled
            {
                get
                {
                    // only allow edits on the latest version
                    bool latest = !(HasVersions) || _selversion == AvailableVersions[AvailableVersions.Count - 1];

                    //allow edits if allowed by the source container
                    if (_en) return latest;
                    return false;
                }
                set
                {
                    _en = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
            /// <summary>
            /// Get the collection of errors that psudo exists in this model
            /// </summary>
            public ObservableCollection<Error> Errors { get; private set; }
            #endregion
            #region TechnicalFields
            /// <summary>
            /// status of the editor
            /// </summary>
            private bool _en = true;
            #endregion

            #region Methods

            /// <summary>
            /// Construct
            /// </summary>
            /// <param name="overview"></param>
            /// <param name="getversion"></param>
            public EditModel(MaterialOverviewItem overview, System.Func<int, Data.MaterialItem> getversion)
            {
                Errors = new ObservableCollection<Error>();

                _getversion = getversion;
                _overview = overview;
                _overview.PropertyChanged += Overview_PropertyChanged;

                _undoredoactive = false;

                // Assigns the same value as above.
                _getversion = getversion;

                AvailableVersions = new ObservableCollection<int>();
                AvailableVersions.CollectionChanged += (s, e) =>
                {
                    OnPropertyChanged("SelectedVersion");
                    OnPropertyChanged("IsEnabled");
                    OnPropertyChanged("HasVersions");
                };

                // get the versioning information
                int maxversion = overview.Version;

                // if initial add to AvailableVersions
                if (maxversion == 0)
                    AvailableVersions.Add(0);
                // else add full versioning information to AvailableVersions
                else
                {
                    // A saved item lists versions 1 to maxversion, e.g. version 3 gives 1, 2, 3.
                    for (int i = 1; i <= maxversion; i++)
                        AvailableVersions.Add(i);
                }
                _oldversioncontainer = new StateProvider();

                // get item data at last version
                Data.MaterialItem mat = getversion(maxversion);

                // create new stateful item
                CurrentState = new StateProvider();
                // The item returned by getversion is used directly, not cloned. The provider is
                // filled before it is assigned, so the state's Item wraps that data.
                CurrentState.Data = new DataProvider() { Item = mat, Location = _overview.Location };

                // if this is an existing item
                if (overview.State == ItemState.Existing)
                    // create a saved state, this will be edited in both memento and item object together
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
                CurrentState.PropertyChanged += CurrentState_PropertyChanged;
                // The first memento is saved before undo recording starts, giving undo a base
                // state to return to.
                _undoredo.SaveState("Loaded", new object[0], false);

                // Recording starts only after setup so the initial assignments do not create undo
                // steps.
                _undoredoactive = true;
                SelectedVersion = AvailableVersions[AvailableVersions.Count - 1];
                // Edited follows CanCommit from the start.
                _overview.Edited = CanCommit;
            }

            /// <summary>
            /// Create the arguments that will be stored in the undo and redo engine
            /// </summary>
            /// <param name="e"></param>
            /// <returns></returns>
            private static object[] CreateUndoArgumentsFromTrace(PropertyChangedEventArgsWithTracking e)
            {
                // local variables
                List<PropertyChangedEventArgsWithTracking.Trace> tracemap = e.Origin;
                List<object> res = new List<object>();

                // itterate through trace
                for (int i = 0; i < tracemap.Count; i++)
                {
                    // get the current object in trace
                    PropertyChangedEventArgsWithTracking.Trace current = tracemap[tracemap.Count - 1 - i];

                    // get the type of the sender
                    Type type = current.Sender.GetType();

                    // register the type as a string
                    res.Add(type.ToString());

                    // if the type has an ID property add this also
                    PropertyInfo idproperty = type.GetProperty("ID", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    // An ID property, matched case-insensitively, is added so the undo step names
                    // the changed object.
                    if (idproperty != null)
                        res.Add(idproperty.GetValue(current.Sender, null));

                    // add the propertyname
                    res.Add(current.PropertyName);
                }
                // return the result
                return res.ToArray();
            }
            

            /// <summary>
            /// Reset the state of the model to current. Is only called internally.
            /// </summary>
            internal void Commit()
            {
                if (CanCommit)
                {
                    // The saved state is a clone so later edits do not change it.
                    SavedState = CurrentState.Data.Clone() as DataProvider;
                    _overview.Edited = false;
                    OnPropertyChanged("CanCommit");
                }
            }
            /// <summary>
            /// Changes the information of the current item. Should only be called if the item changes by an
            /// external agent, or when an item is scrolled.
            /// </summary>
            /// <param name="data"></param>
            /// <param name="loc"></param>
            public void ReplaceCurrentData(Data.MaterialItem data, ItemLocation loc)
            {
                // if data is not equal
                if (!data.Equals(CurrentState.Data.Item) || loc != CurrentState.Location)
                {
                    // set the prevous version
                    int pversion = CurrentState.Item.Data.Version;

                    // set the stateful item object. ItemData is deep cloned to prevent timestamp issues
                    if (data.HasEqualContent(CurrentState.Data.Item) && loc == CurrentState.Data.Location)
                    {
                        bool wasactive = this._undoredoactive;
                        _undoredoactive = false;
                        CurrentState.Data = new DataProvider()
                        {
                            Item = (Data.MaterialItem)data.Clone(),
                            Location = loc
                        };
                        _undoredoactive = wasactive;
                    }
                    else
                    {
                        CurrentState.Data = new DataProvider()
                        {
                            Item = (Data.MaterialItem)data.Clone(),
                            Location = loc
                        };
                    }

                    // update the version information in the undo redo engine
                    _undoredo.UpdateVersionInformation(data.Version, data.LastSaved);

                    // if pversion is version 0, then initial entry in availableversions is removed
                    if (pversion == 0)
                        AvailableVersions.Remove(pversion);

                    // add new version information to available version
                    AvailableVersions.Add(data.Version);

                    // set the current version to selected version
                    SelectedVersion = data.Version;


                    OnPropertyChanged("CanUndo");
                    OnPropertyChanged("CanRedo");

                }
            }

            /// <summary>
            /// Call the undo on the undo redo engine if possible.
            /// </summary>
            public void Undo()
            {
                if (_undoredo.CanUndo)
                    _undoredo.ExecuteUndo(1);
            }

            /// <summary>
            /// Call the redo on the undo redo engine if possible.
            /// </summary>
            public void Redo()
            {
                if (_undoredo.CanRedo)
                    _undoredo.ExecuteRedo(1);
            }

            /// <summary>
            /// Clear a group of errors by identifier from the model
            /// </summary>
            /// <param name="grp"></param>
            public void ClearErrors(ErrorGroup grp)
            {
                int i = Errors.Count;
                // Walks backwards so RemoveAt does not skip entries.
                while ((i = i - 1) >= 0)
                {
                    if (Errors[i].Group == grp)
                    { Errors.RemoveAt(i); }
                }
            }
            #endregion
            #region EventHandlers
            /// <summary>
            /// Handles changes in editable state.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            void CurrentState_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                // only register events when undo redo engine is not active
                if (_undoredoactive && !_undoredo.Executing)
                {
                    // save the state
                    if (e.GetType() == typeof(PropertyChangedEventArgsWithTracking))
                        _undoredo.SaveState("EditInformation",
                            CreateUndoArgumentsFromTrace(e as PropertyChangedEventArgsWithTracking),
                            true);
                    else
                        _undoredo.SaveState("EditInformation",
                            new[] { e.PropertyName },
                            true);
                }

                // always update canceldata because it could be changed by the user
                OnPropertyChanged("CanCommit");

                // The overview handler is detached during the sync so its change events do not
                // write back into CurrentState.
                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Update(CurrentState.Item);
                _overview.Name.Data = CurrentState.Item.Data.Name;
                _overview.Location = CurrentState.Location;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += Overview_PropertyChanged;
            }

            /// <summary>
            /// Handles name changes in overview, which trough binding are the same as in Current
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            void Overview_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                // Both handlers are detached while each side writes into the other, so the two
                // handlers do not call each other in a loop.
                CurrentState.PropertyChanged -= CurrentState_PropertyChanged;
                CurrentState.Item.Definition.Name.Data = _overview.Name.Data;
                CurrentState.Location = _overview.Location;
                CurrentState.PropertyChanged += CurrentState_PropertyChanged;

                _overview.PropertyChanged -= Overview_PropertyChanged;
                _overview.Edited = CanCommit;
                _overview.PropertyChanged += Overview_PropertyChanged;

                OnPropertyChanged("CanCommit");
            }
            #endregion
        }
        #endregion

        #region Item
        /// <summary>
        /// A class that represents an item in the container
        /// </summary>
        public class Item : Notifier
        {
            #region Fields
            private object _backgrounddatalock = new object();

            private MaterialDataContainer.EditModel _v;

            private MaterialOverviewItem _ov;

            private IDataProvider<MaterialOverviewItem, Data.MaterialItem> _prov;
            #endregion

            #region Properties
            /// <summary>
            /// Get the <see cref="MaterialOverviewItem"/> of the item in container
            /// </summary>
            public MaterialOverviewItem Overview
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
            /// <summary>
            /// Get the loaded versions of the full item data
            /// </summary>
            public ObservableCollection<MaterialDataContainer.DataVersion> BackgroundData { get; private set; }
            /// <summary>
            /// Get the <see cref="EditModel"/> of the item, created on first use
            /// </summary>
            public MaterialDataContainer.EditModel Model
            {
                get
                {
                    // The model is built on first access from the overview and the background
                    // versions.
                    if (_v == null)
                        _v = new MaterialDataContainer.EditModel(_ov, GetBackgroundData);

                    return _v;
                }
            }
            /// <summary>
            /// Get whether the model is initised
            /// </summary>
            public bool HasModel
            {
                get
                {
                    return !(_v == null);
                }
            }
            #endregion

            #region Constructor
            /// <summary>
            /// Construct a new <see cref="Item"/>
            /// </summary>
            /// <param name="overview">The <see cref="MaterialOverviewItem"/></param>
            /// <param name="prov">The data provider</param>
            public Item(MaterialOverviewItem overview, IDataProvider<MaterialOverviewItem, Data.MaterialItem> prov)
            {
                BackgroundData = new ObservableCollection<DataVersion>();
                Overview = overview;
                _prov = prov;
            }
            #endregion

            #region Methods
            /// <summary>
            /// Get the item data at a certain version otherwise return null.
            /// </summary>
            public Data.MaterialItem GetBackgroundData(int version)
            {
                lock (_backgrounddatalock)
                {
                    int i = 0;
                    Data.MaterialItem data = null;
                    // The first stored entry with the requested version is returned; the loop ends
                    // once found.
                    while (i < BackgroundData.Count && data == null)
                    {
                        var stored = BackgroundData[i++];
                        if (stored.Version == version)
                            data = stored.Data;
                    }

                    if (data == null)
                    {
                        // Versions not yet loaded are fetched from the database and cached; a null
                        // result is not cached, so it is asked again next time.
                        data = _prov.GetDatabaseItemData(_ov.ID, version);
                        if(data != null)
                            BackgroundData.Add(new DataVersion(version, data));
                    }

                    return data;
                }
            }

            /// <summary>
            /// Reset the model if exists
            /// </summary>
            public void ResetModel()
            {
                // The next Model access builds a fresh model, dropping undo history and unsaved
                // edits.
                _v = null;
            }
            #endregion
        }
        #endregion

        #region ContainerConflict
        /// <summary>
        /// Holds information about conflicts that must be resolved manually.
        /// </summary>
        public class ContainerConflict : Notifier
        {
            #region Fields
            int _selcandidateIndex;
            #endregion

            #region Properties
            /// <summary>
            /// Get a unique identifier of the conflict
            /// </summary>
            public Guid ID { get; private set; }
            /// <summary>
            /// Get the conflict type that explains the reason for this conflict
            /// </summary>
            public ConflictType Description { get; private set; }
            /// <summary>
            /// Get the proposed <see cref="MaterialOverviewItem"/>
            /// </summary>
            public MaterialOverviewItem ProposedItem { get; private set; }
            /// <summary>
            /// Get the proposed item data
            /// </summary>
            public Data.MaterialItem ProposedItemData { get; private set; }
            /// <summary>
            /// Get the collection of candidates that are proposed to be existing
            /// </summary>
            public List<Candidate> Candidates { get; private set; }
            /// <summary>
            /// Get or set the index of the selected <see cref="Candidate"/>
            /// </summary>
            public int SelectedCandidateIndex
            {
                get { return _selcandidateIndex; }
                set { _selcandidateIndex = value; OnPropertyChanged("SelectedCandidateIndex"); }
            }
            #endregion

            #region Constructor
            /// <summary>
            /// Construct the container
            /// </summary>
            /// <param name="description"></param>
            /// <param name="proposeditem"></param>
            /// <param name="proposeditemdata"></param>
            /// <param name="candidates"></param>
            public ContainerConflict(ConflictType description, MaterialOverviewItem proposeditem, Data.MaterialItem proposeditemdata, List<Candidate> candidates)
            {
                this.ID = Guid.NewGuid();
                this.Description = description;
                this.ProposedItem = proposeditem;
                this.ProposedItemData = proposeditemdata;
                this.Candidates = candidates;
            }
            #endregion

            #region SubClasses
            /// <summary>
            /// Container for details about existing candidates
            /// </summary>
            public class Candidate
            {
                /// <summary>
                /// Get the <see cref="MaterialDataContainer.Item"/> that exists in the list
                /// </summary>
                public MaterialDataContainer.Item ListItem { get; private set; }
                /// <summary>
                /// Is true if proposed item identically shares content with version
                /// </summary>
                public bool SharesContent { get; private set; }
                /// <summary>
                /// Get the version of this candidate
                /// </summary>
                public int Version { get; private set; }
                /// <summary>
                /// Construct with candidate information
                /// </summary>
                /// <param name="listitem"></param>
                /// <param name="sharescontent"></param>
                /// <param name="version"></param>
                public Candidate(MaterialDataContainer.Item listitem, bool sharescontent, int version)
                {
                    this.ListItem = listitem;
                    this.SharesContent = sharescontent;
                    this.Version = version;
                }
                /// <summary>
                /// Returns true if this Candidate is better than the paramter <see cref="Candidate"/>
                /// </summary>
                /// <param name="c"></param>
                /// <returns></returns>
                internal bool IsBetterThan(Candidate c)
                {
                    if (this.SharesContent == c.SharesContent)
                    {
                        // With equal content sharing the higher version wins; equal versions are
                        // not better, so both stay.
                        return this.Version > c.Version;
                    }
                    else
                        return this.SharesContent;
                }
            }
            #endregion
        }
        #endregion

        #region ItemReplaceEventArgs
        /// <summary>
        /// Event args container for the ItemReplaced event
        /// </summary>
        public class ItemReplaceEventArgs : EventArgs
        {
            /// <summary>
            /// Get the <see cref="MaterialDataContainer.Item"/> that is being added
            /// </summary>
            public Item TargeMaterialOverviewItem { get; private set; }
            /// <summary>
            /// Get the proposed <see cref="MaterialOverviewItem"/>
            /// </summary>
            public MaterialOverviewItem OrginalItem { get; private set; }
            /// <summary>
            /// Construct the instance
            /// </summary>
            /// <param name="orig"></param>
            /// <param name="by"></param>
            public ItemReplaceEventArgs(MaterialOverviewItem orig, Item by)
            {
                TargeMaterialOverviewItem = by;
                OrginalItem = orig;
            }
        }
        #endregion

        #region Fields

        #region Properties
        private RequestQueue _requestqueue;
        private IDataProvider<MaterialOverviewItem, Data.MaterialItem> _provider;
        private string _title;

        private bool _databaseLoaded;
        private bool _programLoaded;
        private bool _projectLoaded;

        private bool _updatesComplete;
        #endregion

        #region SupportVariables

        private readonly object _conflictlock = new object();
        private object loadedLock = new object();
        #endregion

        #endregion

        #region Properties
        
        /// <summary>
        /// Get or set title of the container
        /// </summary>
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
        /// Get the Overview items in the container
        /// </summary>
        public ObservableCollection<Item> Items { get; private set; }

        /// <summary>
        /// Get the <see cref="Guid"/>s representing <see cref="Items"/> that have pontential updates in the central database
        /// </summary>
        public ObservableCollection<Guid> ExternalDatabaseUpdates { get; private set; }

        /// <summary>
        /// Get the <see cref="DataContainerItemOptions"/> set in the constructor
        /// </summary>
        public DataContainerItemOptions ItemMode { get; private set; }

        /// <summary>
        /// Get the list of <see cref="UnresolvedConflicts"/> in the container
        /// </summary>
        public ObservableCollection<ContainerConflict> UnresolvedConflicts { get; private set; }

        /// <summary>
        /// Get whether the database is loaded
        /// </summary>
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
        /// Get whether the program collection is loaded
        /// </summary>
        public bool ProgramLoaded
        {
            get { return _programLoaded; }
            private set 
            { 
                _programLoaded = value;
                OnPropertyChanged("ProgramLoaded");
            }
        }

        /// <summary>
        /// Get whether the project collection is loaded
        /// </summary>
        public bool ProjectLoaded
        {
            get { return _projectLoaded; }
            private set { _projectLoaded = value; OnPropertyChanged("ProjectLoaded"); }
        }

        /// <summary>
        /// Get whether database updates are complete
        /// </summary>
        public bool UpdatesComplete
        {
            get { return _updatesComplete; }
            private set { _updatesComplete = value; OnPropertyChanged("UpdatesComplete"); }
        }

        #endregion
        #region Constructor
        /// <summary>
        /// Construct a container with a specific datastore
        /// </summary>
        /// <param name="provider">The data provider</param>
        /// <param name="itemmode">The <see cref="DataContainerItemOptions"/></param>
        public MaterialDataContainer(IDataProvider<MaterialOverviewItem, Data.MaterialItem> provider, DataContainerItemOptions itemmode = DataContainerItemOptions.Complete)
        {
            _requestqueue = new RequestQueue();
            _provider = provider;

            Items = new ObservableCollection<Item>();
            ItemMode = itemmode;

            UnresolvedConflicts = new ObservableCollection<ContainerConflict>();
            ExternalDatabaseUpdates = new ObservableCollection<Guid>();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Add a conflict to the collection of containerconflicts, provides thread safety
        /// </summary>
        /// <param name="descr"></param>
        /// <param name="itm"></param>
        /// <param name="data"></param>
        /// <param name="candidates"></param>
        void AddConflict(ConflictType descr, MaterialOverviewItem itm, Data.MaterialItem data, List<ContainerConflict.Candidate> candidates)
        {
            // The lock covers only adding; other code reads and clears UnresolvedConflicts without
            // it.
            lock (_conflictlock)
                UnresolvedConflicts.Add(new ContainerConflict(descr, itm, data, candidates));
        }
        /// <summary>
        /// Determine if location contains the flags of testlocation
        /// </summary>
        /// <param name="testlocation"></param>
        /// <param name="reflocation"></param>
        /// <returns></returns>
        bool ContainsLocation(ItemLocation reflocation, ItemLocation testlocation)
        {
            // True only when every flag of testlocation is set in reflocation.
            return (reflocation & testlocation) == testlocation;
        }

        /// <summary>
        /// load the database items
        /// </summary>
        void LoadDatabaseItems()
        {
            // prevent concurrent loading
            lock (loadedLock)
            {
                // if already loaded return
                if (DatabaseLoaded)
                    return;

                // clear the updates
                ExternalDatabaseUpdates.Clear();
                
                // remove all database that was loaded previously and is being reloaded
                bool more = Items.Count > 0;
                int j = 0;
                while (more)
                {
                    // Items also held by program or project stay with the Database flag cleared;
                    // items held only by the database are removed and reloaded from the fresh list
                    // below.
                    if (ContainsLocation(Items[j].Overview.Location, ItemLocation.Program) ||
                        ContainsLocation(Items[j].Overview.Location, ItemLocation.Project))
                    {
                        // CanCommit is read before the flag changes so an item with no pending
                        // edit is committed and does not look edited only because its location
                        // changed.
                        bool wascommited = Items[j].Model.CanCommit;
                        Items[j].Overview.Location &= ~ItemLocation.Database;
                        if (!wascommited)
                            Items[j].Model.Commit();

                        j++;
                    }
                    else
                        Items.RemoveAt(j);

                    // j advances only when an item is kept; after RemoveAt the same index already
                    // points at the next item.
                    more = j < Items.Count;
                }
                // Items from this index on are added by the reload and are not searched as local
                // matches.
                int UnCleanIndex = Items.Count;

                // get all the database items (clean)
                List<MaterialOverviewItem> external = _provider.GetDatabaseItems();

                // those that equals end
                // those that do not equal -> go on for more inspection
                // those that are in the list but are not equal are updates. these are added separately
                List<Guid> AddedAsUpdates = new List<Guid>();
                foreach (MaterialOverviewItem overview in external)
                {
                    bool foundhcdata = false;
                    int matchindex = -1;
                    // The search stops at the first ID whose version and full data match the
                    // database; an ID match with different data still records matchindex.
                    for (int k = 0; k < UnCleanIndex && !foundhcdata; k++)
                        if (Items[k].Overview.ID == overview.ID)
                        {
                            matchindex = k;
                            if (Items[k].Overview.Version == overview.Version)
                            {
                                Data.MaterialItem hcdata = _provider.GetDatabaseItemData(overview.ID, overview.Version);
                                // GetBackgroundData may itself query the provider when the version
                                // is not cached.
                                foundhcdata = Items[k].GetBackgroundData(Items[k].Overview.Version).Equals(hcdata);
                            }
                        }

                    if (foundhcdata)
                    {
                        // set the saved state to database
                        bool wascommited = Items[matchindex].Model.CanCommit;
                        // Flagging the location changes CanCommit, so the model is committed only
                        // when it had nothing pending before.
                        Items[matchindex].Overview.Location |= ItemLocation.Database;
                        if (!wascommited)
                            Items[matchindex].Model.Commit();

                        continue;
                    }
                    else if (matchindex != -1)
                        AddedAsUpdates.Add(overview.ID);
                    else
                    {
                        // In Complete mode the data is loaded now; otherwise BackgroundData stays
                        // empty and is fetched on demand by GetBackgroundData.
                        Data.MaterialItem itmdata = ItemMode == DataContainerItemOptions.Complete ? _provider.GetDatabaseItemData(overview.ID, overview.Version) : null;
                        AddToItemList(overview, itmdata);
                    }
                }

                // clear the local conflicts container and finally try to wrap them up. this has to be done since new database information
                // might resolve some conflicts.
                List<ContainerConflict> oldconflicts = new List<ContainerConflict>();
                // Conflicts are copied out and the collection cleared first, because
                // TryAddOrMergeItem may add new conflicts to UnresolvedConflicts while this loop
                // runs.
                foreach (ContainerConflict conflict in UnresolvedConflicts)
                    oldconflicts.Add(conflict);

                UnresolvedConflicts.Clear();

                foreach (ContainerConflict conflict in oldconflicts)
                    TryAddOrMergeItem(conflict.ProposedItem, conflict.ProposedItemData);

                // update field
                DatabaseLoaded = true;

                // register the outstanding database updates
                foreach (Guid guid in AddedAsUpdates)
                    ExternalDatabaseUpdates.Add(guid);
            }
        }
        /// <summary>
        /// load program items
        /// </summary>
        void LoadProgramItems()
        {
            List<Data.MaterialItem> items = _provider.GetProgramItemDatas();
            foreach (Data.MaterialItem data in items)
                TryAddOrMergeItem(_provider.CreateItem(data, ItemLocation.Program, ItemState.Existing), data);

            ProgramLoaded = true;
        }
        /// <summary>
        /// load project items
        /// </summary>
        void LoadProjectItems()
        {
            List<Data.MaterialItem> items = _provider.GetProjectItemDatas();
            foreach (Data.MaterialItem data in items)
                TryAddOrMergeItem(_provider.CreateItem(data, ItemLocation.Project, ItemState.Existing), data);

            ProjectLoaded = true;
        }

        void InspectContent(Item listitem, MaterialOverviewItem newitm, Data.MaterialItem newitmdata, ref List<ContainerConflict.Candidate> candidates)
        {
            if (newitmdata == null) return;

            // if relevant for what is stored in the database
            if (listitem.Overview.History != null && listitem.Overview.History.Count > 0)
            {
                // Each history version with a matching critical-content hash becomes a candidate;
                // SharesContent is true only when the full content hash also matches.
                foreach (VersionInformation vi in listitem.Overview.History)
                    if (vi.CriticalContentHashCode == newitmdata.GetCriticalContentHashCode())
                        candidates.Add(new ContainerConflict.Candidate(listitem, vi.ContentHashCode == newitmdata.GetContentHashCode(), vi.Version));
            }
            // if relevant for what is stored in the projectfile
            else
            {
                // Without history only the first background version is compared; a database item
                // loaded outside Complete mode holds none yet, so its version is fetched first.
                if (listitem.BackgroundData.Count == 0) listitem.GetBackgroundData(listitem.Overview.Version);
                DataVersion dv = listitem.BackgroundData[0];
                if (dv.Data.GetCriticalContentHashCode() == newitmdata.GetCriticalContentHashCode())
                    candidates.Add(new ContainerConflict.Candidate(listitem, dv.Data.HasEqualContent(newitmdata), dv.Version));
            }
        }

        /// <summary>
        /// Add the item and model if mode is complete
        /// </summary>
        /// <param name="itm"></param>
        /// <param name="itmdata"></param>
        void AddToItemList(MaterialOverviewItem itm, Data.MaterialItem itmdata)
        {
            Item listitem = new Item(itm, _provider);
            // if addition is requested using the complete mode add the backgrounddata, if not, data should be 
            // retreived from the data source every time.
            if (itmdata != null)
                listitem.BackgroundData.Add(new DataVersion(itm.Version, itmdata));

            // if overview says item is new, set the edited flag so when added, the model can be directly commited and
            // and model will think there are unsaved items
            listitem.Overview.Edited = listitem.Overview.State == ItemState.New;

            Items.Add(listitem);
        }
        /// <summary>
        /// Adds an item from the database. This method is used to replaced database
        /// items that have been updated.
        /// </summary>
        /// <param name="ID"></param>
        void AddToItemList(Guid ID)
        {
            MaterialOverviewItem newitm = _provider.GetDatabaseItem(ID);
            if (newitm != null)
            {
                Item listitem = new Item(newitm, _provider);
                Data.MaterialItem newitmdata = _provider.GetDatabaseItemData(newitm.ID, newitm.Version);
                listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                // if overview says item is new, set the edited flag so when added, the model can be directly commited and
                // and model will think there are unsaved items
                listitem.Overview.Edited = listitem.Overview.State == ItemState.New;
                Items.Add(listitem);
            }
        }

        void TryAddOrMergeItem(MaterialOverviewItem itm, Data.MaterialItem itmdata)
        {
            bool merged = false;
            int i = 0;
            // Stops at the first list item with the same ID; TryMergeItem returns true on an ID
            // match whether it merged or raised a conflict.
            while (!merged && i < Items.Count)
                merged = TryMergeItem(Items[i++], itm, itmdata);

            // stop here if possible missing duplicate has been added as a ContainerConflict
            if (!merged)
                merged = TryFindPossibleDuplicates(itm, itmdata);

            if (!merged)
                // send to item addition function
                AddToItemList(itm, itmdata);
        }

        void TryMergeItemBothWithHistory(Item listitem, MaterialOverviewItem newitm, Data.MaterialItem newitmdata)
        {
            var lhistory = listitem.Overview.History;
            var nhistory = newitm.History;

            int common = 0;
            int i = 0;
            // Counts the leading history entries that agree; the first difference sets i to j to
            // end the loop.
            int j = Math.Min(lhistory.Count, nhistory.Count);
            while (i < j)
            {
                // i is post-incremented inside the comparison, so lhistory[i] and nhistory[i] use
                // the same index before the step.
                if (lhistory[i].Equals(nhistory[i++]))
                    common++;
                else
                    i = j;
            }
            // if new version has a longer range of history
            if (lhistory.Count < nhistory.Count)
            {
                // the new version is a futher develop, update the overview item and the model
                if (common == lhistory.Count)
                {
                    listitem.Overview.Update(newitm);
                    listitem.Overview.Location |= newitm.Location;
                    if (listitem.GetBackgroundData(newitm.Version) == null)
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));

                    // ReplaceCurrentData runs after Overview.Update so the model takes the merged
                    // location.
                    listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);

                    // Commit and the local save write the newer version to program and project so
                    // they follow the lineage.
                    listitem.Model.Commit();
                    ExecuteLocalSave(listitem);
                    // enable the model
                    listitem.Model.IsEnabled = true;
                }
                else
                {
                    // the new version is based on some other version and can't be merged
                    List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
                    // A diverging history cannot be merged automatically; the last list version is
                    // offered as the single candidate.
                    candidates.Add(new ContainerConflict.Candidate(listitem, false, lhistory[lhistory.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, candidates);
                }
            }
            // if they have the same range of versions
            // they are in principle the same item, but name may be different
            // in this case history handles name change for otherprojects and the program always takes 
            // the latest version of name.
            else if (lhistory.Count == nhistory.Count)
            {
                // Identical histories: only the location and the version data are merged, the
                // current data is untouched.
                if (common == lhistory.Count)
                {
                    listitem.Overview.Location |= newitm.Location;
                    // add the versioninformation in sequence of the background data versioning
                    int q = 0;
                    bool found = false;
                    // BackgroundData is kept sorted by version; the loop inserts before the first
                    // larger version or stops on an equal one.
                    while (!found && q < listitem.BackgroundData.Count)
                    {
                        var stored = listitem.BackgroundData[q++];
                        // if the version is already in container -> skip. has been checked already
                        if (stored.Version == newitm.Version)
                            found = true;
                        // else if the version locates another version older than the insert -> insert (alos edge case)
                        else if (stored.Version > newitm.Version)
                        {
                            // q was already incremented, so q - 1 is the position of the larger
                            // version, and the new one goes just before it.
                            listitem.BackgroundData.Insert(q - 1, new DataVersion(newitm.Version, newitmdata));
                            found = true;
                        }
                    }
                    // if after checking all versions the version is still missing -> add it
                    if (!found && listitem.GetBackgroundData(newitm.Version) == null)
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                }
                else
                {
                    // this version is based on some other version and can't be merged
                    List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
                    candidates.Add(new ContainerConflict.Candidate(listitem, false, lhistory[lhistory.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, candidates);
                }
            }
            else // newitem has less history than olditem
            {
                // the new version is an older version than the item in container
                if (common == nhistory.Count)
                {
                    // The new item is an older point of the same lineage; its version is stored
                    // without changing the current data.
                    listitem.Overview.Location |= newitm.Location;
                    // add the versioninformation in sequence of the background data versioning
                    int q = 0;
                    bool found = false;
                    while (!found && q < listitem.BackgroundData.Count)
                    {
                        var stored = listitem.BackgroundData[q++];
                        // if the version is already in container -> skip. has been checked already
                        if (stored.Version == newitm.Version)
                            found = true;
                        // else if the version locates another version older than the insert -> insert (alos edge case)
                        else if (stored.Version > newitm.Version)
                        {
                            listitem.BackgroundData.Insert(q - 1, new DataVersion(newitm.Version, newitmdata));
                            found = true;
                        }
                    }
                    // if after checking all versions the version is still missing -> add it
                    if (!found && listitem.GetBackgroundData(newitm.Version) == null)
                        listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
                }
                else
                {
                    // this version is based on some other version and can't be merged
                    List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();
                    candidates.Add(new ContainerConflict.Candidate(listitem, false, lhistory[lhistory.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, candidates);
                }
            }
        }

        /// <summary>
        /// The list item has history and the new one does not; the new data is compared by its hash
        /// set against the list history.
        /// </summary>
        void TryMergeItemListItemWithHistory(Item listitem, MaterialOverviewItem newitm, Data.MaterialItem newitmdata)
        {
            // List item has history, new item hasn't

            // create a new history of the new item
            VersionInformation vin = new VersionInformation(newitm.Version, newitm.LastSaved,
                newitmdata.GetStaticHashCode(), newitmdata.GetContentHashCode(), newitmdata.GetCriticalContentHashCode());

            // see if it is in the history (non ordered order)
            bool match = false;
            int j = 0;
            while (!match && j < listitem.Overview.History.Count)
            {
                VersionInformation vli = listitem.Overview.History[j++];
                // VersionInformation equality decides whether the new data is one of the known
                // versions.
                match = vli.Equals(vin);
            }

            // if in the history
            if (match)
            {
                // merge by adding the ItemLocation
                listitem.Overview.Location |= newitm.Location;
                // Without a model only the overview is updated; the model reads the location when
                // first built.
                if (listitem.HasModel)
                {
                    listitem.Model.CurrentState.Location = listitem.Overview.Location;
                    // SavedState is widened too so the added location does not count as an unsaved
                    // edit.
                    listitem.Model.SavedState.Location |= newitm.Location;
                }

                // add the versioninformation in sequence of the background data versioning
                int q = 0;
                bool found = false;
                while (!found && q < listitem.BackgroundData.Count)
                {
                    var stored = listitem.BackgroundData[q++];
                    // if the version is already in container -> skip. has been checked already
                    if (stored.Version == newitm.Version)
                        found = true;
                    // else if the version locates another version older than the insert -> insert (alos edge case)
                    else if (stored.Version > newitm.Version)
                    {
                        listitem.BackgroundData.Insert(q - 1, new DataVersion(newitm.Version, newitmdata));
                        found = true;
                    }
                }
                // if after checking all versions the version is still missing -> add it
                if (!found && listitem.GetBackgroundData(newitm.Version) == null)
                    listitem.BackgroundData.Add(new DataVersion(newitm.Version, newitmdata));
            }

            // if not in the history.
            else
            {
                // (no merge, case 3) check for false edit.
                if (newitm.Version > 0 && newitm.Version <= listitem.Overview.History.Count)
                {
                    VersionInformation hinf = listitem.Overview.History[newitm.Version - 1];

                    // if contentshashcode is identical the are either match or not. this is determined by the way a NON hash comparison
                    if (hinf.ContentHashCode == newitmdata.GetContentHashCode())
                    {
                        // Equal hashes still need a full content comparison when the data is
                        // loaded; when it is not, the code falls through with no merge or
                        // conflict.
                        Data.MaterialItem indb = listitem.GetBackgroundData(newitm.Version);
                        if (indb != null)
                        {
                            if (indb.HasEqualContent(newitmdata))
                                // if match -> merge by doing nothing. DONT ADD!!
                                listitem.Overview.Location |= newitm.Location;
                            else
                                AddConflict(ConflictType.ContentClash, newitm, newitmdata,
                                    new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, newitm.Version) });
                            // Returns so neither a second conflict nor an addition happens for
                            // this item.
                            return;
                        }
                    }
                    // if they are unequal -> add conflict
                    else
                    {
                        AddConflict(ConflictType.ContentClash, newitm, newitmdata,
                            new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, newitm.Version) });
                        return;
                    }
                }
                // (Can be added or be a duplicate) check for same relationship different version
                else
                {
                    // A version outside the history range may still hold the content of some known
                    // version; every history entry is searched.
                    match = false;
                    j = 0;
                    // indetifier for a match without background data available. 
                    bool missingbackgrounddata = false;
                    while (!match && j < listitem.Overview.History.Count)
                    {
                        // get the other version information
                        VersionInformation pvi = listitem.Overview.History[j++];

                        // if the version information contains the same contenthascode
                        match = pvi.ContentHashCode == newitmdata.GetContentHashCode();
                        if (match)
                        {
                            // A hash match is confirmed by full content where data is loaded;
                            // missingbackgrounddata records a hash match that could not be confirmed.
                            Data.MaterialItem itmdb = listitem.GetBackgroundData(pvi.Version);
                            if (itmdb != null)
                                match = itmdb.HasEqualContent(newitmdata);
                            else
                                // there is match in version info, however we don't have enough background data to analyse it.
                                missingbackgrounddata = true;
                        }
                    }
                    //  a match is found
                    if (match)
                        listitem.Overview.Location |= newitm.Location;
                    // the version is not found, add a conflict
                    else if (!missingbackgrounddata)
                        AddConflict(ConflictType.ContentClash, newitm, newitmdata,
                            new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, newitm.Version) });
                }
            }
        }

        /// <summary>
        /// The new item has history and the list item does not; the list item's current model data
        /// decides between update and conflict.
        /// </summary>
        void TryMergeItemNewItemWithHistory(Item listitem, MaterialOverviewItem newitm, Data.MaterialItem newitmdata)
        {
            // New Item has history, olditem hasn't
            //
            // Conflict resolution
            //       C - explicit edit may have occurred
            //       N - something else have edited its history. NEW information. For simplicity the identity
            //           of the overview item is preserved. This must be checked
            Data.MaterialItem listitem_id = listitem.BackgroundData[0].Data;
            // The merge needs the model's current data; this case throws when no model was created
            // yet.
            if (!listitem.HasModel) throw new ArgumentException("Model is not in an edit state");
            EditModel.DataProvider listitem_sl = listitem.Model.CurrentState.Data;

            // old item is not saved, this is potentially an explicit edit
            if (!listitem_sl.Item.HasEqualContent(newitmdata))
            {
                // if content is unequal, add a conflict
                AddConflict(ConflictType.ContentClash, newitm, newitmdata,
                    new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, newitm.Version) });
            }
            else
            {
                // otherwise, update the item by changing the overview information and updating the model
                listitem.Overview.Update(newitm);

                // merge location, add
                listitem.Overview.Location |= listitem_sl.Location;
                // The first background slot is replaced and stored as version 1.
                listitem.BackgroundData[0] = new DataVersion(1, newitmdata);

                listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);

                listitem.Model.Commit();

                // save the local items
                ExecuteLocalSave(listitem);

                // enable the model
                listitem.Model.IsEnabled = true;
            }
        }

        void TryMergeItemWithoutHistory(Item listitem, MaterialOverviewItem newitm, Data.MaterialItem newitmdata)
        {
            // Without history on either side only equal content merges; anything else becomes a
            // ContentClash. Outside Complete mode a database item holds no data yet; its version is
            // fetched first.
            if (listitem.BackgroundData.Count == 0) listitem.GetBackgroundData(listitem.Overview.Version);
            if (listitem.BackgroundData[0].Data.HasEqualContent(newitmdata))
            {
                listitem.Overview.Update(newitm);
                listitem.Overview.Location |= newitm.Location;
                return;
            }
            AddConflict(ConflictType.ContentClash, newitm, newitmdata, new List<ContainerConflict.Candidate>() { new ContainerConflict.Candidate(listitem, false, newitm.Version) });
        }

        bool TryMergeItem(Item listitem, MaterialOverviewItem newitm, Data.MaterialItem newitmdata)
        {
            bool merged = false;
            // only if identities are equal proceed for a merge
            if (listitem.Overview.ID == newitm.ID)
            {
                // Suffix definition
                // li = listitem in list
                // itm, itmdata  = new item

                // Decision rules for merging
                // 1. Both items have no history 
                // check the data to find any core information

                // 2. Only New Item has history 
                // the container item is extended with the new version information.

                // 3. Only listitem has history 
                // compare the data to local items version by version to see if the version is present

                // 4. Both items have history
                // 4.1 Same range, same ordering
                //      compare the information of the local information with the information of the new item
                //      if they correspond, extend the item history with the new information
                // 4.2 Different ordering
                //      Mergeconflict

                bool hasHistory = listitem.Overview.History != null && listitem.Overview.History.Count > 0;
                // Null and empty history are treated alike.
                bool hasNewHistory = newitm.History != null && newitm.History.Count > 0;

                // case 1 both items have history
                if (hasHistory && hasNewHistory)
                    TryMergeItemBothWithHistory(listitem, newitm, newitmdata);

                // case 2 list item has history, new item has not
                else if (hasHistory && !hasNewHistory)
                    TryMergeItemListItemWithHistory(listitem, newitm, newitmdata);

                // case 3 new item has history, list item has not
                else if (!hasHistory && hasNewHistory)
                    TryMergeItemNewItemWithHistory(listitem, newitm, newitmdata);

                // case 4 no versions are present at all in either old or new item
                else
                    TryMergeItemWithoutHistory(listitem, newitm, newitmdata);

                // mark the items as a match
                merged = true;
            }
            return merged;
        }

        bool TryFindPossibleDuplicates(MaterialOverviewItem newitm, Data.MaterialItem newitmdata)
        {
            // get candidates if exist 
            List<ContainerConflict.Candidate> candidates = new List<ContainerConflict.Candidate>();

            // inspect the candidates
            foreach (Item li in Items)
                InspectContent(li, newitm, newitmdata, ref candidates);
            
            // Walks from the end and drops a candidate when any earlier one is better, so removals
            // do not shift indices still to be visited.
            for (int i = candidates.Count - 1; i >= 0; i--)
            {
                var candidate = candidates[i];
                bool remove = false;
                // remove stops the inner loop after the first removal so index i is not removed twice.
                for (int j = i - 1; !remove && j >= 0; j--)
                {
                    remove = candidates[j].IsBetterThan(candidate);
                    if (remove)
                        candidates.RemoveAt(i);
                }
            }
            if (candidates.Count > 0)
            {
                AddConflict(ConflictType.PossibleDuplicate, newitm, newitmdata, candidates);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Save given <see cref="Item"/> to database
        /// </summary>
        /// <param name="itm"></param>
        void SaveOnDatabase(Item itm)
        {
            // only save on database if no updates outstanding.
            if (ExternalDatabaseUpdates.Count == 0)
            {
                // save the item in the database
                try
                {
                    // save the item
                    bool changed = true;
                    Data.MaterialItem dbver = _provider.GetDatabaseItemData(itm.Overview.ID);
                    // With equal static hashes the full data decides; when nothing differs no save
                    // is sent.
                    if (dbver != null && itm.Model.CurrentState.Item.Data.GetStaticHashCode() == dbver.GetStaticHashCode())
                        changed = !itm.Model.CurrentState.Item.Data.Equals(dbver);

                    if (changed)
                    {
                        // note item save time
                        DateTime lastsaved = itm.Overview.LastSaved;
                        // The server's own last save time is the reference for the wait loop when
                        // the record exists.
                        if (dbver != null)
                            lastsaved = dbver.LastSaved;

                        // call for a save
                        _provider.SaveItemDataInDatabase(itm.Model.CurrentState.Data.Item);
                        // if save position in central database different than the new idem at server 
                        // set item to existing
                        itm.Overview.State = ItemState.Existing;

                        // Polls until the server shows a new save time or 15 seconds pass;
                        // exceptions during polling retry until then.
                        DateTime now = DateTime.Now;
                        bool stillWaiting = true;
                        Data.MaterialItem tdb = null;
                        while (stillWaiting)
                        {
                            try
                            {
                                // wait until the saved item shows a new save time or the request times out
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

                        // update the database item, or report a save the server did not confirm
                        if (tdb == null || tdb.LastSaved == lastsaved)
                            itm.Model.Errors.Add(new Error() { Description = "Server response timeout", Group = ErrorGroup.Save });
                        else
                            UpdateDatabaseItem(itm.Overview.ID, true);
                    }
                }
                catch (Exception ex)
                {
                    // Save failures go to the item's error list and are not rethrown.
                    itm.Model.Errors.Add(new Error() { Description = ex.Message, Group = ErrorGroup.Save });
                }
            }
            else
                _ErrorReceived(this, new Services.ErrorEventArgs(Services.ErrorType.Database, "The local database is not synced with the central database. Refresh your database before saving.", null));
        }
        /// <summary>
        /// Save given <see cref="Item"/>s to database
        /// </summary>
        /// <param name="itm"></param>
        void SaveOnDatabase(List<Item> itm)
        {
            // only save on database if no updates outstanding.
            if (ExternalDatabaseUpdates.Count == 0)
            {

                // local variables
                List<Item> savelist = new List<Item>();
                List<Data.MaterialItem> saveitmlist = new List<Data.MaterialItem>();
                List<DateTime> lastsavedtimes = new List<DateTime>();
                // create instances
                foreach (Item listitem in itm)
                {
                    bool changed = true;
                    Data.MaterialItem dbver = _provider.GetDatabaseItemData(listitem.Overview.ID);
                    if (dbver != null && listitem.Model.CurrentState.Item.Data.GetStaticHashCode() == dbver.GetStaticHashCode())
                        changed = !listitem.Model.CurrentState.Item.Data.Equals(dbver);

                    if (changed)
                    {
                        savelist.Add(listitem);
                        saveitmlist.Add(listitem.Model.CurrentState.Data.Item);

                        // note item save time
                        DateTime lastsaved = listitem.Overview.LastSaved;
                        if (dbver != null)
                            lastsaved = dbver.LastSaved;

                        // lastsavedtimes holds, per item in savelist order, the save time the server
                        // must pass before the save counts as seen.
                        lastsavedtimes.Add(lastsaved);
                    }
                }
                if (savelist.Count > 0)
                {
                    // save all items in the list
                    _provider.SaveItemDataInDatabase(saveitmlist);
                    // set the items in container to existing since they now are propagated to server
                    foreach (Item listitem in savelist)
                        listitem.Overview.State = ItemState.Existing;

                    DateTime now = DateTime.Now;
                    bool stillWaiting = true;
                    bool[] saveDetected = new bool[savelist.Count];

                    while (stillWaiting)
                    {
                        try
                        {
                            // check if all saves we requested actually went trough and updated
                            for (int i = 0; i < savelist.Count; i++)
                            {
                                DatabaseResult result;
                                Data.MaterialItem tdb = _provider.GetDatabaseItemData(savelist[i].Overview.ID, out result);
                                // Once detected an item stays detected; a null result counts as
                                // not yet saved.
                                saveDetected[i] = saveDetected[i] ? true : tdb == null ? false : tdb.LastSaved > lastsavedtimes[i];
                            }

                            // Timeout grows 15 seconds per item and is capped at 60, e.g. 2 items
                            // wait up to 30 seconds, 10 items up to 60.
                            if (DateTime.Now.Subtract(now).TotalSeconds > Math.Min(15 * savelist.Count, 60))
                                stillWaiting = false;
                            else
                            { // no timeout yet
                                stillWaiting = false;
                                // Keeps waiting while any item has no detected save; the comma
                                // clause updates stillWaiting before i++.
                                for (int i = 0; !stillWaiting && i < saveDetected.Length; stillWaiting = !saveDetected[i], i++) ;
                            }
                        }
                        catch (Exception)
                        {
                            stillWaiting = DateTime.Now.Subtract(now).TotalSeconds <= Math.Min(15 * savelist.Count, 60);
                        }
                    }
                    for (int i = 0; i < savelist.Count; i++)
                    {
                        // Only items whose save was seen are reloaded; the rest get a timeout
                        // error.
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
        /// Delete given <see cref="Item"/> from database
        /// </summary>
        /// <param name="itm"></param>
        void DeleteOnDatabase(Item itm)
        {
            // only save on database if no updates outstanding.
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
                    // The model is re-enabled whether or not the delete succeeded.
                    itm.Model.IsEnabled = true;
                }
            }
            else
                _ErrorReceived(this, new Services.ErrorEventArgs(Services.ErrorType.Database, "The local database is not synced with the central database. Refresh your database first.", null));
        }
        /// <summary>
        /// save the items in the local containers (program and project)
        /// </summary>
        /// <param name="itm"></param>
        void ExecuteLocalSave(Item itm)
        {
            // save the item locally
            try
            {
                // Without a model the latest background version is saved, so BackgroundData must
                // not be empty then.
                var dt = itm.HasModel ?
                    itm.Model.CurrentState.Data.Item :
                    itm.BackgroundData[itm.BackgroundData.Count - 1].Data;

                // Program and project are saved independently; an item in both is written to both.
                if (ContainsLocation(itm.Overview.Location, ItemLocation.Program))
                {
                    // if saved locally, set the containeritem from unsaved to saved
                    itm.Overview.State = ItemState.Existing;
                    _provider.SaveItemDataInProgram(dt);
                }

                if (ContainsLocation(itm.Overview.Location, ItemLocation.Project))
                {
                    // if saved locally, set the containeritem from unsaved to saved
                    itm.Overview.State = ItemState.Existing;
                    _provider.SaveItemDataInProject(dt);
                }
            }
            catch (Exception ex)
            {
                itm.Model.Errors.Add(new Error() { Description = ex.Message, Group = ErrorGroup.Save });
            }
        }

        #endregion
        #region InterfaceMethods

        /// <summary>
        /// Load items. Should create <see cref="Item"/>s
        /// </summary>
        public void Load()
        {
            // The three loads run in order on the serial queue; program and project items merge
            // against the database items loaded first.
            _requestqueue.Enqueue(LoadDatabaseItems);
            _requestqueue.Enqueue(LoadProgramItems);
            _requestqueue.Enqueue(LoadProjectItems);
        }

        /// <summary>
        /// Add a new item to the collection, 
        /// </summary>
        public void AddItem()
        {
            AddItem(_provider.CreateNewData(), false);
        }

        /// <summary>
        /// Add a new item to the collection.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="loc"></param>
        public void AddItem(object data, ItemLocation loc = ItemLocation.Unused)
        {
            // Only an exact MaterialItem type is accepted; subclasses are rejected.
            if (data.GetType() == typeof(Data.MaterialItem))
                AddItem((Data.MaterialItem)data, false, loc);
            else
                throw new ArgumentException("Not correct type");
        }
        /// <summary>
        /// Add a new item to the collection
        /// </summary>
        /// <param name="data"></param>
        /// <param name="wait"></param>
        /// <param name="loc"></param>
        public void AddItem(Data.MaterialItem data, bool wait = false, ItemLocation loc = ItemLocation.Unused)
        {
            if (wait)
                _requestqueue.WaitFor(() => TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data));
            else
                _requestqueue.Enqueue(() => TryAddOrMergeItem(_provider.CreateItem(data, loc, ItemState.New), data));
        }

        void PerformDatabaseItemUpdate(int index, Guid id, bool force)
        {
            // look for the guid to be available
            bool wasexternal = false;
            int i;
            // Scans ExternalDatabaseUpdates for id; the comma clause sets foundguid before i++, so
            // the loop stops one step past the match and only foundguid is used afterwards.
            for (i = 0; i < ExternalDatabaseUpdates.Count && !wasexternal; wasexternal = ExternalDatabaseUpdates[i] == id, i++) ;

            // get hc info of server
            Data.MaterialItem dbdata = _provider.GetDatabaseItemData(id);

            // With force false, the server copy replaces the list item only when its content
            // equals the local current data; otherwise the id is queued as an outstanding update
            // so no user edits are overwritten.
            if (force || dbdata.HasEqualContent(Items[index].Model.CurrentState.Item.Data))
            {
                // remove the item silently, don't try anything from it
                // or used for cleanup purposes
                if (wasexternal)
                    ExternalDatabaseUpdates.Remove(id);

                // A server record marked Removed removes the item only when nothing but the
                // database held it; items also in program or project keep their place and just lose
                // the Database flag.
                if (dbdata.Definition.Status == GalreTia.UBSM.General.DatabaseStatus.Removed)
                {
                    if (Items[index].Overview.Location == ItemLocation.Unused)
                        Items.RemoveAt(index);
                    else if (Items[index].Overview.Location == ItemLocation.Database)
                    {
                        // Without a queued update the removal is deferred: the id is queued so the
                        // user confirms it through AcceptExternalUpdates.
                        if (wasexternal)
                            Items.RemoveAt(index);
                        else
                            ExternalDatabaseUpdates.Add(Items[index].Overview.ID);
                    }
                    else
                    {
                        // CanCommit is read before the location changes; if nothing was pending,
                        // the model is committed so losing the Database flag does not show as an
                        // unsaved edit.
                        bool modelcommited = Items[index].Model.CanCommit;
                        Items[index].Overview.Location &= ~ItemLocation.Database;
                        if (!modelcommited)
                            Items[index].Model.Commit();
                    }
                }
                else
                {
                    IEnumerable<VersionInformation> history = _provider.GetDatabaseItemHistory(id);
                    // The Database flag is stripped and re-added so the replacement item keeps its
                    // program and project flags while marking the database copy as present.
                    ItemLocation loc = Items[index].Overview.Location & ~ItemLocation.Database;
                    MaterialOverviewItem overview = _provider.CreateItem(dbdata, loc | ItemLocation.Database, ItemState.Existing);
                    foreach (VersionInformation info in history)
                        overview.History.Add(info);

                    // update the overview items
                    Item item = new Item(overview, _provider);
                    item.BackgroundData.Add(new DataVersion(overview.Version, dbdata));

                    // The whole Item is replaced, so any EditModel, undo history and loaded
                    // background versions of the old item are dropped.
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

        void UpdateDatabaseItem(Guid id, bool force = false)
        {
            // check whether item is in list
            int index = FindItemIndex(id);
            // if item is found, check whether the item is equal or not.
            // this prevents reloading when new entries are made and user
            // saves them.
            if (index != -1)
            {
                if (force)
                {
                    // Forced updates run through WaitFor so the caller sees the refreshed item on
                    // return; save paths depend on this before re-enabling the model.
                    _requestqueue.WaitFor(() =>
                        {
                            // The index is looked up again when the action runs, as Items may
                            // have changed since the call.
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
            // if item is not found add the item to the collection
            // add the item. 
            _requestqueue.WaitFor(() => AddToItemList(id));
        }

        /// <summary>
        /// Update an item by its key (type dependent)
        /// </summary>
        /// <param name="data"></param>
        public void UpdateItem(object data)
        {
            if (data is Guid)
                UpdateDatabaseItem((Guid)data, false);
        }
        /// <summary>
        /// Update a number of items by their key (type dependent)
        /// </summary>
        /// <param name="data"></param>
        public void UpdateItems(List<object> data)
        {
            _requestqueue.Enqueue(() =>
            {
                // check externaldatabase updates progress
                bool prog = false;
                // UpdatesComplete is toggled only when updates were outstanding when the batch
                // started.
                if (ExternalDatabaseUpdates.Count > 0)
                {
                    UpdatesComplete = false;
                    prog = true;
                }

                // indicator whether all valid updates are in progress
                try
                {
                    foreach (object id in data)
                        if (id is Guid)
                        {
                            // check whether item is in list
                            int i = 0;
                            int index = -1;
                            for (; i < Items.Count && index == -1; i++)
                                if (Items[i].Overview.ID == (Guid)id)
                                    index = i;

                            if (index != -1)
                                PerformDatabaseItemUpdate(index, (Guid)id, false);
                            else
                                // if item is not found add the item to the collection
                                AddToItemList((Guid)id);
                        }
                }
                finally
                {
                    // finally resets UpdatesComplete even when an update throws.
                    if (prog) UpdatesComplete = true;
                }
                return;
            });
        }

        /// <summary>
        /// Accept all database updates, the container will be forced to take the first database value.
        /// </summary>
        public void AcceptExternalUpdates()
        {
            _requestqueue.WaitFor(() =>
                {
                    while (ExternalDatabaseUpdates.Count > 0)
                    {
                        Guid itmid = ExternalDatabaseUpdates[0];
                        // A forced update normally removes the id; the loop below removes it
                        // anyway so the while loop always ends.
                        UpdateDatabaseItem(itmid, true);
                        int k = 0;
                        for (bool found = false; k < ExternalDatabaseUpdates.Count && !found; k++)
                        {
                            if (ExternalDatabaseUpdates[k] == itmid)
                            {
                                found = true;
                                // Only the first occurrence is removed per pass; duplicates are
                                // handled by later passes.
                                ExternalDatabaseUpdates.RemoveAt(k);
                            }
                        }
                    }
                });
        }

        /// <summary>
        /// Reset all the items to the last saved state (database or projectfile saved state)
        /// </summary>
        public void ResetAllItemsToLastSaved()
        {
            // update local items by replacing their current data with the old data
            for (int i = Items.Count - 1; i > -1; i--)
            {
                Item itm = Items[i];

                // if the item is new remove it
                if (itm.Overview.State == ItemState.New && itm.Overview.Location != ItemLocation.Project)
                    Items.RemoveAt(i);

                // if the model is in an active edit state
                else if (itm.HasModel)
                {
                    // item of specified type for use in program
                    if (itm.Model.SavedState == null || itm.Overview.State == ItemState.New)
                    {
                        // is it only here for viewing
                        if (itm.Overview.Location != ItemLocation.Project)
                        {
                            Items.RemoveAt(i);
                            continue;
                        }
                    }

                    // item originates from somewhere and has edits -> update it
                    if (itm.Model.SavedState != null)
                    {
                        // Edited items get the saved data back; otherwise only a changed location
                        // is restored.
                        if (itm.Overview.Edited)
                            itm.Model.ReplaceCurrentData(itm.Model.SavedState.Item, itm.Model.SavedState.Location);
                        else if (itm.Model.SavedState.Location != itm.Model.CurrentState.Location)
                            itm.Model.CurrentState.Location = itm.Model.SavedState.Location;
                    }
                }
            }
        }

        /// <summary>
        /// Clear the container
        /// </summary>
        public void Clear()
        {
            _requestqueue.Enqueue(() =>
            {
                Items.Clear();
                // Resetting DatabaseLoaded lets the next LoadDatabaseItems run a full load again.
                DatabaseLoaded = false;
            });
        }

        /// <summary>
        /// Save a set of items
        /// </summary>
        /// <param name="value"></param>
        public void SaveItems(List<Item> value)
        {
            var saveondb = new List<Item>();
            var deleteondb = new List<Item>();
            var cleanuplocaly = new List<Item>();
            var saveonlocal = new List<Item>();

            foreach (Item itm in value)
            {
                // on setting, the definition and information of the data are used to create an definable object in the gateway itself.
                if (!itm.Overview.ReadOnly && itm.Model.CanCommit)
                {
                    // The model stays disabled until the database and local saves for this item
                    // are done.
                    itm.Model.IsEnabled = false;

                    // clear the errors pertaining to the save procedure
                    itm.Model.ClearErrors(ErrorGroup.Save);

                    // if the item is empty remove it from container
                    // or is to be deleted -> remove after save procedure is complete
                    if (itm.Model.CurrentState.Location == ItemLocation.Unused || itm.Overview.State == ItemState.Deleted)
                        cleanuplocaly.Add(itm);

                    // if item should be saved on the database
                    if (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database))
                        saveondb.Add(itm);
                    // if item is not in database and previously was in database -> delete on database
                    else if (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database))
                        deleteondb.Add(itm);
                    // otherwise the item is only saved locally
                    else
                        saveonlocal.Add(itm);
                }
            }
            // cleanup the items
            foreach (Item itm in cleanuplocaly)
                Items.Remove(itm);

            // All database saves go in one batch before the local saves.
            bool refused = ExternalDatabaseUpdates.Count > 0;
            SaveOnDatabase(saveondb);

            foreach (var item in saveondb)
            {
                ExecuteLocalSave(item);
                // enable the model
                item.Model.IsEnabled = true;
            }
            foreach (var item in deleteondb)
            {
                DeleteOnDatabase(item);
                ExecuteLocalSave(item);
                // enable the model
                item.Model.IsEnabled = true;
            }
            foreach (var item in saveonlocal)
            {
                ExecuteLocalSave(item);
                // enable the model
                item.Model.IsEnabled = true;
            }
            // Items with an Unused location are not committed, nor are items whose save was
            // refused or failed.
            foreach (Item itm in value)
            {
                if (itm.Model.CurrentState.Location != ItemLocation.Unused && !HasSaveError(itm) && !(refused && (saveondb.Contains(itm) || deleteondb.Contains(itm))))
                    itm.Model.Commit();
            }
        }

        static bool HasSaveError(Item itm)
        {
            foreach (var err in itm.Model.Errors)
                if (err.Group == ErrorGroup.Save)
                    return true;
            return false;
        }

        /// <summary>
        /// Save the view
        /// </summary>
        /// <param name="itm"></param>
        public void SaveItem(Item itm)
        {
            bool refused = ExternalDatabaseUpdates.Count > 0 && (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database) || (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database)));
            // on setting, the definition and information of the data are used to create an definable object in the gateway itself.
            if (!itm.Overview.ReadOnly && itm.Model.CanCommit)
            {
                itm.Model.IsEnabled = false;

                // clear the errors pertaining to the save procedure
                itm.Model.ClearErrors(ErrorGroup.Save);

                // if the item is empty remove it from container
                // or is to be deleted -> remove after save procedure is complete
                if (itm.Model.CurrentState.Location == ItemLocation.Unused || itm.Overview.State == ItemState.Deleted)
                    Items.Remove(itm);

                // if item should be saved on the database
                if (ContainsLocation(itm.Model.CurrentState.Location, ItemLocation.Database))
                    SaveOnDatabase(itm);
                // if item is not in database and previously was in database -> delete on database
                else if (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database))
                    DeleteOnDatabase(itm);

                ExecuteLocalSave(itm);
                // enable the model
                itm.Model.IsEnabled = true;
            }

            // Commit runs even when nothing needed saving, but not when a save was refused or
            // failed; Commit itself checks CanCommit.
            if (itm.Model.CurrentState.Location != ItemLocation.Unused && !refused && !HasSaveError(itm))
                itm.Model.Commit();
        }

        /// <summary>
        /// Delete an item
        /// </summary>
        /// <param name="itm"></param>
        public void DeleteItem(Item itm)
        {
            // Unused location and Deleted state make the save path remove the item and delete it
            // where it was saved.
            itm.Overview.Location = ItemLocation.Unused;
            itm.Overview.State = ItemState.Deleted;

            // do a normal save action (since database and local save takes care of potential deletes)
            SaveItem(itm);
        }
        /// <summary>
        /// Delete a number of items
        /// </summary>
        /// <param name="itm"></param>
        public void DeleteItems(List<Item> itm)
        {
            foreach (Item im in itm)
            {
                im.Overview.Location = ItemLocation.Unused;
                im.Overview.State = ItemState.Deleted;
            }
            // do a normal save action (since database and local save takes care of potential deletes)
            SaveItems(itm);
        }

        /// <summary>
        /// Duplicate a material item
        /// </summary>
        /// <param name="itm"></param>
        public void DuplicateItem(Data.MaterialItem itm)
        {
            // deep clone the material item
            itm = itm.Clone() as Data.MaterialItem;

            // create new definition identifier
            itm.Definition.ID = Guid.NewGuid();
            // default version
            itm.Definition.Version = 0;
            // postfix for fast determination of what the copy actually is
            itm.Definition.Name.Default += "(Copy)";

            // create a unique material identifier
            Item listitem;
            // Takes one more than the highest Properties.ID in the list, e.g. IDs 1, 4 and 2 give
            // 5; this needs loaded background data for every item.
            Data.MaterialItem data;
            int id = 1;
            for (int i = 0; i < Items.Count; i++)
            {
                listitem = Items[i];
                data = listitem.GetBackgroundData(listitem.Overview.Version);
                if (data.Properties.ID >= id)
                    id = data.Properties.ID + 1;
            }
            
            // A clean unique identifier ensures that the resultant item will
            // be added to the container, rather than tested whether it is a match for candidates
            itm.Properties.ID = id;
            // MaterialID follows the new definition ID so the copy does not point at the original.
            itm.Properties.MaterialID = itm.Definition.ID;

            // add the item
            AddItem(itm);
        }
        /// <summary>
        /// Add an error to the item
        /// </summary>
        /// <param name="id"></param>
        /// <param name="error"></param>
        public void AddError(Guid id, Error error)
        {
            // find the item
            bool found = false;
            int i = 0;
            // found is never set, so every item with a matching ID gets the error.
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
        /// Solve a <see cref="ContainerConflict"/>
        /// </summary>
        /// <param name="conflict"></param>
        /// <param name="solution"></param>
        public void ResolveConflict(ContainerConflict conflict, ConflictSolution solution)
        {
            // prevent resolving while the database is loading
            lock (loadedLock)
            {
                // if database is loaded, resolve the conflict. Otherwise try again later.
                if (DatabaseLoaded)
                {
                    switch (solution)
                    {
                        case ConflictSolution.AddAsNew:
                            System.Threading.Monitor.Exit(loadedLock);
                            try
                            {
                            _requestqueue.WaitFor(() =>
                                {
                                    // get identifier
                                    Guid newID = conflict.ProposedItemData.ID;

                                    // make sure it is unique
                                    foreach (var itm in Items)
                                        if (itm.Overview.ID == newID)
                                            newID = Guid.NewGuid();
                                    // add the item as a new item
                                    conflict.ProposedItemData.ID = newID;
                                    conflict.ProposedItemData.Definition.ReadOnly = false;
                                    // Version 0 marks the data as not yet saved, matching the
                                    // version 0 background entry.
                                    conflict.ProposedItemData.Version = 0;
                                    conflict.ProposedItemData.LastSaved = DateTime.UtcNow;
                                    conflict.ProposedItem.Data = new Data.MaterialDefinition() { Definition = conflict.ProposedItemData.Definition };


                                    MaterialOverviewItem overview = _provider.CreateItem(conflict.ProposedItemData,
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
                                // SelectedCandidateIndex defaults to 0, so the first candidate is
                                // used unless another is chosen.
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
                                // construct dataprovider
                                ContainerConflict.Candidate candidate = conflict.Candidates[conflict.SelectedCandidateIndex];
                                Data.MaterialItem newitem = (Data.MaterialItem)conflict.ProposedItemData.Clone();
                                newitem.ID = candidate.ListItem.Overview.ID;
                                newitem.Version = candidate.ListItem.Overview.Version;
                                newitem.LastSaved = candidate.ListItem.Overview.LastSaved;
                                // The current state is cloned and replaced as a whole so the
                                // change goes through the state provider's notification.
                                var store = (EditModel.DataProvider)candidate.ListItem.Model.CurrentState.Data.Clone();
                                store.Item = newitem;
                                store.Location |= conflict.ProposedItem.Location;

                                // Assigning Data triggers CurrentState_PropertyChanged, which
                                // saves an undo state and updates the overview.
                                candidate.ListItem.Model.CurrentState.Data = store;
                                OnItemReplaced(conflict.ProposedItem, candidate.ListItem);

                                UnresolvedConflicts.Remove(conflict);
                            }
                            else
                                throw new Exception("missing a candidate to change");
                            break;
                        default:
                            throw new NotImplementedException("Can't resolve conflict yet for " + solution.ToString());
                    }
                }
                else
                    throw new AccessViolationException("Container update in progress");
            }
        }
        #endregion
        #region EventHandlers

        /// <summary>
        /// An event that is invoked when the container concludes that a merge conflicts resolves in a replacement. This event
        /// allows external services to react on the merge.
        /// </summary>
        public event EventHandler<MaterialDataContainer.ItemReplaceEventArgs> ItemReplaced;
        /// <summary>
        /// Invokes the <see cref="ItemReplaced"/> eventhandler, if it exists.
        /// </summary>
        protected void OnItemReplaced(MaterialOverviewItem orig, Item by)
        {
            // The null check and the call read the field twice; a handler removed in between makes
            // the call fail.
            if (ItemReplaced != null)
                ItemReplaced(this, new ItemReplaceEventArgs(orig, by));
        }

        /// <summary>
        /// An event that is invoked when the container reports an error.
        /// </summary>
        public event EventHandler<Services.ErrorEventArgs> ErrorReceived;
        private void _ErrorReceived(object sender, Services.ErrorEventArgs e)
        {
            if (ErrorReceived != null)
                ErrorReceived(this, e);
        }
        #endregion
    }
    #endregion
}
