/*
 * Holds two merge steps of the generic DataContainer for an incoming item and its data.
 * InspectContent adds duplicate candidates for one list item by comparing critical-content hashes.
 * TryMergeItemListItemWithHistory either records the incoming version in the list item's
 * background data or lets LibraryMergeRules decide whether the list item already takes that
 * content, and adds a content-clash conflict when it does not.
 */
using System.Collections.Generic;

namespace GalreTia.Gateway.Client
{
    // The merge rules of DataContainer that DataContainer_.cs calls but does not hold: the same
    // rules the material container applies (a likely duplicate is an item whose recorded version
    // has the same critical content; a list item with history takes an item without one when that
    // version's content matches, else it is a content clash).
    public partial class DataContainer<TItem, TData, TViewModel>
    {
        /// <summary>
        /// Candidates are only appended to the caller's list, so one call may add none, one or,
        /// with history, several for the same list item; SharesContent is true only when the full
        /// content hash matches as well.
        /// </summary>
        private void InspectContent(Item<TItem, TData, TViewModel> listitem, TItem newitm, TData newitmdata, ref List<ContainerConflict<TItem, TData, TViewModel>.Candidate> candidates)
        {
            if (newitmdata == null) return;
            if (listitem.Overview.History != null && listitem.Overview.History.Count > 0)
            {
                foreach (VersionInformation vi in listitem.Overview.History)
                    if (vi.CriticalContentHashCode == newitmdata.GetCriticalContentHashCode())
                        candidates.Add(new ContainerConflict<TItem, TData, TViewModel>.Candidate(listitem, vi.ContentHashCode == newitmdata.GetContentHashCode(), vi.Version));
            }
            else
            {
                // Without history the first background entry is the one compared, after loading
                // the overview's version when nothing is cached yet.
                if (listitem.BackgroundData.Count == 0) listitem.GetBackgroundData(listitem.Overview.Version);
                DataVersion<TData> dv = listitem.BackgroundData[0];
                if (dv.Data.GetCriticalContentHashCode() == newitmdata.GetCriticalContentHashCode())
                    candidates.Add(new ContainerConflict<TItem, TData, TViewModel>.Candidate(listitem, dv.Data.HasEqualContent(newitmdata), dv.Version));
            }
        }
        private void TryMergeItemListItemWithHistory(Item<TItem, TData, TViewModel> listitem, TItem newitm, TData newitmdata)
        {
            // When the exact version is already recorded, the item's locations are joined in and
            // its data cached, with no content comparison.
            if (LibraryMergeRules.RecordsVersion(listitem.Overview, newitm, newitmdata))
            {
                listitem.Overview.Location |= newitm.Location;
                if (listitem.HasModel)
                {
                    listitem.Model.CurrentState.Location = listitem.Overview.Location;
                    listitem.Model.SavedState.Location |= newitm.Location;
                }
                // Ordered insert: the scan stops at an entry of the same version, which is kept,
                // or before the first higher version; e.g. cached 1,3 and incoming 2 gives 1,2,3.
                int q = 0;
                bool flagv = false;
                while (!flagv && q < listitem.BackgroundData.Count)
                {
                    var tmpd = listitem.BackgroundData[q++];
                    if (tmpd.Version == newitm.Version)
                        flagv = true;
                    else if (tmpd.Version > newitm.Version)
                    {
                        listitem.BackgroundData.Insert(q - 1, new DataVersion<TData>(newitm.Version, newitmdata));
                        flagv = true;
                    }
                }
                // If no place was found, GetBackgroundData is asked for the version and the
                // incoming data is appended only when that returns null.
                if (!flagv && listitem.GetBackgroundData(newitm.Version) == null)
                    listitem.BackgroundData.Add(new DataVersion<TData>(newitm.Version, newitmdata));
            }
            else
            {
                // A null answer leaves the list item untouched and raises no conflict.
                bool? takes = LibraryMergeRules.TakesContent(listitem.Overview, listitem.GetBackgroundData, newitm.Version, newitmdata);
                if (takes == true)
                    listitem.Overview.Location |= newitm.Location;
                else if (takes == false)
                    AddConflict(ConflictType.ContentClash, newitm, newitmdata,
                        new List<ContainerConflict<TItem, TData, TViewModel>.Candidate>() { new ContainerConflict<TItem, TData, TViewModel>.Candidate(listitem, false, newitm.Version) });
            }
        }
    }
}
