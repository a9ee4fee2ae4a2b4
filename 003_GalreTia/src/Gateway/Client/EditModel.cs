using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;

using System.Reflection;
using GalreTia.UBSM;

namespace GalreTia.Gateway.Client {
    /// <summary>
    /// A data container that stores <see cref="IData"/> and the neccessary bindings to an user edit interface. Versions are loaded on-demand via the version accessor passed to the constructor.
    /// </summary>
    public class EditModel<TItem,TData, TViewModel>:Notifier
                        where TItem : IItem
                        where TData : IData, ICloneable, IEquatable<TData>, IEquatableContent<TData>,new()
                        where TViewModel : NotifyObject<TData>
        {

        #region Constructor and Fields

        /// <summary>
        /// Constructs an instance of the dataobject.
        /// </summary>
        /// <param name="overview">overview item of the data item</param>
        /// <param name="getversion">access to provide access to the different versions of the data</param>
        public EditModel(TItem overview, Func<int,TData> getversion) {

            Errors = new ObservableCollection<Error>();
            _getversion = getversion;
            _overview = overview;
            _undoredoactive = false;
            _getversion = getversion;
            AvailableVersions = new ObservableCollection<int>();
            AvailableVersions.CollectionChanged += (s, e) =>
                { OnPropertyChanged("SelectedVersion"); OnPropertyChanged("IsEnabled"); OnPropertyChanged("HasVersions"); };
            
            var lastversion = overview.Version;
            // Version 0 stands for a record that was never committed; otherwise every version from
            // 1 up to the latest is listed, e.g. Version 3 gives 1, 2, 3.
            if (lastversion == 0) {
                AvailableVersions.Add(0);
            }
            else {
                for (int i = 1; i <= lastversion; i++) {
                    AvailableVersions.Add(i);
                }
            }

            _oldversioncontainer = new StateProvider();
            var vdat = getversion(lastversion);
            
            var lin = new DataProvider() { Item = vdat, Location = _overview.Location};
            CurrentState = new StateProvider() { Data = lin };
            // A new record gets no saved state, so CanCommit stays true until the first Commit.
            if (overview.State == ItemState.Existing) {
                SavedState = (DataProvider)CurrentState.Data.Clone();
            }
            _undoredo = new UndoRedoEngine(CurrentState);
            _undoredo.PropertyChanged += (s, e) => { if (e.PropertyName == "CanUndo" || e.PropertyName == "CanRedo") { OnPropertyChanged(e.PropertyName); } };
          
            CurrentState.PropertyChanged += new PropertyChangedEventHandler(CurrentState_PropertyChanged);
            // The loaded state becomes the undo baseline; this must happen before _undoredoactive
            // is set so that the setup does not record edits.
            _undoredo.SaveState("Loaded", new object[] { }, false);
          
            _undoredoactive = true;

            SelectedVersion = AvailableVersions.Last();
            // New items count as edited even with no changes, so they still get saved.
            _overview.Edited = CanCommit || _overview.State == ItemState.New; 
        }
       
        /// <summary>
        /// Represents the last saved state of the data object.
        /// </summary>
        public DataProvider SavedState {
            get { return _ss; }
            set { _ss = value; OnPropertyChanged("SavedState"); }
        }
        /// <summary>
        /// Represents the current state of the state model.
        /// </summary>
        public StateProvider CurrentState { get; private set; }
        /// <summary>
        /// Represents the state of the data model, selected by the SelectedVersion property.
        /// </summary>
        public StateProvider SelectedVersionState {
            get {
                // The latest version, or the only one, is the live editable state; any other
                // version is loaded through the accessor and shown read-only from the database.
                if ((HasVersions && (_selversion == AvailableVersions.Last())) || !HasVersions) {
                    // The getter sets IsEnabled as a side effect each time it is read.
                    IsEnabled = true;
                    return CurrentState;
                }
                IsEnabled = false;
                var dt = _getversion(_selversion);
                var container = new DataProvider() { Item = dt, Location = ItemLocation.Database };
                // The same container is reused for every historic version, so a previously
                // returned state changes when another version is selected.
                _oldversioncontainer.Data = container;
                return _oldversioncontainer;
            }
        }
        private TItem _overview;
        private UndoRedoEngine _undoredo;
        private DataProvider _ss;
        private StateProvider _oldversioncontainer;
        private int _selversion;
        private Func<int, TData> _getversion;
        private bool _undoredoactive;

        /// <summary>
        /// Returns a collection of availbale versions.
        /// </summary>
        public ObservableCollection<int> AvailableVersions { get; private set; }
        public bool HasVersions {
            get { return AvailableVersions.Count > 1; }
        }

        /// <summary>
        /// Object containing the selected version of teh model.
        /// </summary>
        public int SelectedVersion { get { return _selversion; } set { { _selversion = value; OnPropertyChanged("SelectedVersion"); OnPropertyChanged("IsEnabled"); OnPropertyChanged("SelectedVersionState"); } } }

        /// <summary>
        /// Returns true if the object has modifications that can be saved.
        /// </summary>
        public bool CanCommit {
            get {
                // A deleted item that is not yet removed from the database always needs a commit.
                if (_overview.State == ItemState.Deleted && CurrentState.Location != ItemLocation.Database) return true;
                if (SavedState == null) return true;
                return !CurrentState.Data.Equals(SavedState);
            }
        }
        /// <summary>
        /// Returns true if the object can be undone.
        /// </summary>
        public bool CanUndo {
            get { return _undoredo.CanUndo; }
        }
        /// <summary>
        /// Returns true if the object can be redone.
        /// </summary>
        public bool CanRedo {
            get { return _undoredo.CanRedo; }
        }

        private bool _en = true;
        /// <summary>
        /// If true, the use may edit the data. Is automatically set false if a historic version is selected.
        /// </summary>
        public bool IsEnabled {
            get {
                // Editing is allowed only while the latest version is selected, whatever _en
                // holds.
                bool has_sel_version = HasVersions ? (_selversion == AvailableVersions.Last()) : true;
                return _en && (has_sel_version);                    
            }
            set { _en = value; OnPropertyChanged("IsEnabled"); }
        }
        /// <summary>
        /// collection of error messages generated when the user tries to change the data.
        /// </summary>
        public ObservableCollection<Error> Errors { get; private set; }

        #endregion

        #region UndoRedo

        internal class UndoRedoEngine : UndoRedoEngine<DataProvider> {
            public UndoRedoEngine(StateProvider stateprovider) {
                _mm = new MementoManager();
                _mm.PropertyChanged += (s, e) => {
                    switch (e.PropertyName) {
                        case "CanUndo":
                            this.OnPropertyChanged ("CanUndo"); break;
                        case "CanRedo":
                            this.OnPropertyChanged("CanRedo"); break;
                    }
                };
                _provider = stateprovider;         
            }
            public void UpdateVersionInformation(int v, DateTime dt) {
               (_mm as EditModel<TItem, TData, TViewModel>.MementoManager).UpdateVersionInformation(v, dt); 
            }
        }
        internal class MementoManager : MementoManager<DataProvider> {
            public void UpdateVersionInformation(int v, DateTime dt) {
                // After a save, every memento on both stacks gets the new version stamp, so undo
                // or redo does not bring back an outdated version number.
                foreach (var memento in _undoStack) {
                    memento.State.Item.Version = v;
                    memento.State.Item.LastSaved = dt;
                }
                foreach (var memento in _redoStack) {
                    memento.State.Item.Version = v;
                    memento.State.Item.LastSaved = dt;
                }
            }
        }


        #endregion

        #region Methods and Events
        internal void Commit() {
            if (CanCommit) {
                SavedState = (DataProvider)CurrentState.Data.Clone();
                OnPropertyChanged("CanCommit");
            }
        }
        internal void ReplaceCurrentData(TData data, ItemLocation loc) {

            // Does nothing when both the data and the location already match.
            if (data.Equals(CurrentState.Data.Item) == false || loc!= CurrentState.Location) {
              
                int orgver = CurrentState.Item.Data.Version; //saves the original version

                // Same content in the same location: only the version fields are updated, keeping
                // the current object and its bindings.
                if (data.HasEqualContent(CurrentState.Data.Item) && loc== CurrentState.Data.Location) {
                   CurrentState.Data.Item.Version = data.Version; //item has same content
                   CurrentState.Data.Item.LastSaved = data.LastSaved;//update version info properties
                }
                else {
                    CurrentState.Data = new DataProvider() { Item = data, Location = loc };
                }            
                _undoredo.UpdateVersionInformation(data.Version, data.LastSaved);
                // A committed record replaces the placeholder version 0 in the list of versions.
                if (orgver == 0) AvailableVersions.Remove(orgver);  //if current state is not yet committed, remove version 0
                AvailableVersions.Add(data.Version); //add new verison   
                SelectedVersion = data.Version;
                
                OnPropertyChanged("CanUndo");
                OnPropertyChanged("CanRedo");
            }
        }
        /// <summary>
        /// Performs an undo operation.
        /// </summary>
        public void Undo() {
            if (_undoredo.CanUndo) {
                _undoredo.ExecuteUndo(1);
            }
        }
        public void Redo() {
            if (_undoredo.CanRedo) {
                _undoredo.ExecuteRedo(1);
            }
        }
      
        public void ClearErrors(ErrorGroup grp) {
            var index = Errors.Count;
            // Walks backwards so that RemoveAt does not shift entries that have not been checked
            // yet.
            while ((index-=1) >=0) {
                if (Errors[index].Group == grp) Errors.RemoveAt(index);
            }
        }
        private void CurrentState_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            
            // Changes made during setup or while undo/redo is executing are not recorded again as
            // new undo steps.
            if (_undoredoactive && !_undoredo.Executing) {
                var propertyname = e.PropertyName;
                if (e.GetType() == typeof(PropertyChangedEventArgsWithTracking)) {
                    _undoredo.SaveState("EditInformation", CreateUndoArgumentsFromTrace(e as PropertyChangedEventArgsWithTracking), true);
                }
                else _undoredo.SaveState("EditInformation", new object[] { propertyname }, true);
            }
            OnPropertyChanged("CanCommit");
            // Recomputed on every change so that the overview follows the comparison with the
            // saved state.
            _overview.Edited = CanCommit || _overview.State == ItemState.New; 
        }
        /// <summary>
        /// Builds the undo arguments from the change trace, starting at its last entry; each entry
        /// gives the sender type name, its ID if it has a public ID property (case-insensitive),
        /// and the property name.
        /// </summary>
        private static object[] CreateUndoArgumentsFromTrace(PropertyChangedEventArgsWithTracking e) {

          
            var trace = e.Origin;
            var undoarguments = new System.Collections.Generic.List<object>();
            for(int i = 0; i<trace.Count;i++){               
                var rec = trace[trace.Count-1-i];
                var type = rec.Sender.GetType();
                undoarguments.Add(type.ToString());
                var i_p = type.GetProperty("ID", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (i_p != null) undoarguments.Add(i_p.GetValue(rec.Sender,null));
                undoarguments.Add(rec.PropertyName);
            }
            return undoarguments.ToArray();        
        }     

        #endregion

        public class DataProvider: ICloneable,  IEquatable<DataProvider> {
            public TData Item { get; set; }
            public ItemLocation Location { get; set; }
            public object Clone() {
                return new DataProvider() { Item = (TData)(Item.Clone()), Location = this.Location };
            }
            public bool Equals(DataProvider other) {
                // Compares the item and the location, so the same data in another location counts
                // as changed.
                return Item.Equals(other.Item) && Location == other.Location;            
            }
        }
        public class StateProvider: NotifyObject<DataProvider> {

            public TViewModel Item {get; private set;}
            public ItemLocation Location { get { return _data.Location; } set { _data.Location = value; OnPropertyChanged("Location"); } }
        }

    }

    public class DataVersion<TData> {
        public int Version { get; private set; }
        public TData Data { get; private set; }
        public DataVersion(int v, TData dt) {
            this.Version = v;
            this.Data = dt;
        }
    }
    /// <summary>
    /// General implmentation holding the data and providing access to the data.
    /// </summary>
    /// <typeparam name="TItem"></typeparam>
    /// <typeparam name="TData"></typeparam>
    public class Item<TItem, TData,TViewModel> : Notifier
                        where TItem : IItem
                        where TData : IData, ICloneable, IEquatable<TData>, IEquatableContent<TData>, new()
                        where TViewModel : NotifyObject<TData>  {

        #region Fields and Constructor
        /// <summary>
        /// Constructs a new data object.
        /// </summary>
        /// <param name="overview">Item currently contained by the dataobject</param>
        public Item(TItem overview, IDataProvider<TItem, TData> prov) {
            BackgroundData = new ObservableCollection<DataVersion<TData>>();
            Overview = overview;
            _prov = prov;
        }

        private TItem _ov;
        public TItem Overview { 
            get { return _ov; }
            private set {_ov = value;
                OnPropertyChanged("Overview");
            }
        }

        /// <summary>
        /// Caches each fetched version under the lock so that a version is requested from the
        /// provider at most once; a null result is cached but never matched, so that version is
        /// fetched again.
        /// </summary>
        public TData GetBackgroundData(int version) { //method cacheing the backgounddata
            lock (_backgrounddatalock) {
                int i = 0; TData dt = default(TData);
                while (i < BackgroundData.Count && dt == null) {
                    var cat = BackgroundData[i++];
                    if (cat.Version == version) dt = cat.Data;             
                }
                if (dt == null) {
                    dt = _prov.GetDatabaseItemData(_ov.ID, version);
                    BackgroundData.Add(new DataVersion<TData>(version, dt));
                }
                return dt;            
            }
        }

        public ObservableCollection<DataVersion<TData>> BackgroundData { get; private set; }

        public EditModel<TItem, TData,TViewModel> Model {
            get {
                // Created lazily on first access; ResetModel drops it so that the next access
                // rebuilds it from the overview.
                if (_v == null) {
                    _v = new EditModel<TItem, TData,TViewModel>(_ov, new Func<int, TData>(GetBackgroundData));
                }
                return _v;
            }
        }
        private EditModel<TItem,TData,TViewModel> _v;
        /// <summary>
        /// if True, an edit model has been assigned to this item.
        /// </summary>
        public bool HasModel {
            get { return _v != null; }
        }
        private IDataProvider<TItem, TData> _prov;

        #endregion

        private object _backgrounddatalock = new object();

    
        /// <summary>
        /// resets the model of the dataobject.
        /// </summary>
        public void ResetModel() {
            _v = null;            
        }

    }
   

    /// <summary>
    /// Class describing ContainerConflicts.
    /// </summary>
    /// <typeparam name="TItem"></typeparam>
    /// <typeparam name="TData"></typeparam>
    public class ContainerConflict<TItem, TData,TViewModel> : Notifier where TItem : IItem
                                                                    where TData : IData, ICloneable, IEquatable<TData>, IEquatableContent<TData>,new()
                                                                    where TViewModel : NotifyObject<TData>{
        
        #region Constructor and Fields
        /// <summary>
        /// Constructs a new container conflict.
        /// </summary>
        /// <param name="d">Description</param>
        /// <param name="pi">proposed item</param>
        /// <param name="cand">candidate list</param>
        public ContainerConflict(ConflictType d, TItem pi, TData pid, List<Candidate> cand) {
            this.ID = Guid.NewGuid();
            this.Description = d;
            this.ProposedItem = pi;
            this.ProposedItemData = pid;
            this.Candidates = cand;

            
        }
       
        /// <summary>
        /// Returns the id of the conflict
        /// </summary>
        public Guid ID { get; private set; }
        /// <summary>
        /// Returns the type of the conflict.
        /// </summary>
        public ConflictType Description { get; private set; }
        /// <summary>
        /// returns the proposed item to resolve the conflict.
        /// </summary>
        public TItem ProposedItem { get; private set; }
        /// <summary>
        /// returns ProposedItem's data.
        /// </summary>
        public TData ProposedItemData { get; private set; }
        /// <summary>
        /// Lists item candidates that caused the conflict.
        /// </summary>
        public List<Candidate> Candidates { get; private set; }

        /// <summary>
        /// Candidate DataObject that is correlated with the conflict (if it is supposed to be replaced or overwritten).
        /// </summary>
        private int _selcandidateIndex;
        public int SelectedCandidateIndex { get { return _selcandidateIndex; } set { _selcandidateIndex = value; OnPropertyChanged("SelectedCandidateIndex"); } }

        #endregion
        public class Candidate {
            public Item<TItem, TData,TViewModel> ListItem { get; private set; }
            public bool SharesContent { get; private set; }
            public int Version {get;private set;}
            public Candidate(Item<TItem, TData,TViewModel> li, bool cont,int v) {
                this.ListItem = li; this.SharesContent = cont;
                Version = v;
            }
            
            /// <summary>
            /// A candidate that shares content wins; otherwise the higher version wins. Both
            /// candidates must refer to the same list item.
            /// </summary>
            internal bool IsBetterThan(Candidate c) {
                if (ListItem != c.ListItem) throw new ArgumentException("candidates don't share listitem");
                if (SharesContent != c.SharesContent) return this.SharesContent;
                else return Version > c.Version;
                
            }
        }
    }
    
}
