/*
 * Implements IImportDatabaseItems for sections: it supplies the file filter, resolves display
 * names for overview entries, and imports the chosen items into the model's parametric and custom
 * section databases. The caller fills the public fields (overview, sections, materials, groups,
 * path) before Import runs. Import loads any old-format names from the library file and normalises
 * groups into ItemSet objects, keeping only groups that hold selected items. It then expands the
 * selection into toImport, drops unused and duplicate materials, and imports the materials before
 * the sections. Each import returns old-to-new ID pairs, which are applied to toImport and to the
 * groups before the groups event fires.
 */
using Borland.Delphi;
using Borland.Vcl;
using FenbeBex.ViewModel.Units;
using GalreTia;
using Galretia;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.Data;
using GalreTia.Gateway.Client.Delphi;
using GalreTia.Gateway.Contracts.Remoting;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace FenbeBex.ViewModel
{
    [TUnitName(@"FenbeBex.ViewModel.ImportDatabaseItems")]
    public partial class TImportSectionManager : IImportDatabaseItems
    {
        /// <summary>
        /// Backing field for OnGroupsImported; it holds at most one handler, because the add
        /// accessor overwrites it.
        /// </summary>
        internal DOnGroupsImported FOnGroupsImported;
        public GalreTia.Gateway.Client.Delphi.Model model;
        /// <summary>
        /// Entries are expected to be KeyValuePair&lt;Guid, string&gt; or KeyValuePair&lt;Guid,
        /// ROldSectionName&gt;; GetOverviewItem skips any other type.
        /// </summary>
        public ArrayList overview;
        public ArrayList sections;
        public ArrayList materials;
        public ArrayList groups;
        public string path;
        /// <summary>
        /// Rebuilt on every Import call from the selection's inner sections; OnMaterialIDChange
        /// rewrites material references across this list.
        /// </summary>
        public ArrayList toImport;

        internal void Import(GalreTia.TParametricSection value, ItemLocation location)
        {
            GalreTia.Gateway.Client.Data.ParametricSectionItem item = new GalreTia.Gateway.Client.Data.ParametricSectionItem();
            item.Definition = value.Definition;
            item.Properties = ((TSection)value).Properties;
            model.ParametricSectionDatabase.AddItem(item, true, location);
        }

        /// <summary>
        /// The container item is added first, then each child is imported at the same location,
        /// recursing for nested custom sections; children of any other type are skipped.
        /// </summary>
        internal void Import(GalreTia.TCustomSection value, ItemLocation location)
        {
            GalreTia.Gateway.Client.Data.CustomSectionItem item = new GalreTia.Gateway.Client.Data.CustomSectionItem();
            item.Definition = value.Definition;
            item.Properties = ((TSection)value).Properties;
            model.CustomSectionDatabase.AddItem(item, true, location);
            for (int index = 0; index <= (value.Count - 1); index++)
            {
                if (value[index] is TParametricSection)
                {
                    Import((TParametricSection)(object)value[index], location);
                }
                else
                {
                    if (value[index] is TCustomSection)
                    {
                        Import((TCustomSection)(object)value[index], location);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces oldID with newID in the member lists of the groups. Every entry in groups must
        /// be an ItemSet, since a failed "as" cast leaves set null.
        /// </summary>
        internal void OnIDChange(Guid oldID, Guid newID)
        {
            int i;
            bool oldIDFound;
            ItemSet set;
            List<Guid> itemIDs;

            {
                IEnumerator @enum = groups.GetEnumerator();
                try
                {
                    while (@enum.MoveNext())
                    {
                        set = @enum.Current as ItemSet;
                        i = 0;
                        oldIDFound = false;
                        // The search stops at the first match, so if a group lists oldID twice,
                        // only the first occurrence is rewritten.
                        for (itemIDs = set.ItemIDs; ((i < itemIDs.Count) && (!oldIDFound)); i++)
                        {
                            if (itemIDs[i] == oldID)
                            {
                                oldIDFound = true;
                                itemIDs[i] = newID;
                            }
                        }
                    }
                }
                finally
                {
                    if (@enum is IDisposable) (@enum as IDisposable).Dispose();
                }
            }
        }

        /// <summary>
        /// Pairs are applied in list order, so a chain carries through: with pairs (A→B) then
        /// (B→C), a group holding A ends up holding C.
        /// </summary>
        internal void OnIDChange(ArrayList items)
        {
            IEnumerator enumerator = items.GetEnumerator();
            while (enumerator.MoveNext())
            {
                KeyValuePair<Guid, Guid> pair = (KeyValuePair<Guid, Guid>)enumerator.Current;
                this.OnIDChange(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Each old-to-new material ID pair is applied to every section in toImport, so this must
        /// run after Import has filled toImport and before the sections themselves are imported.
        /// </summary>
        internal void OnMaterialIDChange(ArrayList items)
        {
            int i;
            IEnumerator e;

            e = items.GetEnumerator();
            try
            {
                while (e.MoveNext())
                {
                    KeyValuePair<Guid, Guid> pair = (KeyValuePair<Guid, Guid>)e.Current;
                    for (i = 0; i <= (toImport.Count - 1); i++)
                    {
                        TSectionTools.ChangeMaterial(TSectionTools.gx.Instance, toImport[i], pair.Key, pair.Value);
                    }
                }
            }
            finally
            {
                if (e is IDisposable) (e as IDisposable).Dispose();
            }
        }

        /// <summary>
        /// Converts groups to ItemSet form. ItemSet entries pass through unchanged, and each
        /// KeyValuePair&lt;Guid, string&gt; (item ID, group name) is merged by name, ignoring case.
        /// For example, (A,"Beams") followed by (B,"BEAMS") yields a single new set named "Beams"
        /// with ItemIDs [A, B]. A pair can also join an ItemSet that appears earlier in oldGroups,
        /// and that set is modified in place.
        /// </summary>
        internal ArrayList UpdateGroupFormatFromMdb(ArrayList oldGroups)
        {
            int i;
            bool flag;
            ArrayList list;
            int index;
            Guid key;
            string name;
            ItemSet set;
            ItemSet set2;

            list = new ArrayList();
            int stop = (oldGroups.Count - 1);
            for (index = 0; index <= stop; index++)
            {
                if (oldGroups[index] is ItemSet)
                {
                    list.Add(oldGroups[index]);
                }
                else
                {
                    i = 0;
                    flag = false;
                    KeyValuePair<Guid, string> kp = (KeyValuePair<Guid, string>)oldGroups[index];
                    key = kp.Key;
                    name = kp.Value;
                    // A linear search in which the first set with a matching name wins; each set
                    // already in the list must have a non-null Name.Default.
                    while ((i < list.Count) && !flag)
                    {
                        set = list[i] as ItemSet;
                        if (String.Compare(set.Name.Default.ToUpper(), name.ToUpper()) == 0)
                        {
                            flag = true;
                            set.ItemIDs.Add(key);
                        }
                        i++;
                    }
                    // No set matches, so a new one is made with a fresh ID, an empty UserIDs list
                    // and this item as its only member.
                    if (!flag)
                    {
                        set2 = new ItemSet();
                        set2.Name = new GalreTia.UBSM.General.AliasedString();
                        set2.Name.Default = name;
                        set2.ItemIDs = new List<Guid>();
                        set2.UserIDs = new List<Guid>();
                        set2.ID = Guid.NewGuid();
                        set2.ItemIDs.Add(key);
                        list.Add(set2);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Keeps only the groups that contain at least one selected item, and trims each kept
        /// group's ItemIDs to those selected IDs. For example, with group [A, B, C] and group [D],
        /// and B selected, the result is a single group holding [B]. The ItemSet objects are
        /// modified in place, and every entry in oldGroups must be an ItemSet.
        /// </summary>
        internal ArrayList FilterSelectedGroups(ArrayList oldGroups, ArrayList selected)
        {
            ItemSet set;
            List<Guid> list;
            // IDs of the selected items; entries in selected must implement IDatabaseItem.
            List<Guid> list2 = new List<Guid>();
            int index = 0;
            int stop = (selected.Count - 1);
            while (index <= stop)
            {
                list2.Add((selected[index] as IDatabaseItem).GetID());
                index++;
            }

            ArrayList result = new ArrayList();
            int stop1 = (oldGroups.Count - 1);
            for (int index2 = 0; index2 <= stop1; index2++)
            {
                list = new List<Guid>();
                set = (oldGroups[index2] as ItemSet);
                int stop2 = (set.ItemIDs.Count - 1);
                for (int index4 = 0; index4 <= stop2; index4++)
                {
                    if (list2.Contains(set.ItemIDs[index4]))
                    {
                        list.Add(set.ItemIDs[index4]);
                    }
                }
                if (list.Count > 0)
                {
                    set.ItemIDs = list;
                    result.Add(set);
                }
            }

            return result;
        }

        public TImportSectionManager(GalreTia.Gateway.Client.Delphi.Model model)
        {
            this.model = model;
        }

        public string GetInitialDirectory()
        {
            return "";
        }

        /// <summary>
        /// The first entry combines all four extensions; the others each cover one.
        /// ImportDatabaseItems.ToFilter turns the list into the filter string.
        /// </summary>
        public string GetFileFilter()
        {
            TStringList filters = new TStringList();
            TStringList allExtensions = new TStringList();
            allExtensions.Add("mdb");
            allExtensions.Add("bsf");
            allExtensions.Add("xml");
            allExtensions.Add("sut");
            filters.AddObject("All GalreTia files", allExtensions);
            filters.AddObject("mdb files", "mdb");
            filters.AddObject("bsf files", "bsf");
            filters.AddObject("xml files", "xml");
            filters.AddObject("sut files", "sut");
            return ImportDatabaseItems.ToFilter(filters);
        }

        /// <summary>
        /// Resolves a display name by type. A Guid is looked up in overview, and the value found is
        /// passed back through GetName. For example, a Guid mapped to an ROldSectionName with group
        /// "G" and section "S" gives "G - S". Unknown types, and Guids that are missing from
        /// overview or when overview is null, give null.
        /// </summary>
        public string GetName(object value)
        {
            object overviewItem;
            string result = null;
            if (value is string)
            {
                result = (string)value;
            }
            else if (value is Guid)
            {
                if (overview != null)
                {
                    overviewItem = GetOverviewItem((Guid)value);
                    if (overviewItem != null)
                    {
                        result = GetName(overviewItem);
                    }
                }
            }
            else if (value is ROldSectionName)
            {
                result = ((ROldSectionName)value).groupName + " - " + ((ROldSectionName)value).sectionName;
            }
            else if (value is KeyValuePair<string, object>)
            {
                result = ((KeyValuePair<string, object>)value).Key;
            }
            else if (value is IDatabaseItem)
            {
                result = (value as IDatabaseItem).GetDefaultName();
            }
            return result;
        }

        /// <summary>
        /// Runs the full import. The order matters: groups are filtered against the complete
        /// selection, materials are cleaned and imported before the sections, and section ID
        /// changes are applied to groups before the event fires.
        /// </summary>
        public void Import(ArrayList items, ItemLocation location)
        {
            int i;
            int j;
            bool found;
            int duplicateIndex;
            object overviewItem;
            ArrayList librarySections;
            ArrayList failed = new ArrayList();
            ArrayList oldNames = new ArrayList();
            ArrayList selected = new ArrayList();
            ArrayList libraryMaterials = new ArrayList();
            ArrayList libraryGroups = new ArrayList();
            TErrorList errors = new TErrorList();

            // A Guid counts only if its overview value is an ROldSectionName, and such names are
            // loaded from the library below; a Guid that maps to a string is ignored here.
            // IDatabaseItem entries are taken as they are.
            for (i = 0; i <= (items.Count - 1); i++)
            {
                if (items[i] is Guid)
                {
                    overviewItem = GetOverviewItem((Guid)items[i]);
                    if (overviewItem is ROldSectionName)
                    {
                        oldNames.Add(overviewItem);
                    }
                }
                else if (items[i] is IDatabaseItem)
                {
                    selected.Add(items[i]);
                }
            }

            if (oldNames.Count > 0)
            {
                // Sections loaded from the library join the selection, so grouping and expansion
                // treat them like direct picks; names that could not be loaded come back in
                // failed. The materials and groups fields must already be non-null.
                librarySections = TSectionIO.GetFromLibrary(path, oldNames, ref libraryMaterials, ref libraryGroups, ref failed);
                selected.AddRange(librarySections);
                materials.AddRange(libraryMaterials);
                groups.AddRange(libraryGroups);
            }

            // Normalising must come first, because FilterSelectedGroups expects every entry to be
            // an ItemSet.
            groups = UpdateGroupFormatFromMdb(groups);
            groups = FilterSelectedGroups(groups, selected);

            toImport = new ArrayList();
            for (i = 0; i <= (selected.Count - 1); i++)
            {
                toImport.AddRange(TSectionTools.GetInnerSections((IDatabaseItem)selected[i], true));
            }

            // Removes materials that no section in toImport references. The loop runs backwards so
            // that RemoveAt never shifts an index still to be visited.
            for (i = materials.Count - 1; i >= 0; i--)
            {
                j = 0;
                found = false;
                while ((j < toImport.Count) && !found)
                {
                    found = TSectionTools.ContainsMaterial(toImport[j], (materials[i] as IDatabaseItem).GetID());
                    j++;
                }
                if (!found)
                {
                    materials.RemoveAt(i);
                }
            }

            // Removes duplicates by content. Each material is compared against earlier entries and
            // the first equal one is kept. For example, with [M0, M1, M2] and M2 equal to M0,
            // sections using M2's ID are repointed to M0's ID and M2 is removed. Every entry must
            // be a TMaterial.
            for (i = materials.Count - 1; i >= 0; i--)
            {
                found = false;
                j = 0;
                duplicateIndex = i;
                while ((j < i) && !found)
                {
                    found = (materials[i] as TMaterial).MaterialItem.HasEqualContent((materials[j] as TMaterial).MaterialItem);
                    if (found)
                    {
                        duplicateIndex = j;
                    }
                    j++;
                }
                if (found)
                {
                    for (j = 0; j <= (toImport.Count - 1); j++)
                    {
                        TSectionTools.ChangeMaterial(TSectionTools.gx.Instance, toImport[j], ((TDatabaseItem)(materials[i] as TMaterial)).ID, ((TDatabaseItem)(materials[duplicateIndex] as TMaterial)).ID);
                    }
                    materials.RemoveAt(i);
                }
            }

            if (materials.Count > 0)
            {
                // The returned old-to-new material IDs are written into toImport, so the sections
                // imported next refer to materials as they exist in the model.
                OnMaterialIDChange(TImportManager.ImportMaterials(TImportManager.il.Instance, materials, model, location));
            }
            // The section ID pairs returned here are applied to groups, so the groups passed to
            // the handler refer to the sections' IDs in the model.
            OnIDChange(TImportManager.ImportSections(TImportManager.il.Instance, toImport, model, location));

            if (FOnGroupsImported != null)
            {
                FOnGroupsImported(groups);
            }

            // The sections that did load stay imported; failures are only listed afterwards in a
            // single error dialog.
            if (failed.Count > 0)
            {
                for (i = 0; i <= (failed.Count - 1); i++)
                {
                    if (failed[i] is ROldSectionName)
                    {
                        errors.PushError(((ROldSectionName)failed[i]).groupName + " - " + ((ROldSectionName)failed[i]).sectionName);
                    }
                    else
                    {
                        errors.PushError("Unknown section");
                    }
                }
                TErrorbox.ShowNewErrorForm(TErrorbox.gf.Instance, errors, "Import failed for the following items:", "", "\r\n", "", TMsgDlgButtons.mbOK);
            }
        }

        /// <summary>
        /// Gathers the unresolved conflicts, parametric first and then custom, each wrapped by
        /// GetConflictItem; a null conflict list is skipped, so the result may be empty.
        /// </summary>
        public ArrayList GetConflicts()
        {
            int i;
            ArrayList result = new ArrayList();
            if (model.ParametricSectionDatabase.UnresolvedConflicts != null)
            {
                for (i = 0; i <= (model.ParametricSectionDatabase.UnresolvedConflicts.Count - 1); i++)
                {
                    result.Add(TImportManager.GetConflictItem(TImportManager.il.Instance, model.ParametricSectionDatabase.UnresolvedConflicts[i]));
                }
            }
            if (model.CustomSectionDatabase.UnresolvedConflicts != null)
            {
                for (i = 0; i <= (model.CustomSectionDatabase.UnresolvedConflicts.Count - 1); i++)
                {
                    result.Add(TImportManager.GetConflictItem(TImportManager.il.Instance, model.CustomSectionDatabase.UnresolvedConflicts[i]));
                }
            }
            return result;
        }

        /// <summary>
        /// Each entry must be an RConflict and is routed by the type of its conflict; other
        /// conflict types are ignored, and the method returns true regardless.
        /// </summary>
        public bool SolveConflicts(ArrayList items)
        {
            RConflict conflict;
            for (int i = 0; i <= (items.Count - 1); i++)
            {
                conflict = (RConflict)items[i];
                if (conflict.conflict is ParametricSectionDataContainer.ContainerConflict)
                {
                    model.ParametricSectionDatabase.ResolveConflict((ParametricSectionDataContainer.ContainerConflict)(object)conflict.conflict, conflict.solution);
                }
                if (conflict.conflict is CustomSectionDataContainer.ContainerConflict)
                {
                    model.CustomSectionDatabase.ResolveConflict((CustomSectionDataContainer.ContainerConflict)(object)conflict.conflict, conflict.solution);
                }
            }
            return true;
        }

        /// <summary>
        /// A linear scan that returns the value of the first entry whose key matches, or null if
        /// there is none; overview must be non-null.
        /// </summary>
        public object GetOverviewItem(Guid ID)
        {
            int i = 0;
            object result = null;
            while ((i < overview.Count) && (result == null))
            {
                if (overview[i] is KeyValuePair<Guid, string>)
                {
                    if (((KeyValuePair<Guid, string>)overview[i]).Key == ID)
                    {
                        result = ((KeyValuePair<Guid, string>)overview[i]).Value;
                    }
                }
                else if (overview[i] is KeyValuePair<Guid, ROldSectionName>)
                {
                    if (((KeyValuePair<Guid, ROldSectionName>)overview[i]).Key == ID)
                    {
                        result = ((KeyValuePair<Guid, ROldSectionName>)overview[i]).Value;
                    }
                }
                i++;
            }
            return result;
        }

        /// <summary>
        /// A linear scan of sections for the first item whose ID matches; every entry must
        /// implement IDatabaseItem.
        /// </summary>
        public IDatabaseItem GetItem(Guid ID)
        {
            int i = 0;
            IDatabaseItem result = null;
            while ((i < sections.Count) && (result == null))
            {
                if ((sections[i] as IDatabaseItem).GetID() == ID)
                {
                    result = (IDatabaseItem)sections[i];
                }
                i++;
            }
            return result;
        }

        /// <summary>
        /// add replaces any existing handler instead of combining them, so only the last subscriber
        /// is called; remove clears the handler only when given that same delegate.
        /// </summary>
        [Browsable(false)]
        public event DOnGroupsImported OnGroupsImported
        {
            add
            {
                FOnGroupsImported = value;
            }
            remove
            {
                if (FOnGroupsImported == value)
                {
                    FOnGroupsImported = null;
                }
            }
        }
    }
}
