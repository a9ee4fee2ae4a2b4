/*
 * Builds one merged list of items from three sources (database, program and project), finds
 * clashes between them and keeps the clashes as conflicts for the user to settle. Load, Reload and
 * most edits only queue work on the request queue, so merging runs in the order the calls were
 * made. Each incoming item goes through TryAddOrMergeItem: it joins the list entry with the same
 * ID (which history rule applies depends on whether each side has a history), becomes a
 * possible-duplicate conflict, or is added as a new entry. Saves send the edited data to the
 * database or to the program and project locations named in the item's location flags, and
 * ResolveConflict applies the user's choice for a recorded conflict.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Collections.ObjectModel;


using GalreTia.UBSM.Asserts;

using GalreTia.Gateway.Core.Contracts.OnlineChecking;
using GalreTia.Gateway.Core.Contracts.Versioning;
using GalreTia.Gateway.Core.Contracts;
using GalreTia.Gateway.Core.Operations;
using System.Collections.Generic;
using GalreTia.Gateway.Core.Reporting;
using GalreTia.UBSM;
using System.Linq;

namespace GalreTia.Gateway.Client
{
    using Math = System.Math;
    public partial class DataContainer<TItem, TData, TViewModel> : Notifier, IDataContainer
        where TItem : IItem
        where TData : IData, ICloneable, IEquatable<TData>, IEquatableContent<TData>, IHasheable, new()
        where TViewModel : NotifyObject<TData>
    {
        #region Private Declarations
        
        /// <summary>
        /// Every load, reload, add, update, clear and add-as-new resolution runs as a queued action
        /// here, one after another, in the order it was queued.
        /// </summary>
        private RequestQueue _requestqueue;
        /// <summary>
        /// Source of all item data and the only channel for reading and saving items at the
        /// database, program and project locations.
        /// </summary>
        private IDataProvider<TItem, TData> _provider;

        private string _title;

        #endregion
        #region Public Properties

        /// <summary>
        /// does nothing but identify the list
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        /// <summary>
        /// all the overview items
        /// </summary>
        public ObservableCollection<Item<TItem, TData, TViewModel>> Items {get; private set;}
        /// <summary>
        /// Set once in the constructor; anything other than Complete makes LoadDatabaseItems add
        /// database items without their data, which is then fetched later when a merge needs it.
        /// </summary>
        public DataContainerItemOptions ItemMode { get; private set; }

        #endregion

        /// <summary>
        /// Loading is not started here; call Load to queue the three source loads.
        /// </summary>
        public DataContainer(IDataProvider<TItem, TData> provider, DataContainerItemOptions itemmode = DataContainerItemOptions.Complete)
        {
            _requestqueue = new RequestQueue();
            _provider = provider;
            Items = new ObservableCollection<Item<TItem, TData, TViewModel>>();
            this.ItemMode = itemmode;
            this.UnresolvedConflicts = new ObservableCollection<ContainerConflict<TItem, TData, TViewModel>>();
        }
        #region Private Methods

        private readonly object _conflictlock = new object();
        /// <summary>
        /// Only the add is done under _conflictlock, so conflicts found in queued work are appended
        /// one at a time.
        /// </summary>
        void AddConflict(ConflictType descr, TItem itm, TData data, List<ContainerConflict<TItem, TData, TViewModel>.Candidate> candidates)
        {
            lock(this._conflictlock)
            {
                this.UnresolvedConflicts.Add(new ContainerConflict<TItem, TData, TViewModel>(descr, itm, data, candidates));
            }
        }

        /// <summary>
        /// Flag test: true only when every bit of testlocation is set in reflocation. For example,
        /// Program|Project contains Program, but does not contain Program|Database.
        /// </summary>
        private bool ContainsLocation(ItemLocation reflocation, ItemLocation testlocation)
        {
            return (reflocation & testlocation) == testlocation;
        }

        /// <summary>
        /// Database items come in with their stored version and, through TryAddOrMergeItem, become
        /// the reference entries that program and project items are merged into when Load runs
        /// first.
        /// </summary>
        private void LoadDatabaseItems()
        {
            List<TItem> databaseitems = this._provider.GetDatabaseItems();
            foreach(TItem itm in databaseitems)
            {
                // Outside Complete mode this passes default(TData), so TryAddOrMergeItem adds the
                // entry with an empty BackgroundData.
                TData data = (ItemMode != DataContainerItemOptions.Complete ? default(TData) : this._provider.GetDatabaseItemData(itm.ID, itm.Version));

                TryAddOrMergeItem(itm,data);
            }
        }
        /// <summary>
        /// Program data holds no separate item record, so the provider builds one tagged with the
        /// Program location and the Existing state.
        /// </summary>
        private void LoadProgramItems()
        {
            List<TData> items = this._provider.GetProgramItemDatas();
            foreach (TData data in items)
            {
                TryAddOrMergeItem(this._provider.CreateItem(data, ItemLocation.Program, ItemState.Existing), data);
            }
        }
        private void LoadProjectItems()
        {
            List<TData> items = this._provider.GetProjectItemDatas();
            foreach (TData data in items)
            {
                // Same as the program load, but tagged with the Project location.
                TryAddOrMergeItem(this._provider.CreateItem(data, ItemLocation.Project, ItemState.Existing), data);
            }
        }
        /// <summary>
        /// merges into current list
        /// </summary>
        private void TryAddOrMergeItem(TItem itm, TData itmdata)
        {
            // merged turns true as soon as an existing entry has the same ID, even if that merge
            // only recorded a conflict; such an item is then never added as a new entry.
            bool merged = false;
            int i = 0;
            while(!merged && i < this.Items.Count)
            {
                // i is increased in the call, so the scan stops at the first entry with the same
                // ID.
                merged = TryMergeItem(this.Items[i++], itm, itmdata);
            }
            if (!merged)
            {
                // With no ID match, content similarity decides; when any candidate is found the
                // item is parked as a PossibleDuplicate conflict and not added.
                merged = TryFindPossibleDuplicates(itm, itmdata);
            }
            if(!merged)
            {
                Item<TItem, TData, TViewModel> newitm = new Item<TItem, TData, TViewModel>(itm, this._provider);
                // A null data value (database load outside Complete mode) leaves BackgroundData
                // empty rather than storing a null version.
                if (itmdata != null)
                {
                    newitm.BackgroundData.Add(new DataVersion<TData>(itm.Version, itmdata));
                }
                this.Items.Add(newitm);
            }
        }

        /// <summary>
        /// Compares the two version histories entry by entry from the start. The new item is
        /// accepted only when the shorter history is a full prefix of the longer one; otherwise a
        /// DifferentHistory conflict names this entry and its latest history version as the
        /// candidate.
        /// </summary>
        private void TryMergeItemBothWithHistory(Item<TItem, TData, TViewModel> listitem, TItem newitm, TData newitmdata)
        {
            ObservableCollection<VersionInformation> listitemhist = listitem.Overview.History,
                othiercollectionhist = newitm.History;

            int sameitems = 0;

            // Counts the common prefix: i is increased in the comparison and set to max on the
            // first mismatch to stop. For example, [A,B] against [A,B,C] gives sameitems = 2, and
            // [A,X] against [A,B,C] gives 1.
            for (int i = 0, max = Math.Min(listitemhist.Count, othiercollectionhist.Count); i < max; )
            {

                if (listitemhist[i].Equals(othiercollectionhist[i++]))//on same history line for this version
                {
                    sameitems++;
                }
                else
                {
                    i = max;//break the loop
                }
            }
            
            //compare histories
            if (listitemhist.Count < othiercollectionhist.Count)
            {

                // Here the incoming history is longer; with [A,B] against [A,B,C] the list entry
                // is behind, so it takes the newer overview, its location and its data.
                if (sameitems == listitemhist.Count)//my history is sub-set of the other history, just grab the latest version and add the version info
                {
                    listitem.Overview.Update(newitm);
                    listitem.Overview.Location |= newitm.Location;

                    // The newer version is appended at the end, which keeps BackgroundData in
                    // ascending version order, because the incoming history extends this one.
                    listitem.BackgroundData.Add(new DataVersion<TData>(newitm.Version, newitmdata));
                    //update data in current edit state too if it is currently loaded and ignore errors:
                    
                    listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
                    listitem.Model.Commit();
                    ExecuteLocalSave(listitem);

                    listitem.Model.IsEnabled = true;
                }
                else
                {
                    List<ContainerConflict<TItem, TData, TViewModel>.Candidate> candidates = new List<ContainerConflict<TItem, TData, TViewModel>.Candidate>();
                    // The candidate points at this list entry's last known version so the user can
                    // compare both lines.
                    candidates.Add(new ContainerConflict<TItem, TData, TViewModel>.Candidate(listitem, false, listitemhist[listitemhist.Count-1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, candidates);
                }
            }
            else if (listitemhist.Count == othiercollectionhist.Count)
            {
                // Identical histories: only the location and, if missing, the data version are
                // taken over; the overview stays as it is.
                if (sameitems == listitemhist.Count)//equal history
                {
                    listitem.Overview.Location |= newitm.Location;

                    //look for which list item the new one best fits (should usually be at the end or already contained, but otherwise, it does not matter)
                    bool placed = false;
                    int i = 0;
                    // BackgroundData is kept sorted by version. For example, with versions [1,3]
                    // and an incoming 2: entry 1 is smaller, entry 3 is larger, so 2 is inserted
                    // at that spot, giving [1,2,3]; an equal version is left alone.
                    while (!placed && i < listitem.BackgroundData.Count)
                    {
                        DataVersion<TData> itmVersion = listitem.BackgroundData[i++];

                        if (itmVersion.Version == newitm.Version)
                        {//already contained, ignore it
                            placed = true;
                        }
                        else if (itmVersion.Version > newitm.Version)
                        {//found a place in between
                            // i was already increased when reading the entry, so i - 1 is the
                            // index of the larger version, and the new one goes before it.
                            listitem.BackgroundData.Insert(i - 1, new DataVersion<TData>(newitm.Version, newitmdata));
                            placed = true;
                        }//else is not a good spot;
                    }
                    if (!placed)//not added in the loop
                    {
                        listitem.BackgroundData.Add(new DataVersion<TData>(newitm.Version, newitmdata));
                    }
                }
                else
                {
                    List<ContainerConflict<TItem, TData, TViewModel>.Candidate> candidates = new List<ContainerConflict<TItem, TData, TViewModel>.Candidate>();
                    candidates.Add(new ContainerConflict<TItem, TData, TViewModel>.Candidate(listitem, false, listitemhist[listitemhist.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory,newitm, newitmdata, candidates);
                }
            }
            else//my history is longer than the others
            {
                // The list entry's history is longer, so the new item must match its history fully
                // as a prefix; the data version is then placed in sorted order, as in the
                // equal-length case.
                if (sameitems == othiercollectionhist.Count)
                {
                    listitem.Overview.Location |= newitm.Location;

                    //look for which list item the new one best fits (should usually be at the end or already contained, but otherwise, it does not matter)
                    bool placed = false;
                    int i = 0;
                    while (!placed && i < listitem.BackgroundData.Count)
                    {
                        DataVersion<TData> itmVersion = listitem.BackgroundData[i++];

                        if (itmVersion.Version == newitm.Version)
                        {//already contained, ignore it
                            placed = true;
                        }
                        else if (itmVersion.Version > newitm.Version)
                        {//found a place in between
                            listitem.BackgroundData.Insert(i - 1, new DataVersion<TData>(newitm.Version, newitmdata));
                            placed = true;
                        }//else is not a good spot;
                    }
                    if (!placed)//not added in the loop
                    {
                        listitem.BackgroundData.Add(new DataVersion<TData>(newitm.Version, newitmdata));
                    }
                }
                else
                {
                    List<ContainerConflict<TItem, TData, TViewModel>.Candidate> candidates = new List<ContainerConflict<TItem, TData, TViewModel>.Candidate>();
                    // Same DifferentHistory conflict as in the other branches, naming this entry's
                    // latest history version.
                    candidates.Add(new ContainerConflict<TItem, TData, TViewModel>.Candidate(listitem, false, listitemhist[listitemhist.Count - 1].Version));
                    AddConflict(ConflictType.DifferentHistory, newitm, newitmdata, candidates);
                }
            }
        }
        /// <summary>
        /// Handles a list entry without history meeting an item that has one, by comparing contents
        /// instead of histories.
        /// </summary>
        private void TryMergeItemNewItemWithHistory(Item<TItem, TData, TViewModel> listitem, TItem newitm, TData newitmdata)
        {
            // This path reads BackgroundData[0], so the list item must already hold at least one
            // data version; an empty BackgroundData throws here.
            TData listitemlosestdata = listitem.BackgroundData[0].Data;

                //first try this item (in memory), then trust my self to be the last saved version otherwise we must conclude that the other collection is newer
            if (listitem.Overview.State == ItemState.Existing)
            {
                // An Existing entry is compared against its live edit state, so its model must be
                // loaded first.
                if (!listitem.HasModel)
                {
                    throw new ArgumentException("Model is not in an edit state");
                }

                //check the current editing state (can be different from the saved state)
                var editprov = listitem.Model.CurrentState.Data;
                // The edit state may differ from the saved data; any content difference becomes a
                // ContentClash with the incoming version as the candidate version.
                if(!editprov.Item.HasEqualContent(newitmdata))
                {
                    List<ContainerConflict<TItem, TData, TViewModel>.Candidate> candidate = new List<ContainerConflict<TItem, TData, TViewModel>.Candidate>();
                    candidate.Add(new ContainerConflict<TItem, TData, TViewModel>.Candidate(listitem, false, newitm.Version));
                    AddConflict(ConflictType.ContentClash, newitm, newitmdata, candidate);
                }
                else
                {
                    listitem.Overview.Update(newitm);
                    // The location is taken from the edit state's data provider, not from the
                    // incoming item.
                    listitem.Overview.Location |= editprov.Location;
                    //also update the stored data, which is now used as if saved data
                    listitem.BackgroundData[0] = new DataVersion<TData>(1, newitmdata);
                    // The model then takes over the incoming data as its current and committed
                    // state and is written back to the program and project locations it belongs
                    // to.
                    listitem.Model.ReplaceCurrentData(newitmdata, listitem.Overview.Location);
                    listitem.Model.Commit();
                    ExecuteLocalSave(listitem);

                    listitem.Model.IsEnabled = true;
                }
            }
            else
            {
                //check the orgiinal saved state data
                if (listitem.BackgroundData[0].Data.HasEqualContent(newitmdata))
                {
                    listitem.Overview.Location |= newitm.Location;
                    //no need to update the stored data, it is already the same
                }
                else
                {
                    // The saved first data version differs from the incoming content, so the user
                    // has to decide.
                    List<ContainerConflict<TItem, TData, TViewModel>.Candidate> candidate = new List<ContainerConflict<TItem, TData, TViewModel>.Candidate>();
                    candidate.Add(new ContainerConflict<TItem, TData, TViewModel>.Candidate(listitem, false, newitm.Version));
                    AddConflict(ConflictType.ContentClash, newitm,newitmdata, candidate);
                }
            }
        }
            
        /// <summary>
        /// Used when neither side has a history: the first stored data version is compared with the
        /// incoming data by content only.
        /// </summary>
        private void TryMergeItemWithoutHistory(Item<TItem, TData, TViewModel> listitem, TItem newitm, TData newitmdata)
        {
            // Outside Complete mode a database item holds no data yet; its version is fetched first.
            if (listitem.BackgroundData.Count == 0) listitem.GetBackgroundData(listitem.Overview.Version);
            TData listitemlosestdata = listitem.BackgroundData[0].Data;

            // Equal content only adds the incoming location; BackgroundData is left unchanged.
            if (listitemlosestdata.HasEqualContent(newitmdata))
            {
                listitem.Overview.Location |= newitm.Location;
            }
            else
            {
                List<ContainerConflict<TItem, TData, TViewModel>.Candidate> candidate = new List<ContainerConflict<TItem, TData, TViewModel>.Candidate>();
                candidate.Add(new ContainerConflict<TItem, TData, TViewModel>.Candidate(listitem, false, newitm.Version));
                AddConflict(ConflictType.ContentClash, newitm, newitmdata, candidate);
            }
        }
        /// <summary>
        /// Returns true whenever the IDs are equal, whatever the outcome of the merge, so the
        /// caller stops scanning and does not add the item again.
        /// </summary>
        private bool TryMergeItem(Item<TItem, TData, TViewModel> listitem, TItem newitm, TData newitmdata)
        {
            bool merged = false;
            // Which merge rule applies depends only on whether each side has a non-empty history.
            if (listitem.Overview.ID == newitm.ID)
            {
                bool listitemholdshistory = listitem.Overview.History != null && listitem.Overview.History.Count > 0,
                    otheritemholdshistory = newitm.History != null && newitm.History.Count > 0;

                if (listitemholdshistory && otheritemholdshistory)
                {
                    TryMergeItemBothWithHistory(listitem, newitm, newitmdata);
                }
                else if(listitemholdshistory && !otheritemholdshistory)
                {
                    TryMergeItemListItemWithHistory(listitem, newitm, newitmdata);
                }
                else if(!listitemholdshistory && otheritemholdshistory)
                {
                    TryMergeItemNewItemWithHistory(listitem, newitm, newitmdata);
                }
                else//none have history
                {
                    //merge based on short hand notation only
                    TryMergeItemWithoutHistory(listitem, newitm, newitmdata);
                }

                merged = true;
            }
            return merged;
        }

        /// <summary>
        /// Collects similar entries through InspectContent over the whole list, whatever their IDs,
        /// then drops weaker candidates before deciding.
        /// </summary>
        private bool TryFindPossibleDuplicates(TItem newitm, TData newitmdata)
        {
            List<ContainerConflict<TItem, TData, TViewModel>.Candidate> candidates = new List<ContainerConflict<TItem, TData, TViewModel>.Candidate>();
            foreach (var listitem in this.Items)//inspect all items regardless of their contents
            {
                InspectContent(listitem, newitm, newitmdata, ref candidates);
            }
            
            //remove all worse candidates
            for (int i = candidates.Count - 1; i >= 0; )
            {
                // Walks backwards so that removing an entry does not shift the indices still to be
                // visited; i is lowered here, so the loop below only looks at candidates with
                // lower indices.
                var candidate = candidates[i--];

                bool remove = false;

                int j = 0;
                while(!remove && j < i)
                {
                    remove = candidates[j++].IsBetterThan(candidate);
                }
                if(remove)
                {
                    // i was lowered when the candidate was read, so i + 1 is the index of the
                    // candidate being removed.
                    candidates.RemoveAt(i + 1);
                }
            }

            // Returning true marks the item as handled, so TryAddOrMergeItem does not add it as a
            // new entry.
            if (candidates.Count > 0)
            {
                AddConflict(ConflictType.PossibleDuplicate, newitm, newitmdata, candidates);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the complete current edit data to the database.
        /// </summary>
        private void SaveOnDatabase(Item<TItem, TData, TViewModel> itm)
        {
            try
            {
                this._provider.SaveItemDataInDatabase(itm.Model.CurrentState.Data.Item);//saving the complete item
            }
            catch (System.Exception ex) 
            {
                itm.Model.Errors.Add(new Error
                {
                    Description = ex.Message,
                    Group = ErrorGroup.Save
                });
                // Only the failure path re-enables the model here, so the user can edit again and
                // see the Save error.
                itm.Model.IsEnabled = true;
            }
        }
        private void DeleteOnDatabase(Item<TItem, TData, TViewModel> itm)
        {
            try
            {
                throw new NotImplementedException("DeleteOnDatabase");
            }
            catch (System.Exception ex)
            {
                itm.Model.Errors.Add(new Error { Description = ex.Message, Group = ErrorGroup.Save });
            }
            finally
            {
                itm.Model.IsEnabled = true;
            }
        }
        /// <summary>
        /// Writes the item only to the program and/or project locations in its overview flags; the
        /// database is not touched.
        /// </summary>
        private void ExecuteLocalSave(Item<TItem, TData, TViewModel> itm)
        {
            // The live edit data is used when a model is loaded; otherwise the last entry of
            // BackgroundData, which is the highest version because the list is kept sorted.
            try
            {
                //get current item data
                TData dataitem =  itm.HasModel ? itm.Model.CurrentState.Data.Item : itm.BackgroundData[itm.BackgroundData.Count-1].Data;

                //save it at the required locations (these locations already exist)
                if (ContainsLocation(itm.Overview.Location, ItemLocation.Program))
                {
                    // Both writes can happen for one item when it has both flags; the two checks
                    // are independent.
                    this._provider.SaveItemDataInProgram(dataitem);
                }
                if (ContainsLocation(itm.Overview.Location, ItemLocation.Project))
                {
                    this._provider.SaveItemDataInProject(dataitem);
                }
            }
            catch(Exception ex)
            {
                itm.Model.Errors.Add(new Error { Description = ex.Message, Group = ErrorGroup.Save });
            }
        }

        /// <summary>
        /// Takes one location away from an item and drops the item from the list once it has no
        /// location left.
        /// </summary>
        private void TryRemoveItemFromList(Item<TItem, TData, TViewModel> x, ItemLocation loc)
        {
            // Removing a location while unsaved edits exist would lose them, so that case throws,
            // which also stops the rest of the queued reload action.
            if (ContainsLocation(x.Overview.Location, loc) && x.HasModel)
            {
                if (x.Model.CanCommit)
                {
                    throw new ArgumentException("Can't unload an edited unsaved item");
                }
                EditModel<TItem, TData, TViewModel>.StateProvider current = x.Model.CurrentState;
                // The edit state loses the location too, so a later save does not write back to
                // it.
                current.Location &= ~loc;
            }
            x.Overview.Location &= ~loc;

            // Unused is the state with no location flags left after clearing.
            if (x.Overview.Location == ItemLocation.Unused)
            {
                this.Items.Remove(x);
            }
        }
        #endregion

        #region Outside Communication

        /// <summary>
        /// The three loads run in this order, so database entries are in the list before program
        /// and project data are merged into them.
        /// </summary>
        public void Load()
        {
            this._requestqueue.Enqueue(LoadDatabaseItems);
            this._requestqueue.Enqueue(LoadProgramItems);
            this._requestqueue.Enqueue(LoadProjectItems);
        }
        /// <summary>
        /// Each location in loc gets its own queued action that first strips that location from
        /// every entry and then loads it again, so the new data is merged against entries that no
        /// longer claim it.
        /// </summary>
        public void Reload(ItemLocation loc)
        {
            if (ContainsLocation(loc, ItemLocation.Database))
            {
                this._requestqueue.Enqueue(() =>
                {
                    // ToList takes a snapshot because TryRemoveItemFromList can remove entries
                    // from Items during the loop.
                    foreach (var databaseitem in this.Items.ToList())//more efficient to only request this list once (instead of for each time)
                    {
                        TryRemoveItemFromList(databaseitem, ItemLocation.Database);
                    }
                    LoadDatabaseItems();
                });
            }
            if (ContainsLocation(loc, ItemLocation.Program))
            {
                this._requestqueue.Enqueue(() =>
                {
                    foreach (var x in this.Items.ToList())//more efficient to only request this list once (instead of for each time)
                    {
                        TryRemoveItemFromList(x, ItemLocation.Program);
                    }
                    LoadProgramItems();
                });
            }
            if (ContainsLocation(loc, ItemLocation.Project))
            {
                this._requestqueue.Enqueue(() =>
                {
                    foreach (var x in this.Items.ToList())//more efficient to only request this list once (instead of for each time)
                    {
                        TryRemoveItemFromList(x, ItemLocation.Project);
                    }
                    LoadProjectItems();
                });
            }
        }

        public void AddItem()
        {
            // The provider makes a fresh data object, which is then queued like any other added
            // data.
            AddItem(this._provider.CreateNewData());
        }

        public void AddItem(object data, ItemLocation loc = ItemLocation.Unused)
        {
            // Requires the exact type TData; a derived type is rejected.
            if (data.GetType() == typeof(TData))
            {
                AddItem((TData)data, false, loc);
            }
            else throw new ArgumentException("Not correct type");
        }

        /// <summary>
        /// The new item has the New state and, unless a location is given, the Unused location; it
        /// still goes through the merge, so an ID clash or similar content can turn it into a
        /// conflict.
        /// </summary>
        public void AddItem(TData data, bool wait = false, ItemLocation loc = ItemLocation.Unused)
        {
            if (wait)
            {
                this._requestqueue.WaitFor(() =>
                {
                    // wait selects WaitFor instead of Enqueue on the request queue; the work done
                    // is the same in both branches.
                    this.TryAddOrMergeItem(this._provider.CreateItem(data, loc, ItemState.New), data);
                });
            }
            else
            {
                this._requestqueue.Enqueue(() =>
                {
                    this.TryAddOrMergeItem(this._provider.CreateItem(data, loc, ItemState.New), data);
                });
            }
        }
        /// <summary>
        /// Fetches the latest database data and its version history for one ID, so the merge
        /// follows the history rules instead of comparing content only.
        /// </summary>
        public void UpdateDatabaseItem(Guid id)
        {
            this._requestqueue.Enqueue(() =>
            {
                var data = this._provider.GetDatabaseItemData(id);

                IEnumerable<VersionInformation> infos = this._provider.GetDatabaseItemHistory(id);
                TItem itm = this._provider.CreateItem(data, ItemLocation.Database, ItemState.Existing);
                foreach (var info in infos)
                {
                    // The history is attached to the created item before merging; TryMergeItem
                    // checks it to pick the merge path.
                    itm.History.Add(info);
                }
                TryAddOrMergeItem(itm, data);
            });
        }
        /// <summary>
        /// Only a Guid is acted on; any other object is ignored without an error.
        /// </summary>
        public void UpdateItem(object data)
        {
            if (data is Guid)
            {
                UpdateDatabaseItem((Guid)data);
            }
        }
        public void UpdateItems(List<object> data)
        {
            throw new NotImplementedException("UpdateItems");
        }
        /// <summary>
        /// Queued, so entries added by loads queued earlier are cleared too, while loads queued
        /// later fill the list again.
        /// </summary>
        public void Clear()
        {
            this._requestqueue.Enqueue(() =>
            {
                this.Items.Clear();
            });
        }
        
        /// <summary>
        /// Does nothing when the model has no changes to commit. The model is disabled for the
        /// save; in the local branch it is enabled again right after, while the database branch
        /// re-enables it only on failure.
        /// </summary>
        public void SaveItem(Item<TItem, TData, TViewModel> itm)
        {
            if (itm.Model.CanCommit)
            {
                itm.Model.IsEnabled = false;
                // Old Save errors are cleared so only errors from this attempt show.
                itm.Model.ClearErrors(ErrorGroup.Save);

                var savedstate = itm.Model.SavedState;


                //removed or added from the correct containers

                if (ContainsLocation(itm.Model.CurrentState.Location,ItemLocation.Database))
                {
                    // A database save replaces any local save here.
                    SaveOnDatabase(itm);
                }
                else if (itm.Model.SavedState != null && ContainsLocation(itm.Model.SavedState.Location, ItemLocation.Database))//no longer on the database, remove it
                {
                    // Chosen when the item was on the database at its last save but its current
                    // location no longer includes it.
                    DeleteOnDatabase(itm);//database saves either execute afterwards
                }
                else//remove or update on the desired locations. database will do these already bay design of the database (not of this method)
                {
                    // Neither state involves the database, so only the program and project copies
                    // are written.
                    ExecuteLocalSave(itm);

                    itm.Model.IsEnabled = true;
                }
            }
        }
        public void DeleteItem(Item<TItem, TData, TViewModel> itm)
        {
            throw new NotImplementedException("delete");
        }
        public void DuplicateItem(Item<TItem, TData, TViewModel> itm)
        {
            throw new NotImplementedException("duplicate");
        }

        /// <summary>
        /// Adds the error to every list entry whose overview ID matches; entries without a match
        /// are left alone.
        /// </summary>
        public void AddError(Guid id, Error error)
        {
            bool executed = false;
            for (int i = 0; !executed && i < this.Items.Count; )
            {
                var itm = this.Items[i++];
                // The error goes to the item's edit model, so that model must be loaded.
                if (itm.Overview.ID == id)
                {
                    itm.Model.Errors.Add(error);
                }
            }
        }
        #endregion


        #region IDataContainer 

        /// <summary>
        /// Filled by AddConflict during merges; ResolveConflict removes entries once they are
        /// handled.
        /// </summary>
        public ObservableCollection<ContainerConflict<TItem, TData, TViewModel>> UnresolvedConflicts { get; private set; }
        /// <summary>
        /// AddAsNew is queued, while ChangeToExisting and UpdateExisting run right away on the
        /// calling thread. The two candidate-based choices use the candidate at
        /// SelectedCandidateIndex and throw when the conflict has no candidates.
        /// </summary>
        public void ResolveConflict(ContainerConflict<TItem, TData, TViewModel> conflict, ConflictSolution solution)
        {
            switch (solution)
            {
                case ConflictSolution.AddAsNew:
                    // Queued so the ID check sees the list as it is after earlier merges.
                    this._requestqueue.Enqueue(() =>
                    {
                        //keep the proposed ID unless an item in the list already uses it
                        Guid id = conflict.ProposedItemData.ID;
                        foreach (var listitem in this.Items)
                        {
                            if (listitem.Overview.ID == id)
                            {
                                id = Guid.NewGuid();
                            }
                        }

                        //when adding as new, make sure to set the version and lastsaved date to default values. (should be done by the provide, but it can't always know)
                        //other item properties keep their value
                        conflict.ProposedItemData.ID = id;
                        // Version 0 and the current UTC time mark the data as never saved; its
                        // other properties are kept as proposed.
                        conflict.ProposedItemData.Version = 0;
                        conflict.ProposedItemData.LastSaved = DateTime.UtcNow;

                        TItem itm = this._provider.CreateItem(conflict.ProposedItemData, conflict.ProposedItem.Location, conflict.ProposedItem.State);
                        Item<TItem, TData, TViewModel> newitem = new Item<TItem, TData, TViewModel>(itm, this._provider);
                        // The stored data version is 0, matching the version just set on the data.
                        newitem.BackgroundData.Add(new DataVersion<TData>(0, conflict.ProposedItemData));
                        this.Items.Add(newitem);

                        //remove conflict
                        this.UnresolvedConflicts.Remove(conflict);
                    });
                    break;
                case ConflictSolution.ChangeToExisting:
                    // The proposed item is dropped in favour of the selected list entry, which
                    // only gains the proposed item's location; its data is unchanged.
                    if (conflict.Candidates.Count > 0)
                    {
                        var candidate = conflict.Candidates[conflict.SelectedCandidateIndex];
                        candidate.ListItem.Overview.Location |= conflict.ProposedItem.Location;

                        // Listeners learn which list entry now stands for the original proposed
                        // item.
                        OnItemReplaced(conflict.ProposedItem, candidate.ListItem);

                        this.UnresolvedConflicts.Remove(conflict);
                    }
                    else
                    {
                        throw new Exception("missing a candidate to change");
                    }
                    break;
                // The selected list entry keeps its identity but takes the proposed content into
                // its current edit state.
                case ConflictSolution.UpdateExisting:
                    if (conflict.Candidates.Count > 0)
                    {
                        var candidate = conflict.Candidates[conflict.SelectedCandidateIndex];
                        //clone data to prevent collisions that ar enot yet supported
                        TData clone = (TData)conflict.ProposedItemData.Clone();

                        //after cloning we want (should!) to save the ID of the current item (use the candidate reviewed properties from here, those are newer(also probably the same))
                        clone.ID = candidate.ListItem.Overview.ID;
                        // ID, Version and LastSaved come from the candidate, so the clone reads as
                        // an edit of that entry rather than a new item.
                        clone.Version = candidate.ListItem.Overview.Version;
                        clone.LastSaved = candidate.ListItem.Overview.LastSaved;

                        // A clone of the current data provider is changed and then assigned, so
                        // the provider object held before is not modified.
                        var dataprov = (EditModel<TItem, TData, TViewModel>.DataProvider)candidate.ListItem.Model.CurrentState.Data.Clone();
                        dataprov.Item = clone;
                        dataprov.Location |= conflict.ProposedItem.Location;

                        // Only the edit state is replaced; nothing is saved until SaveItem is
                        // called for this entry.
                        candidate.ListItem.Model.CurrentState.Data = dataprov;//replace

                        OnItemReplaced(conflict.ProposedItem, candidate.ListItem);

                        this.UnresolvedConflicts.Remove(conflict);
                    }
                    else
                    {
                        throw new Exception("missing a candidate to change");
                    }
                    break;
                default:
                    throw new NotImplementedException("Can't resolve conflict yet for " + solution);
            }
        }

        /// <summary>
        /// Raised for the ChangeToExisting and UpdateExisting choices, after the candidate has been
        /// changed and before the conflict is removed.
        /// </summary>
        public event EventHandler<ItemReplaceEventArgs> ItemReplaced;
        /// <summary>
        /// Pairs the item that came in with the list entry that now stands in for it.
        /// </summary>
        public class ItemReplaceEventArgs : EventArgs
        {
            public Item<TItem, TData, TViewModel> TargetItem { get; private set; }
            public TItem OrginalItem { get; private set; }
            public ItemReplaceEventArgs(TItem orig, Item<TItem, TData, TViewModel> by)
            {
                this.TargetItem = by;
                this.OrginalItem = orig;
            }
        }
        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected void OnItemReplaced(TItem orig, Item<TItem, TData, TViewModel> by)
        {
            if (ItemReplaced != null)
            {
                ItemReplaced(this, new ItemReplaceEventArgs(orig, by));
            }
        }
        #endregion
    }
}
