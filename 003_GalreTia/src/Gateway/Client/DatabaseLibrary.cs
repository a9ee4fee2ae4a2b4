/*
 * Keeps one observable list of overview entries for items that can sit in a database, the program
 * and the project at once, plus a cache of full item data and of editable item models. The host
 * supplies every database and storage operation as delegates. Each refresh first withdraws one
 * location from the stale entries and then merges in the new ones, matching entries either by ID
 * and Version or through the supplied correspondence test. Editing goes through ItemModel, whose
 * CanCommit notifications mark the matching overview entries as edited. SaveItem then commits the
 * model and calls the save or delete delegate for each location the item kept, gained or lost.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Reflection;
using GalreTia.UBSM.General;

namespace GalreTia.Gateway.Client
{
    public class DatabaseLibrary<TOverview, TItem, TItemData> : Notifier, IDatabaseLibrary
        where TOverview : IOverviewItem, new()
        where TItem : NotifyObject<TItemData>, new()
        where TItemData : Data.IDatabaseLibraryItemData<TItemData>, new()
    {
        #region Logging
        /// <summary>
        /// Optional loggers; either may be null, in which case the matching Log call does nothing.
        /// </summary>
        private readonly Action<string> _logDebug, _logTrace;
        /// <summary>
        /// With no argument, CallerMemberName fills message with the calling method's name, so
        /// LogDebug() records which method ran.
        /// </summary>
        private void LogDebug([CallerMemberName]string message = "") { if (_logDebug != null) _logDebug(message); }
        private void LogTrace([CallerMemberName]string message = "") { if (_logTrace != null) _logTrace(message); }
        #endregion

        #region Database functions
        /// <summary>
        /// Checked before every database read or write; when it returns false the database refresh
        /// only removes entries and SaveItem skips the database save and delete.
        /// </summary>
        private Func<bool> _dbIsRunning;
        private string _title;
        #endregion

        /// <summary>
        /// The setter raises PropertyChanged so bound views pick up the new title.
        /// </summary>
        public string Title { get { return _title; } set { _title = value; OnPropertyChanged("Title"); } }

        #region Loaded Items
        /// <summary>
        /// _getDBOverview lists what the database holds; _createoverviewfromitem builds an overview
        /// entry from full item data.
        /// </summary>
        private Func<List<TOverview>> _getDBOverview;
        private Func<TItemData, TOverview> _createoverviewfromitem;

        /// <summary>
        /// Cache of full item data, searched linearly with _isCorrespondingItem. An overview entry
        /// need not have an element here: outside Complete mode, database entries are loaded on
        /// demand.
        /// </summary>
        private List<TItemData> _items;
        /// <summary>
        /// Models handed out by RequestItemModel; one is dropped whenever its underlying data is
        /// replaced, so the next request builds a fresh model.
        /// </summary>
        private List<ItemModel> _bufferedmodels;
        /// <summary>
        /// Decides whether a data item belongs to an overview entry; every lookup across the three
        /// lists depends on it.
        /// </summary>
        private Func<TOverview, TItemData, bool> _isCorrespondingItem;
        private Func<Guid, TItemData> _getDBItem;
        /// <summary>
        /// Save and delete delegates; each one is checked for null before it is called, so the host
        /// may pass null for any of them.
        /// </summary>
        private Action<TItemData> _saveItemInDB, _saveItemInProgram, _saveItemInProject;
        private Action<TItemData> _deleteItemInDB, _deleteItemInProgram, _deleteItemInProject;
        #endregion

        /// <summary>
        /// Reset assigns a new instance here and the private setter raises no notification, so
        /// anyone holding the previous collection keeps seeing the old contents.
        /// </summary>
        public ObservableCollection<TOverview> Overview { get; private set; }
        /// <summary>
        /// Complete makes database refreshes load full data for every new database entry at once;
        /// other modes leave that data to be fetched later by RequestItem.
        /// </summary>
        public DatabaseItemOptions DatabaseItemMode { get; private set; }

        #region Construction
        public DatabaseLibrary(
            Action<string> logDebug, Action<string> logTrace,
            Func<bool> dbconnected,
            Func<List<TOverview>> getdatabaseoverview, Func<TItemData, TOverview> createoverviewfromitem, Func<Guid, TItemData> getdatabaseitem, Func<TOverview, TItemData, bool> isCorrespondingData,
            Action<TItemData> saveInDB, Action<TItemData> saveInProgram, Action<TItemData> saveInProject,
            Action<TItemData> delInDB, Action<TItemData> delInProgram, Action<TItemData> delInProject,
            DatabaseItemOptions itemmode = DatabaseItemOptions.Complete)
        {
            Title = "unknown database";

            DatabaseItemMode = itemmode;

            _logDebug = logDebug;
            _logTrace = logTrace;

            _dbIsRunning = dbconnected;
            _getDBOverview = getdatabaseoverview;
            _createoverviewfromitem = createoverviewfromitem;
            _getDBItem = getdatabaseitem;
            _isCorrespondingItem = isCorrespondingData;

            _saveItemInDB = saveInDB;
            _saveItemInProgram = saveInProgram;
            _saveItemInProject = saveInProject;

            _deleteItemInDB = delInDB;
            _deleteItemInProgram = delInProgram;
            _deleteItemInProject = delInProject;

            // Reset must come last: it creates the three collections every other member uses.
            Reset();
        }
        #endregion

        /// <summary>
        /// Turns a change trace into undo arguments by walking Origin from its last entry to its
        /// first. Each entry adds the sender's type name, then the value of a public instance
        /// property named ID in any letter case if there is one, then the property name. Example:
        /// Origin [A with ID 7 changing Child, B without ID changing Name] gives {B's type, "Name",
        /// A's type, 7, "Child"}.
        /// </summary>
        private static object[] CreateUndoArgumentsFromTrace(PropertyChangedEventArgsWithTracking e)
        {
            List<PropertyChangedEventArgsWithTracking.Trace> trace = e.Origin;

            List<object> args = new List<object>();

            for (int i = 0; i < trace.Count; i++)
            {
                PropertyChangedEventArgsWithTracking.Trace tr = trace[trace.Count - 1 - i];

                Type sndr = tr.Sender.GetType();

                args.Add(sndr.ToString());

                PropertyInfo idpi = sndr.GetProperty("ID", BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);
                if (idpi != null) args.Add(idpi.GetValue(tr.Sender, null));
                
                args.Add(tr.PropertyName);
            }

            return args.ToArray();
        }

        /// <summary>
        /// Guards Overview, _items and _bufferedmodels. The C# lock is re-entrant, so
        /// RequestItemModel can hold it and still call RequestItem, which locks again on the same
        /// thread.
        /// </summary>
        private object _itemslock = new object();

        public void Reset()
        {
            PerformThreadSafeAction(ResetImpl);
        }

        #region ResetImpl
        /// <summary>
        /// Discards all cached data and buffered models; ItemModel instances already handed out
        /// live on but are no longer found by RequestItemModel.
        /// </summary>
        private void ResetImpl()
        {
            Overview = new ObservableCollection<TOverview>();

            _items = new List<TItemData>();
            _bufferedmodels = new List<ItemModel>();
        }
        #endregion

        #region AddItem - comment
        /// <summary>
        /// Registers data the host already holds, tagged with the given location (Project by
        /// default).
        /// </summary>
        public void AddItem(TItemData itm, ItemLocation location = ItemLocation.Project)
        {
            PerformThreadSafeAction(() => AddItemImpl(itm, location));
        }
        #endregion
        #region AddItemImpl
        private void AddItemImpl(TItemData itm, ItemLocation location)
        {
            // The new entry is built mainly to read its ID and Version; it is added only if no
            // existing entry has the same ID and Version.
            TOverview ov = _createoverviewfromitem(itm);
            ov.Location = location;

            TOverview current = default(TOverview);
            bool found = false;
            int i = 0;
            while (!found && i < Overview.Count)
            {
                current = Overview[i++];

                found = ov.ID == current.ID && ov.Version == current.Version;
            }

            if (found)
            {
                found = false;
                i = 0;
                // When the matching entry already has corresponding cached data, that data is kept
                // and itm is dropped; itm is stored only when nothing corresponds.
                while (!found && i < _items.Count)
                {
                    TItemData item = _items[i++];
                    found = _isCorrespondingItem(current, item);
                }

                if (!found) _items.Add(itm);

                // Merges the flag, e.g. a Database entry added again with Project becomes
                // Database|Project.
                current.Location |= location;
            }
            else
            {
                _items.Add(itm);
                Overview.Add(ov);
            }
        }
        #endregion

        #region RequestModel
        //Locked
        public TItemData RequestItem(TOverview ov)
        {
            return PerformThreadSafeFunction(() => RequestItemImpl(ov));
        }
        #endregion
        #region RequestModelImpl
        /// <summary>
        /// Returns the cached data for ov, otherwise loads it from the database and caches it.
        /// Loading happens only when the location is exactly Database. An uncached Database|Project
        /// entry, or any other uncached entry, gives default (null for reference types).
        /// </summary>
        private TItemData RequestItemImpl(TOverview ov)
        {
            TItemData output = default(TItemData);

            bool found = false;
            int i = 0;
            while (!found && i < _items.Count)
            {
                TItemData current = _items[i++];
                found = _isCorrespondingItem(ov, current);

                if (found)
                    output = current;
            }

            if (!found && ov.Location == ItemLocation.Database)
            {
                output = _getDBItem(ov.ID);
                _items.Add(output);
            }

            return output;
        }
        #endregion

        #region RemoveOldItems
        /// <summary>
        /// Withdraws one location from every entry. An entry whose location is exactly loc is
        /// removed, together with its first corresponding data item and, when that item exists, its
        /// buffered model. An entry that has loc among other flags only loses that flag; the XOR
        /// clears it because the test just showed it is set. Example with Program: a Program entry
        /// disappears, while a Program|Database entry becomes Database.
        /// </summary>
        private void RemoveOldItems(ItemLocation loc)
        {
            int i = 0;
            while (i < Overview.Count)
            {
                TOverview ovm = Overview[i++];

                if (ovm.Location == loc)
                {
                    int j = 0;
                    bool found = false;
                    while (!found && j < _items.Count)
                    {
                        TItemData item = _items[j++];
                        found = _isCorrespondingItem(ovm, item);

                        if (found)
                        {
                            // --j points back at the found item; the loop then ends because found
                            // is true.
                            _items.RemoveAt(--j);
                            RemoveItemModel(ovm);
                        }
                    }

                    // The entry goes even when no data was cached; --i undoes the increment so the
                    // element that slides into this slot is checked next.
                    Overview.RemoveAt(--i);
                }
                else if ((ovm.Location & loc) == loc)
                    ovm.Location ^= loc;

            }
        }
        #endregion
        #region AddNewItems
        /// <summary>
        /// Merges a fresh list for loc, run right after RemoveOldItems. Each item is matched to an
        /// entry by _isCorrespondingItem. A matching entry gains loc; an item with no match gets a
        /// new entry that holds only loc, and the item is cached.
        /// </summary>
        private void AddNewItemsImpl(ItemLocation loc, IEnumerable<TItemData> newlist)
        {
            foreach (TItemData item in newlist)
            {
                TOverview currov = default(TOverview);
                bool found = false;
                for (int i = 0; !found && i < Overview.Count; )
                {
                    TOverview o = Overview[i++];
                    found = _isCorrespondingItem(o, item);

                    if (found)
                        currov = o;
                }

                // currov stays at its default when no entry matched, so this test separates the
                // merge case from the new-entry case.
                if (currov != null)
                {
                    currov.Location |= loc;

                    found = false;
                    int j = 0;
                    while (!found && j < _items.Count)
                    {
                        TItemData currdt = _items[j++];

                        found = _isCorrespondingItem(currov, currdt);
                    }

                    // A cached item is replaced by the new one, and its model dropped, only when
                    // the entry is not in the database, so database data takes priority. Example:
                    // refreshing from the program keeps the database data of a Database|Program
                    // entry.
                    if (found)
                    {
                        if (!currov.ContainsLocation(ItemLocation.Database))
                        {
                            _items[--j] = item;
                            RemoveItemModel(currov);
                        }
                    }
                    else
                    {
                        // With nothing cached, a database entry loads its database version instead
                        // of taking the supplied item.
                        if (currov.ContainsLocation(ItemLocation.Database)) _items.Add(_getDBItem(currov.ID));
                        else _items.Add(item);
                    }
                }
                else
                {
                    currov = _createoverviewfromitem(item);
                    currov.Location = loc;
                    
                    Overview.Add(currov);
                    _items.Add(item);
                }
            }
        }
        #endregion

        public void RefreshAllDatabaseItems()
        {
            PerformThreadSafeAction(RefreshAllDatabaseItemsImpl);
        }
        #region RefreshAllDatabaseItemsImpl
        /// <summary>
        /// RemoveOldItems first drops database-only entries and clears the Database flag on mixed
        /// ones. Each entry the database reports is then matched by ID and Version, gets the flag
        /// back and has its cached data reloaded. If the database is not running, only the removal
        /// happens, so database-only entries vanish.
        /// </summary>
        private void RefreshAllDatabaseItemsImpl()
        {
            LogDebug();

            RemoveOldItems(ItemLocation.Database);

            if (_dbIsRunning())
            {
                List<TOverview> dbov = _getDBOverview();
                foreach (TOverview ovm in dbov)
                {
                    // Tagged Database now, so it is ready to be added as it stands when no match
                    // exists.
                    ovm.Location = ItemLocation.Database;

                    int i = 0;
                    bool found = false;
                    while (!found && i < Overview.Count)
                    {
                        TOverview curr = Overview[i++];

                        found = curr.ID == ovm.ID && curr.Version == ovm.Version;

                        if (found)
                        {
                            curr.Location |= ItemLocation.Database;

                            int j = 0;
                            bool found2 = false;
                            while (!found2 && j < _items.Count)
                            {
                                TItemData cdt = _items[j++];
                                found2 = _isCorrespondingItem(curr, cdt);

                                if (found2)
                                {
                                    TItemData nwi = _getDBItem(curr.ID);
                                    // Fresh database data replaces the cached copy and the model
                                    // is dropped, so later models are built on the new data; found
                                    // and found2 end both loops.
                                    _items[--j] = nwi;
                                    RemoveItemModel(curr);
                                }
                            }
                        }
                    }

                    if (!found)
                    {
                        Overview.Add(ovm);

                        // Outside Complete mode the data stays uncached; RequestItem loads it
                        // later because the new entry's location is exactly Database.
                        if (DatabaseItemMode == DatabaseItemOptions.Complete)
                        {
                            _items.Add(_getDBItem(ovm.ID));
                        }
                    }
                }
            }
        }
        #endregion

        public void RefreshDatabaseItem(Guid id)
        {
            PerformThreadSafeAction(() => RefreshDatabaseItemImpl(id));
        }
        #region RefreshDatabaseItemImpl
        /// <summary>
        /// Reloads one item by ID and merges it. The fetched entry replaces an existing one only
        /// when that entry has the same ID and a Version exactly one lower, e.g. local v3 and
        /// database v4; otherwise the fetched entry is added as another entry. Nothing happens if
        /// the database is not running or returns null.
        /// </summary>
        private void RefreshDatabaseItemImpl(Guid id)
        {
            TItemData dt = default(TItemData);

            if (_dbIsRunning()) dt = _getDBItem(id);

            if (dt != null)
            {
                TOverview ovm = _createoverviewfromitem(dt);
                ovm.Location = ItemLocation.Database;
                
                bool found = false;
                int i = 0;
                TOverview curr = default(TOverview);
                while (!found && i < Overview.Count)
                {
                    TOverview ov = Overview[i++];

                    found = ov.ID == ovm.ID && ov.Version + 1 == ovm.Version;

                    if (found)
                    {
                        curr = ov;
                    }
                }

                if (curr != null)
                {
                    // The old model is dropped, the new entry inherits the old location flags and
                    // takes the old slot. i - 1 is that slot because the loop increments i before
                    // the match stops it.
                    RemoveItemModel(curr);

                    ovm.Location |= curr.Location;
                    Overview[i - 1] = ovm;

                    found = false;
                    i = 0;
                    while (!found && i < _items.Count)
                    {
                        TItemData crd = _items[i++];

                        found = _isCorrespondingItem(curr, crd);

                        // The old version's data is overwritten in place; if none was cached, it
                        // is added only in Complete mode.
                        if (found) _items[--i] = dt;
                    }

                    if (!found && DatabaseItemMode == DatabaseItemOptions.Complete) _items.Add(dt);
                }
                else
                {
                    Overview.Add(ovm);
                    if (DatabaseItemMode == DatabaseItemOptions.Complete) _items.Add(dt);
                }

                // DatabaseStatus vs. Location
                if (ovm.DatabaseStatus != DatabaseStatus.Visible)
                {
                    // An item the database reports as anything but Visible loses its Database
                    // flag; if that leaves the entry at Unused, its data and the entry itself are
                    // removed.
                    ovm.Location &= ~ItemLocation.Database;

                    if (ovm.Location == ItemLocation.Unused)
                    {
                        found = false;
                        i = 0;
                        while (!found && i < _items.Count)
                        {
                            TItemData crd = _items[i++];

                            found = _isCorrespondingItem(ovm, crd);

                            if (found) _items.RemoveAt(--i);
                        }

                        Overview.Remove(ovm);
                    }
                }

                // Program and project copies receive the fetched data for each location still on
                // the entry; an entry removed above is Unused and gets neither.
                if ((ovm.Location & ItemLocation.Program) == ItemLocation.Program && _saveItemInProgram != null)
                    _saveItemInProgram(dt);

                if ((ovm.Location & ItemLocation.Project) == ItemLocation.Project && _saveItemInProject != null)
                    _saveItemInProject(dt);
            }
        }
        #endregion

        #region RefreshAllProgramItems
        public void RefreshAllProgramItems(IEnumerable<TItemData> newlist)
        {
            LogDebug();

            PerformThreadSafeAction(() => RefreshAllItemsImpl(ItemLocation.Program, newlist));
        }
        #endregion
        #region RefreshAllProjectItems
        public void RefreshAllProjectItems(IEnumerable<TItemData> newlist)
        {
            LogDebug();

            PerformThreadSafeAction(() => RefreshAllItemsImpl(ItemLocation.Project, newlist));
        }
        #endregion
        /// <summary>
        /// Removing before adding means an item missing from newlist loses this location, and an
        /// item still in it gets the location back. Example: a Program|Database entry absent from
        /// the new program list ends as Database only.
        /// </summary>
        private void RefreshAllItemsImpl(ItemLocation itemLocation, IEnumerable<TItemData> newlist)
        {
            RemoveOldItems(itemLocation);
            AddNewItemsImpl(itemLocation, newlist);
        }

        #region RemoveItemModel
        /// <summary>
        /// Drops the first model whose saved item corresponds to ov; with no match it does nothing.
        /// </summary>
        private void RemoveItemModel(TOverview ov)
        {
            int j = 0;
            bool found = false;
            while (!found && j < _bufferedmodels.Count)
            {
                ItemModel itoov = _bufferedmodels[j++];
                found = _isCorrespondingItem(ov, itoov.SavedState.Item);

                if (found)
                {
                    _bufferedmodels.RemoveAt(--j);
                }
            }
        }
        #endregion
        
        #region SaveItem
        /// <summary>
        /// Does nothing unless ovitm.Edited is set, which the CanCommit handler does. Only the
        /// cache update holds the lock; Commit and the save and delete delegates run outside it.
        /// </summary>
        public void SaveItem(TOverview ovitm)
        {
            if (ovitm.Edited)
            {
                ItemModel itm = RequestItemModel(ovitm);

                if (itm.CanCommit)
                {
                    #region Commit to database and change database information along the way
                    ItemModel.DataProvider og = itm.SavedState;
                    // The pre-edit location is captured before Commit overwrites SavedState; the
                    // delegate choice below needs both the old and the new location.
                    ItemLocation origLoc = og.Location;

                    ItemModel.StateProvider cp = itm.CurrentState;
                    TItem currentitem = cp.Item;

                    // Commit raises CanCommit, which BufferedItemModel_PropertyChanged handles for
                    // the matching entries; the lines below then set Location, State and the edit
                    // flags explicitly.
                    itm.Commit();

                    ovitm.Location = cp.Location;
                    ovitm.State = ItemState.Existing;

                    ovitm.Edited = false;
                    ovitm.DataEdited = false;

                    // Commit replaces SavedState only, so currentitem, read before it, is still
                    // the working item the overview copies from.
                    ovitm.SyncWithItem(currentitem.Data);
                    #endregion
                    #region Change item list
                    bool found = false;
                    int k = 0;
                    lock (_itemslock)
                    {
                        while (!found && k < _items.Count)
                        {
                            TItemData item = _items[k++];
                            found = _isCorrespondingItem(ovitm, item);

                            // The cache receives the committed clone, not the working copy, so
                            // further edits in the model leave cached data alone.
                            if (found)
                                _items[--k] = itm.SavedState.Item;
                        }

                        // After the in-place replacement, k is the found index again, so
                        // RemoveAt(k) removes a deleted item's data.
                        if (found && ovitm.Location == ItemLocation.Unused)
                            _items.RemoveAt(k);

                        if (ovitm.Location == ItemLocation.Unused)
                            Overview.Remove(ovitm);
                    }

                    // By this point the model has been committed and the overview entry updated or
                    // removed.
                    if (!found) throw new Exception("The old item couldn't be found in the list");
                    #endregion

                    #region Save it in project if necessary
                    // Each location follows one rule: present after the edit means save, present
                    // only before it means delete. Example: Project|Database changed to Database
                    // saves to the database and deletes from the project.
                    if (ovitm.ContainsLocation(ItemLocation.Project))
                    {
                        if (_saveItemInProject != null)
                            _saveItemInProject(itm.SavedState.Item);
                    }
                    else if ((origLoc & ItemLocation.Project) == ItemLocation.Project)
                    {   // Old state contained project item, but new not
                        if (_deleteItemInProject != null)
                            _deleteItemInProject(itm.SavedState.Item);
                    }
                    #endregion
                    #region Save it in program if necessary

                    if (ovitm.ContainsLocation(ItemLocation.Program))
                    {
                        if (_saveItemInProgram != null)
                            _saveItemInProgram(itm.SavedState.Item);
                    }
                    else if ((origLoc & ItemLocation.Program) == ItemLocation.Program)
                    {   // Old state contained program item, but new not
                        if (_deleteItemInProgram != null)
                            _deleteItemInProgram(itm.SavedState.Item);
                    }
                    #endregion
                    #region Save it in database if necessary
                    // Database writes and deletes also require a running database; when it is down
                    // they are skipped, although the local state has already changed.
                    if (ovitm.ContainsLocation(ItemLocation.Database))
                    {
                        if (_saveItemInDB != null && _dbIsRunning())
                            _saveItemInDB(itm.SavedState.Item);
                    }
                    else if ((origLoc & ItemLocation.Database) == ItemLocation.Database && _deleteItemInDB != null && _dbIsRunning())
                    {   // Old state contained database item, but new not
                        _deleteItemInDB(itm.SavedState.Item);
                    }

                    #endregion
                }

                // Cleared even when the model had nothing to commit.
                ovitm.Edited = false;
                ovitm.DataEdited = false;
            }
        }
        #endregion

        #region DeleteItem
        /// <summary>
        /// A delete is a save with location Unused. Setting the location raises notifications
        /// through StateProvider, ItemModel and BufferedItemModel_PropertyChanged that set
        /// ovitm.Edited, which SaveItem requires. SaveItem then deletes the item from every
        /// location it had and drops it from the lists.
        /// </summary>
        public void DeleteItem(TOverview ovitm)
        {
            ItemModel itmdl = RequestItemModel(ovitm);

            itmdl.CurrentState.Location = ItemLocation.Unused;

            SaveItem(ovitm);
        }
        #endregion
        #region RequestItemModel
        /// <summary>
        /// Returns the buffered model whose working item corresponds to ov; otherwise it builds one
        /// from RequestItem, buffers it and subscribes to it. Returns null when RequestItem finds
        /// no data. The trace text is built on every call, even without a trace logger.
        /// </summary>
        public ItemModel RequestItemModel(TOverview ov)
        {
            LogDebug();
            LogTrace("Getting an ItemModel for " + ov.Name.Default + Environment.NewLine
                + "{" + ov.ID + "}.v" + ov.Version + Environment.NewLine
                + "In database: " + ((ov.Location & ItemLocation.Database) == ItemLocation.Database) + Environment.NewLine
                + "In program: " + ((ov.Location & ItemLocation.Program) == ItemLocation.Program) + Environment.NewLine
                + "In project: " + ((ov.Location & ItemLocation.Project) == ItemLocation.Project) + Environment.NewLine);

            lock (_itemslock)
            {
            int i = 0;
            while (i < _bufferedmodels.Count)
            {
                ItemModel bufferedModel = _bufferedmodels[i++];

                // Matched on the working state, whereas RemoveItemModel matches on the saved
                // state.
                if (_isCorrespondingItem(ov, bufferedModel.CurrentState.Data.Item))
                    return bufferedModel;
            }



            TItemData itm = RequestItem(ov);

            if (itm != null)
            {
                // The entry's current location and state become the model's committed snapshot.
                ItemModel newModel = new ItemModel(itm, ov.Location, ov.State);
                _bufferedmodels.Add(newModel);

                // Without this subscription, edits in the model would never mark the overview
                // entry as Edited.
                newModel.PropertyChanged += BufferedItemModel_PropertyChanged;

                return newModel;
            }

            return null;
            }
        }
        #endregion

        /// <summary>
        /// Only CanCommit is handled. Every entry corresponding to the model's working item is
        /// updated: Edited mirrors CanCommit and Location follows the working location. DataEdited
        /// is true only when the working data differs from the committed data, so a location-only
        /// change leaves it false.
        /// </summary>
        private void BufferedItemModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ItemModel itm = sender as ItemModel;

            if (itm != null)
            {
                switch (e.PropertyName)
                {
                    case "CanCommit":
                        foreach (TOverview ov in Overview)
                        {
                            if (_isCorrespondingItem(ov, itm.CurrentState.Data.Item))
                            {
                                ov.Edited = itm.CanCommit;
                                ov.Location = itm.CurrentState.Location;
                                TItemData item = itm.CurrentState.Item.Data;
                                ov.DataEdited = !item.Equals(itm.SavedState.Item);
                            }
                        }
                        break;
                }
            }
        }

        #region Thread-safe Execution
        /// <summary>
        /// SaveItem and RequestItemModel take the lock directly, and DeleteItem relies on them; the
        /// other public list operations enter it through these two helpers.
        /// </summary>
        private void PerformThreadSafeAction(Action actionImpl)
        {
            lock (_itemslock)
            {
                actionImpl();
            }
        }

        /// <summary>
        /// Same as above, but returns the value computed inside the lock.
        /// </summary>
        private TResult PerformThreadSafeFunction<TResult>(Func<TResult> functionImpl)
        {
            TResult result;
            lock (_itemslock)
            {
                result = functionImpl();
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Edit session for one item. SavedState is the last committed snapshot and CurrentState a
        /// working copy whose changes are recorded for undo and redo; CanCommit tells whether the
        /// two differ.
        /// </summary>
        public class ItemModel : Notifier
        {
            private UndoRedoEngine<DataProvider> _undoredo;

            private DataProvider _ss;
            public DataProvider SavedState { get { return _ss; } set { _ss = value; OnPropertyChanged("SavedState"); } }

            public StateProvider CurrentState { get; private set; }

            #region Construction
            public ItemModel(TItemData originalitem, ItemLocation loc, ItemState state)
            {
                SavedState = new DataProvider()
                {
                    Item = originalitem,
                    Location = loc,
                    State = state
                };
                
                // The working copy is a clone, so edits leave SavedState untouched until Commit.
                CurrentState = new StateProvider()
                {
                    Data = (DataProvider)this.SavedState.Clone()
                };

                _undoredo = new UndoRedoEngine<DataProvider>(CurrentState);
                // Only CanUndo and CanRedo are passed on, so bindings to this model see them
                // change.
                _undoredo.PropertyChanged += delegate(object s, PropertyChangedEventArgs e) 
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
                // The first snapshot is taken before recording is switched on, so no change
                // notification raised up to that point adds an undo step.
                _undoredo.SaveState("Loaded", new object[0], false);
                _undoredosavestateactive = true;
            }

            #endregion

            /// <summary>
            /// True when there is no snapshot, or when the working copy differs in location, state
            /// or item data.
            /// </summary>
            public bool CanCommit { get { return SavedState == null || !CurrentState.Data.Equals(SavedState); } }
            public bool CanUndo { get { return _undoredo.CanUndo; } }
            public bool CanRedo { get { return _undoredo.CanRedo; } }

            private bool _undoredosavestateactive;

            private void CurrentState_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Changes made while the engine replays an undo or redo add no new step. Only the
                // exact type PropertyChangedEventArgsWithTracking gets trace arguments; a derived
                // type falls to the plain branch.
                if (_undoredosavestateactive && !_undoredo.Executing)
                {
                    if (e.GetType() == typeof(PropertyChangedEventArgsWithTracking))
                    {
                        _undoredo.SaveState("EditInformation", CreateUndoArgumentsFromTrace(e as PropertyChangedEventArgsWithTracking), true);
                    }
                    else
                    {
                        _undoredo.SaveState("EditInformation", new object[] { e.PropertyName }, true);
                    }
                }

                // Raised for every change, including undo and redo, since each one can alter the
                // difference from the saved state.
                OnPropertyChanged("CanCommit");
            }

            internal void Commit()
            {
                if (CanCommit)
                {
                    // Cloned again, so the new snapshot is separate from the object still being
                    // edited.
                    SavedState = (DataProvider)CurrentState.Data.Clone();
                    OnPropertyChanged("CanCommit");
                }
            }

            public void Undo()
            {
                // One step per call; with nothing left to undo or redo, the call does nothing.
                if (_undoredo.CanUndo) _undoredo.ExecuteUndo(1);
            }
            public void Redo()
            {
                if (_undoredo.CanRedo) _undoredo.ExecuteRedo(1);
            }

            /// <summary>
            /// Value held by both states: item data plus its location flags and item state.
            /// </summary>
            public class DataProvider : ICloneable, IEquatable<DataProvider>
            {
                public TItemData Item { get; set; }

                public ItemLocation Location { get; set; }
                public ItemState State { get; set; }

                #region ICloneable Members

                public object Clone()
                {
                    // Item is deep-copied through its own Clone, so Item must not be null here.
                    return new DataProvider()
                    {
                        Item = (TItemData)Item.Clone(),
                        Location = Location,
                        State = State,
                    };
                }

                #endregion

                #region IEquatable<DataProvider> Members

                /// <summary>
                /// Location and State are compared first; the item's own Equals decides only when
                /// both match.
                /// </summary>
                public bool Equals(DataProvider other)
                {
                    if (Location == other.Location && State == other.State)
                    {
                        return Item.Equals(other.Item);
                    }
                    return false;
                }

                #endregion
            }

            /// <summary>
            /// Notifying wrapper around the working DataProvider. Location and State write through
            /// to the wrapped object and raise PropertyChanged, which drives undo recording and the
            /// CanCommit notification in ItemModel.
            /// </summary>
            public class StateProvider : NotifyObject<DataProvider>
            {
                public TItem Item { get; private set; }
                public ItemLocation Location { get { return _data.Location; } set { _data.Location = value; OnPropertyChanged("Location"); } }
                public ItemState State { get { return _data.State; } set { _data.State = value; OnPropertyChanged("State"); } }
            }
        }
    }
}
