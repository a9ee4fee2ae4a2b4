/*
 * Manages a library of parametric sections, custom sections and materials on top of a section
 * selection view model: it builds the library filter tree, keeps the list of item groups ("sets"),
 * and saves, deletes, copies, imports and exports items and their names and aliases. Changes to
 * sets reach SetsListChanged and SetsItemChanged, which mark setsChanged and, while
 * FAllowGroupFilterUpdate is false, only record FGroupFilterUpdatePending; ImportGroups and
 * EditItemSets clear that flag first and end with CompleteGroupFilterUpdate, so their many changes
 * cause a single filter refresh. The Save methods raise FItemHasChanged when a saved item was in
 * the CurrentUnsaved location, and SaveAll then writes the local set list back to the model.
 * Custom sections are composite: GetCustomSection loads one with its parts, recursing through
 * LoadSectionParts, and SetLocation and ExportLibrary walk those parts. Many public members only
 * forward to the base class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using Borland.Delphi;
using FenbeBex.ViewModel.Units;
using GalreTia;
using Galretia;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.Delphi;
using GalreTia.Gateway.Contracts.Remoting;
using GalreTia.MVVM.UBSM;
using GalreTia.UBSM;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
using Borland.Vcl;
using Model = GalreTia.Gateway.Client.Delphi.Model;

namespace FenbeBex.ViewModel
{
    [TUnitName("FenbeBex.ViewModel.SectionLibrary")]
    public partial class TSectionLibraryViewModel : TSectionSelectionViewModel, ILibraryViewModel, IEditableList, IBasicItemList, ILibrarySelectionViewModel
    {
        /// <summary>
        /// Starts with no unsaved set changes, no deferred filter refresh and group filter updates
        /// allowed; every other setting comes from the base constructor.
        /// </summary>
        public TSectionLibraryViewModel(Model model, string settingsPath, System.Collections.ArrayList programFilters, System.Collections.ArrayList userFilters, Guid selected) : base(model, settingsPath, programFilters, userFilters, selected, true)
        {
            setsChanged = false;
            FAllowGroupFilterUpdate = true;
            FGroupFilterUpdatePending = false;
        }

        /// <summary>
        /// Becomes true whenever a set is added or a set raises a property change, and is cleared
        /// only by SaveAll after the sets are written to the model; CanSaveAll and SaveAll both
        /// read it.
        /// </summary>
        internal bool setsChanged;
        /// <summary>
        /// Becomes true when a saved or deleted item was in the CurrentUnsaved location, or when
        /// SaveAll runs with changed sets; within this class it goes back to false only through
        /// SetItemHasChanged.
        /// </summary>
        internal bool FItemHasChanged;
        /// <summary>
        /// The "Group" node of the library filter tree, created once by LoadGroupFilter and given a
        /// new child node by SetsListChanged for each set added later.
        /// </summary>
        internal TFilterNode FLibraryGroupFilter;
        /// <summary>
        /// Records that a set changed while filter updates were suspended, so
        /// CompleteGroupFilterUpdate knows it must refresh.
        /// </summary>
        internal bool FGroupFilterUpdatePending;
        /// <summary>
        /// False while a batch of set changes is running (import or group editing); set changes
        /// then only mark the refresh as pending.
        /// </summary>
        internal bool FAllowGroupFilterUpdate;
        /// <summary>
        /// Callback that Edit invokes with the item's ID; it is exposed through the OnEdit
        /// property.
        /// </summary>
        internal System.Action<Guid> FOnEdit;
        /// <summary>
        /// Fixed IDs assigned to the Yes and No children of the user-defined filter node, so these
        /// two nodes get the same identity every time the filters are built instead of new Guids.
        /// </summary>
        public const string USERDEFINEDYES = "0a1824e1-0d79-49f8-b75a-7a696d4bd47c";
        public const string USERDEFINEDNO = "4145bac6-6263-4cc2-a8bc-80252e6a3f8b";

        /// <summary>
        /// Loads the parts listed in section.Definition.Sections into the section object. Each
        /// part's overview item is looked up by SectionID, and its data item is fetched at that
        /// overview's ID and version. Custom parts are filled in recursively before they are added,
        /// so nesting of any depth is loaded depth first. A part whose item is neither a parametric
        /// nor a custom section overview is skipped, so the loaded count can be lower than the
        /// number of part references.
        /// </summary>
        internal void LoadSectionParts(TCustomSection section)
        {
            int i = 0;
            object item;
            for (int _for = i, _to = section.Definition.Sections.Count - 1; _for <= _to; _for++)
            {
                CustomSectionPart loPart = section.Definition.Sections[_for];
                item = this.GetItem(loPart.SectionID);
                if (item is ParametricSectionOverviewItem)
                {
                    var parametricSection = new TParametricSection(true);
                    parametricSection.SetSection(model.GetParametricSectionDataItem((item as ParametricSectionOverviewItem).ID, (item as ParametricSectionOverviewItem).Version));
                    // Writes at index section.Count, the slot after the last loaded part, so
                    // loaded parts keep the order of the definition.
                    section[section.Count] = parametricSection;
                }
                else if (item is CustomSectionOverviewItem)
                {
                    var innerCustomsection = new TCustomSection(true);
                    innerCustomsection.SetSection(model.GetCustomSectionDataItem((item as CustomSectionOverviewItem).ID, (item as CustomSectionOverviewItem).Version));
                    // Fills the nested section's own parts before it is stored in the parent, so
                    // the parent always holds fully loaded sub-sections.
                    LoadSectionParts(innerCustomsection);
                    section[section.Count] = innerCustomsection;
                }
            }
        }

        /// <summary>
        /// Sets or clears one location flag (Database, Program, ...) on the overview item found for
        /// obj, which may be an item or an ID. For a custom section the same value is also applied
        /// to every loaded part by recursion. Example: custom section C with parts P1 (parametric)
        /// and C2 (custom, with part P3); setting Program on C sets it on C, P1, C2 and then P3.
        /// Objects without an overview item are ignored.
        /// </summary>
        internal void SetLocation(bool value, object obj, GalreTia.Gateway.Client.ItemLocation loc)
        {
            //Ik wil willen dat het ook heel logisch werkt dus als je ivm subsections de
            //Overviewitem van een section opzoekt en dan set bv de locatie van programma dat
            //het dan ook bij de onderliggende section het programma gezet wordt,
            //Want toch gezien je zegt de sectie moet in het programma
            //Ook de delen moeten er dan wel in staan logischer niet?
            object overviewItem = GetOverviewItem(obj);
            if (overviewItem != null)
            { 
                if (overviewItem is ParametricSectionOverviewItem)
                    model.SetParametricSectionInLocation(overviewItem as ParametricSectionOverviewItem, loc, value, false);
                else if (overviewItem is CustomSectionOverviewItem)
                {
                    model.SetCustomSectionInLocation(overviewItem as CustomSectionOverviewItem, loc, value, false);
                    // The section is reloaded through GetCustomSection (version -1, parts
                    // included), so the recursion follows the parts of the stored definition, not
                    // of the overview item passed in.
                    var innerCustomsection = GetCustomSection((overviewItem as CustomSectionOverviewItem).ID);
                    int j = 0;
                    //Set the attributes of the sections it's parts
                    for (int _for1 = j, _to1 = innerCustomsection.Count - 1; _for1 <= _to1; _for1++)
                        SetLocation(value, innerCustomsection[_for1].ID, loc);
                }
                else if (overviewItem is MaterialOverviewItem)
                    model.SetMaterialInLocation(overviewItem as MaterialOverviewItem, loc, value, false);
            }
        }

        /// <summary>
        /// Merges incoming groups (ItemSet objects) into the local sets. Each incoming set is
        /// matched against the local sets by name, ignoring case, and by ID. A match on both merges
        /// item IDs directly; a match on only one becomes a conflict for the user; no match adds
        /// the set as new. Conflicts are collected, shown together in one dialog, and the chosen
        /// solutions are applied afterwards. Filter refreshes are suspended for the whole run and
        /// completed once in the finally block.
        /// </summary>
        internal void ImportGroups(ArrayList groups)
        {
            FAllowGroupFilterUpdate = false;
            try
            {
                // li and items collect the incoming and local sets involved in conflicts; result
                // collects the conflict items for the dialog and is later replaced by the dialog's
                // answer.
                ArrayList li, items, convert, result;
                int i;
                bool uIDFound, groupFound;
                TItemSetNotifier group = default(TItemSetNotifier);
                int j;
                Guid lsguid;
                string lsgroupName;
                TItemSetNotifier groupNotifier;
                ItemSet lsgroup;
                li = new ArrayList();
                items = new ArrayList();
                convert = new ArrayList();
                result = new ArrayList();
                
                int _for = 0;
                for (int _to = groups.Count - 1; _for <= _to; _for += 1)
                {
                    lsguid = (groups[_for] as ItemSet).ID;
                    lsgroupName = (groups[_for] as ItemSet).Name.Default;
                    uIDFound = false;
                    groupFound = false;
                    i = 0;
                    // The scan stops at the first local set that matches by name or by ID.
                    // Example: incoming {ID A, name "Beams"} and local set 0 {ID B, name "BEAMS"}:
                    // the scan stops at set 0 with a name match only, even if a later local set
                    // has ID A.
                    while (i < sets.Count && !(uIDFound || groupFound))
                    {
                        // uIDFound is set by the case-insensitive name comparison, groupFound by
                        // the ID comparison.
                        uIDFound = sets[i].GetData().Name.Default.ToUpper() == lsgroupName.ToUpper();
                        groupFound = sets[i].GetData().ID == lsguid;
                        // group is overwritten on every pass, so after the loop it is the matching
                        // set when either flag is true; when neither is true it is not used.
                        group = sets[i];
                        i = i + 1;
                    }
                    // Same name and same ID: the incoming item IDs are added to the local set,
                    // skipping ones already present, with no user interaction.
                    if (uIDFound && groupFound)
                    {
                        var list = (groups[_for] as ItemSet).ItemIDs;
                        int _foreach = 0;
                        for (int _to1 = list.Count - 1; _foreach <= _to1; _foreach += 1)
                        {
                            if (!group.ItemIDs.Contains(list[_foreach]))
                                group.ItemIDs.Add(list[_foreach]);
                        }
                    }
                    else if (uIDFound && !groupFound)
                    {
                        // The conflict payload is an ArrayList of [conflict type, local notifier,
                        // incoming set]; the resolution loop reads it back by these positions, so
                        // the order must stay the same.
                        var conflictTp = ConflictType.UIDFound;
                        lsgroup = groups[_for] as ItemSet;
                        convert = new ArrayList();
                        convert.Add(conflictTp);
                        convert.Add(group);
                        convert.Add(lsgroup);
                        var strings = new TStringList();
                        // Message lines for the dialog are built from translated strings, with the
                        // local and the incoming set names on the second and third lines.
                        strings.Add(TBDTaalBox.GetString(215) + TBDTaalBox.GetString(73) +
                            TBDTaalBox.GetString(219) + "!");
                        strings.Add(TBDTaalBox.GetString(216) + " " + group.GetData().Name.Default);
                        strings.Add(TBDTaalBox.GetString(217) + " " + lsgroup.Name.Default);
                        // A name-only match proposes keeping the local set by default; the local
                        // set's read-only flag is passed with the conflict item.
                        var conflictItem = TImportManager.CreateConflictItem(TImportManager.il.Instance, strings, convert,
                            ConflictSolution.UseLocalItem, group.GetData().IsReadOnly);
                        items.Add(group);
                        li.Add(lsgroup);
                        result.Add(conflictItem);
                    }
                    else if (!uIDFound && groupFound)
                    {
                        // An ID-only match (same ID, different name) proposes taking the incoming
                        // set by default; if chosen, it gets a new ID further down so both sets
                        // can exist.
                        var conflictTp = ConflictType.GroupFound;
                        lsgroup = groups[_for] as ItemSet;
                        convert = new ArrayList();
                        convert.Add(conflictTp);
                        convert.Add(group);
                        convert.Add(lsgroup);
                        var strings = new TStringList();
                        strings.Add(TBDTaalBox.GetString(215) + TBDTaalBox.GetString(73) +
                            TBDTaalBox.GetString(218) + "!");
                        strings.Add(TBDTaalBox.GetString(216) + " " + group.GetData().Name.Default);
                        strings.Add(TBDTaalBox.GetString(217) + " " + lsgroup.Name.Default);
                        var conflictItem = TImportManager.CreateConflictItem(TImportManager.il.Instance, strings, convert,
                            ConflictSolution.UseProposedItem, group.GetData().IsReadOnly);
                        items.Add(group);
                        li.Add(lsgroup);
                        result.Add(conflictItem);
                    }
                    else
                    {
                        // No match: the incoming set is wrapped in a notifier whose property
                        // changes call SetsItemChanged, and then appended to the local sets.
                        groupNotifier = new TItemSetNotifier(groups[_for] as ItemSet);
                        groupNotifier.PropertyChanged += this.SetsItemChanged;
                        sets.Add(groupNotifier);
                    }
                }
                
                // The dialog opens only when there are conflicts; its return value replaces result
                // with the resolved conflicts. With no conflicts the loop below does nothing.
                if (result.Count > 0)
                    result = Dlg_ConflictResolution.Units.Dlg_ConflictResolution.ShowConflictResolutionForm(result);
                
                int _for1 = 0;
                for (int _to2 = result.Count - 1; _for1 <= _to2; _for1 += 1)
                {
                    // Each entry carries the chosen solution and the payload list built above; any
                    // solution other than the two handled below leaves the sets unchanged.
                    var lresult = (RConflict)result[_for1];
                    var solution = lresult.solution;
                    convert = (ArrayList)lresult.conflict;

                    var conflictType = (ConflictType)convert[0];
                    group = (TItemSetNotifier)convert[1];
                    lsgroup = (ItemSet)convert[2];
                    if (conflictType == ConflictType.UIDFound)
                    {
                        // Taking the incoming set on a name conflict adds it with its own ID, so
                        // two local sets then have names that are equal except for case.
                        if (solution == ConflictSolution.UseProposedItem)
                        {
                            groupNotifier = new TItemSetNotifier(lsgroup);
                            groupNotifier.PropertyChanged += this.SetsItemChanged;
                            sets.Add(groupNotifier);
                        }
                        else if (solution == ConflictSolution.UseLocalItem)
                        {
                            // Keeping the local set merges the incoming item IDs into it, skipping
                            // IDs it already holds.
                            var list = lsgroup.ItemIDs;
                            int _foreach1 = 0;
                            for (int _to3 = list.Count - 1; _foreach1 <= _to3; _foreach1 += 1)
                            {
                                if (!group.ItemIDs.Contains(list[_foreach1]))
                                    group.ItemIDs.Add(list[_foreach1]);
                            }
                        }
                        //else Do nothing if solution is skip item
                    }
                    else if (conflictType == ConflictType.GroupFound)
                    {
                        if (solution == ConflictSolution.UseProposedItem)
                        {
                            // The incoming set gets a new Guid before it is added, so it does not
                            // share its ID with the existing local set.
                            lsgroup.ID = Guid.NewGuid();
                            groupNotifier = new TItemSetNotifier(lsgroup);
                            groupNotifier.PropertyChanged += this.SetsItemChanged;
                            sets.Add(groupNotifier);
                        }
                        else if (solution == ConflictSolution.UseLocalItem)
                        {
                            var IDs = lsgroup.ItemIDs;
                            int _foreach2 = 0;
                            for (int _to4 = IDs.Count - 1; _foreach2 <= _to4; _foreach2 += 1)
                            {
                                if (!group.ItemIDs.Contains(IDs[_foreach2]))
                                    group.ItemIDs.Add(IDs[_foreach2]);
                            }
                        }
                        //else Do nothing if solution is skip item
                    }
                }
            }
            finally
            {
                // In the finally block, so updates are re-enabled and a pending refresh still runs
                // even if the dialog or a merge throws.
                this.CompleteGroupFilterUpdate();
            }
        }

        /// <summary>
        /// Ends a suspended batch: it allows filter updates again and, only if some set changed
        /// during the batch, clears the pending flag, refreshes the filtered list once and raises
        /// "ItemSets". Without a pending change it refreshes nothing.
        /// </summary>
        internal void CompleteGroupFilterUpdate()
        {
            FAllowGroupFilterUpdate = true;
            if (FGroupFilterUpdatePending)
            {
                FGroupFilterUpdatePending = false;
                filteredItemList.Update();
                OnPropertyChanged(this, new PropertyChangedEventArgs("ItemSets"));
            }
        }

        /// <summary>
        /// Saves one parametric section, or, when value is null, every parametric section whose
        /// overview is marked Edited. Before saving, FItemHasChanged becomes true if any selected
        /// item is in CurrentUnsaved. One item goes through SaveItem, several through SaveItems,
        /// and an empty selection saves nothing.
        /// </summary>
        internal void SaveParametricSections(ParametricSectionDataContainer.Item value = null)
        {
            int i = default(int);
            var selection = new System.Collections.Generic.List<ParametricSectionDataContainer.Item>();
            if (value != null)
                selection.Add(value);
            else
            {
                for (int _for = 0, _to = model.ParametricSectionDatabase.Items.Count - 1; _for <= _to; _for++)
                {
                    if (model.ParametricSectionDatabase.Items[_for].Overview.Edited)
                        selection.Add(model.ParametricSectionDatabase.Items[_for]);
                }
            }

            // The scan stops as soon as the flag is true and is skipped when the flag was already
            // true, so it can only turn the flag on. Example: selection [X (not unsaved), Y
            // (unsaved), Z]: the flag becomes true at Y and Z is not checked.
            while (!FItemHasChanged && i < selection.Count)
            {
                FItemHasChanged = Model.GetInLocation(selection[i].Overview, ItemLocation.CurrentUnsaved);
                i++;
            }

            if (selection.Count == 1)
                model.ParametricSectionDatabase.SaveItem(selection[0]);
            else if (selection.Count > 1)
                model.ParametricSectionDatabase.SaveItems(selection);
        }

        /// <summary>
        /// Saves one custom section, or, when value is null, every custom section marked Edited.
        /// For sections whose database status is NEW it first moves the materials they use, and it
        /// raises FItemHasChanged if any selected section is in CurrentUnsaved. The save call is
        /// chosen by selection size, as for parametric sections.
        /// </summary>
        internal void SaveCustomSections(CustomSectionDataContainer.Item value = null)
        {
            MaterialOverviewItem material;
            int a, j, _for;
            System.Collections.ArrayList list;

            var selection = new System.Collections.Generic.List<CustomSectionDataContainer.Item>();
            if (value != null)
                selection.Add(value);
            else
            {
                for (int _for1 = 0, _to = model.CustomSectionDatabase.Items.Count - 1; _for1 <= _to; _for1++)
                {
                    if (model.CustomSectionDatabase.Items[_for1].Overview.Edited)
                        selection.Add(model.CustomSectionDatabase.Items[_for1]);
                }
            }

            CustomSectionOverviewItem overviewitem;
            for (int _for1 = 0, _to1 = selection.Count - 1; _for1 <= _to1; _for1++)
            {
                overviewitem = selection[_for1].Overview;
                // Only sections with database status NEW get their materials moved; already
                // stored sections keep their material locations.
                if (selection[_for1].Overview.DatabaseStatus == DatabaseStatus.NEW)
                {
                    // The material IDs come from the section reloaded with all its parts through
                    // GetCustomSection.
                    list = TLibrarySectionTools.GetAllMaterialIDs(TLibrarySectionTools.MetaTLibrarySectionTools.Instance, GetCustomSection(overviewitem.ID));
                    int _for2 = 0;
                    int _to2 = list.Count - 1;
                    for (_for = _for2; _for <= _to2; _for += 1)
                    {
                        // IDs for which no overview item is found give null and are skipped.
                        material = (MaterialOverviewItem)GetOverviewItem((Guid)list[_for]);
                        if (material != null)
                        {
                            // The branches are exclusive. A section in Database puts a material
                            // not yet there into Database. Otherwise a section in Program puts the
                            // material into Program if the material is in CurrentUnsaved or
                            // CurrentSaved. Example: a section in both Database and Program whose
                            // material is already in Database falls through to the Program branch.
                            if (Model.GetInLocation(overviewitem, ItemLocation.Database) && !Model.GetInLocation(material, ItemLocation.Database))
                                SetInDatabase(true, material);
                            else if (Model.GetInLocation(overviewitem, ItemLocation.Program))
                            {
                                if (Model.GetInLocation(material, ItemLocation.CurrentUnsaved) || Model.GetInLocation(material, ItemLocation.CurrentSaved))
                                    SetInProgram(true, material);
                            }
                        }
                    }
                }

                // Unlike the other two Save methods, this check runs inside the per-section loop,
                // after that section's materials have been handled.
                if (!FItemHasChanged)
                {
                    if (Model.GetInLocation(overviewitem, ItemLocation.CurrentUnsaved))
                        FItemHasChanged = true;
                }
            }

            if (selection.Count == 1)
                model.CustomSectionDatabase.SaveItem(selection[0]);
            else if (selection.Count > 1)
                model.CustomSectionDatabase.SaveItems(selection);
        }

        /// <summary>
        /// Saves one material, or, when value is null, every material marked Edited, with the same
        /// CurrentUnsaved check and the same single-or-bulk save choice as SaveParametricSections.
        /// </summary>
        internal void SaveMaterials(MaterialDataContainer.Item value = null)
        {
            int i = default(int);
            var selection = new System.Collections.Generic.List<MaterialDataContainer.Item>();
            if (value != null)
                selection.Add(value);
            else
            {
                for (int _for = 0, _to = model.MaterialDatabase.Items.Count - 1; _for <= _to; _for++)
                {
                    if (model.MaterialDatabase.Items[_for].Overview.Edited)
                        selection.Add(model.MaterialDatabase.Items[_for]);
                }
            }

            // Turns the flag on at the first selected material in CurrentUnsaved and stops there;
            // it never turns a true flag off.
            while (!FItemHasChanged && i < selection.Count)
            {
                FItemHasChanged = Model.GetInLocation(selection[i].Overview, ItemLocation.CurrentUnsaved);
                i++;
            }

            if (selection.Count == 1)
                model.MaterialDatabase.SaveItem(selection[0]);
            else if (selection.Count > 1)
                model.MaterialDatabase.SaveItems(selection);
        }

        /// <summary>
        /// Loads the material database after the base items, because this library also lists
        /// materials; ItemsLoaded and ItemsUpdated wait for the materials too.
        /// </summary>
        protected internal override void LoadDatabaseItems()
        {
            base.LoadDatabaseItems();
            model.LoadMaterialDatabase();
        }

        protected internal override void DatabaseLoaded()
        {
            base.DatabaseLoaded();
        }

        /// <summary>
        /// Builds the library's three top-level filter nodes in this order: section type, group,
        /// and user-defined with Yes and No children. Each node is registered with a translator
        /// under a fixed key so its caption can be renamed when the language changes. The helper
        /// object common is created here if it does not exist yet, because the user-defined filters
        /// use it.
        /// </summary>
        protected internal override System.Collections.ArrayList GetLibraryFilters()
        {
            if (common == null)
                common = new ViewModelCommon.TViewModelCommon(GetOverviewItemBase, settings);
            TFilterNode fFilterTree, fFilterNode;
            System.Collections.ArrayList result = new System.Collections.ArrayList();
            System.String sectionTypeGroupFilterName = TBDTaalBox.SectionType;
            object[] arguments = new object[0];
            // All section-type options start deactivated.
            fFilterTree = new TSectionTypeGroupFilter(sectionTypeGroupFilterName, arguments, true);
            (fFilterTree as TPropertyFilterGroup).SetAllActivated(false);
            result.Add(fFilterTree);
            // Library GroupFilters
            translationitems.Add(TFilterNameTranslationSetter.GetTranslator(fFilterTree, "SectionType"));

            // LOAD GROUP FILTER MANUALLY
            LoadGroupFilter(sets);
            result.Add((object)FLibraryGroupFilter);
            // Library UserDefined
            fFilterTree = new TFilterNode(TBDTaalBox.UserDefined);
            translationitems.Add(TFilterNameTranslationSetter.GetTranslator(fFilterTree, "UserDefined"));

            // userdefined Filter 1
            fFilterNode = new TFilter(TBDTaalBox.Yes, common.GetUserDefined, false);
            // The fixed Guid constants replace generated IDs on these two nodes.
            fFilterNode.ID = new Guid(USERDEFINEDYES);
            fFilterTree.AddChild(fFilterNode);
            translationitems.Add(TFilterNameTranslationSetter.GetTranslator(fFilterNode, "Yes"));

            // userdefined Filter 2
            fFilterNode = new TFilter(TBDTaalBox.No, common.GetUserDefined, true);
            fFilterNode.ID = new Guid(USERDEFINEDNO);
            fFilterTree.AddChild(fFilterNode);
            translationitems.Add(TFilterNameTranslationSetter.GetTranslator(fFilterNode, "No"));

            result.Add(fFilterTree);
            return result;
        }

        /// <summary>
        /// After the base handling, it creates the library "Group" node the first time (select
        /// action, level 2, translator registered) and reuses it on later calls, then fills it from
        /// the given sets with the static overload.
        /// </summary>
        protected internal override void LoadGroupFilter(BindingList<TItemSetNotifier> sets)
        {
            base.LoadGroupFilter(sets);

            if (FLibraryGroupFilter == null)
            {
                FLibraryGroupFilter = new TFilterNode(TBDTaalBox.Group);
                FLibraryGroupFilter.Action = EFilterAction.faSelect;
                FLibraryGroupFilter.Level = 2;
                translationitems.Add(TFilterNameTranslationSetter.GetTranslator(FLibraryGroupFilter, "Group"));
            }
            TSectionSelectionViewModel.LoadGroupFilter(sets, FLibraryGroupFilter);

        }

        /// <summary>
        /// An item counts as used when it is present in the file.
        /// </summary>
        protected internal override bool IsUsed(object value)
        {
            return GetInFile(value);
        }

        protected internal override bool IsEdited(object value)
        {
            return GetOverviewItemBase(value).Edited;
        }

        /// <summary>
        /// When a set is added, a TGroupFilter for it is appended to both the library group node
        /// and FGroupFilter, each with its own node and the level of its parent, instead of
        /// rebuilding the group filters. This requires FLibraryGroupFilter to exist, so the library
        /// filters must have been built first. Other kinds of list change only mark the sets as
        /// changed and, during a batch, the refresh as pending.
        /// </summary>
        protected internal override void SetsListChanged(object Sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                TFilterNode lnode;
                var itemset = (Sender as BindingList<TItemSetNotifier>)[e.NewIndex].GetData();
                //Instead of reloading the complete group filter with Loadgroupfilter
                //we only add the new one
                lnode = new TGroupFilter(itemset);
                lnode.ID = itemset.ID;
                lnode.Level = FLibraryGroupFilter.Level;
                FLibraryGroupFilter.AddChild(lnode);

                // A separate node is created for the second tree, with the same set ID.
                lnode = new TGroupFilter(itemset);
                lnode.ID = itemset.ID;
                lnode.Level = FGroupFilter.Level;
                FGroupFilter.AddChild(lnode);
            }

            if (!FAllowGroupFilterUpdate)
                FGroupFilterUpdatePending = true;
            setsChanged = true;
        }

        /// <summary>
        /// A property change on any set counts as a set change; during a batch the filter refresh
        /// is deferred.
        /// </summary>
        protected internal override void SetsItemChanged(object Sender, PropertyChangedEventArgs e)
        {
            if (!FAllowGroupFilterUpdate)
                FGroupFilterUpdatePending = true;
            setsChanged = true;
        }

        /// <summary>
        /// Returns the index of the last alias whose key equals the culture name exactly (ordinal,
        /// case-sensitive), or -1. Example: keys ["nl-NL", "en-GB", "nl-NL"] with culture nl-NL
        /// give 2.
        /// </summary>
        public int IndexOf(GalreTia.UBSM.General.AliasedString name, CultureInfo info)
        {
            int i;
            int result = -1;
            for (i = 0; i < name.Aliases.Count; i++)
                if (info.Name.Equals(name.Aliases[i].Key))
                    result = i;
            return result;
        }

        public bool IsVariable(Guid ID)
        {
            return GetItem(ID) is VariableSectionOverviewItem;
        }

        /// <summary>
        /// True for every ID whose item is not a variable section overview item, including
        /// parametric and custom sections.
        /// </summary>
        public bool IsConstant(Guid ID)
        {
            return !IsVariable(ID);
        }

        public bool IsParametricSection(Guid ID)
        {
            return GetItem(ID) is ParametricSectionOverviewItem;
        }

        public bool IsCustomSection(Guid ID)
        {
            return GetItem(ID) is CustomSectionOverviewItem;
        }

        /// <summary>
        /// Builds a new TCustomSection on every call from the data item fetched with version -1,
        /// and loads all its parts recursively through LoadSectionParts.
        /// </summary>
        public TCustomSection GetCustomSection(Guid ID)
        {
            var result = new TCustomSection(true);
            var item = model.GetCustomSectionDataItem(ID, -1);
            result.SetSection(item);
            LoadSectionParts(result);
            return result;
        }

        /// <summary>
        /// Returns the IDs of all sets that contain the item, in set order; the list is empty when
        /// the item is in no set.
        /// </summary>
        public ArrayList GetGroups(Guid ID)
        {
            int i;
            var result = new ArrayList();
            for (int _for = 0, _to = sets.Count - 1; _for <= _to; _for++)
                if (sets[_for].ItemIDs.Contains(ID))
                    result.Add(sets[_for].ID);
            return result;
        }

        /// <summary>
        /// Returns the ItemSet data of every local set, in set order.
        /// </summary>
        public ArrayList GetGroups()
        {
            int i;
            var result = new ArrayList();
            for (int _for = 0, _to = sets.Count - 1; _for <= _to; _for++)
                result.Add(sets[_for].GetData());
            return result;
        }

        /// <summary>
        /// Returns the first set with the given ID, or null when there is none.
        /// </summary>
        public TItemSetNotifier GetGroup(Guid ID)
        {
            int i;
            bool found;
            TItemSetNotifier result = null;
            found = false;
            for (i = 0; i < sets.Count && !found; i++)
            {
                found = sets[i].ID == ID;
                if (found)
                    result = sets[i];
            }
            return result;
        }

        /// <summary>
        /// Finds the IDs of the sets holding the item and turns them into names through the
        /// ArrayList overload.
        /// </summary>
        public TStrings GetGroupNames(Guid ID)
        {
            ArrayList groups;
            groups = this.GetGroups(ID);
            return this.GetGroupNames(groups);
        }

        /// <summary>
        /// Makes the item's membership match the given list of set IDs exactly: it is added to
        /// listed sets that lack it and removed from unlisted sets that hold it. IDs in the list
        /// with no matching set are ignored. Example: sets A and B, item only in A, groups [B]: the
        /// item is removed from A and added to B.
        /// </summary>
        public void SetInGroups(Guid sectionID, ArrayList groups)
        {
            int _for = 0;
            int _to = sets.Count - 1;
            for (int i = _for; i <= _to; i++)
            {
                var uID = sets[i].ID;
                var found = sets[i].ItemIDs.Contains(sectionID);

                if (groups.Contains(uID) && !found)
                    sets[i].ItemIDs.Add(sectionID);
                else if (!groups.Contains(uID) && found)
                    sets[i].ItemIDs.Remove(sectionID);
            }
        }

        /// <summary>
        /// Makes the local sets match the given ItemSets. The first pass runs backwards so RemoveAt
        /// does not skip entries; it drops local sets missing from the list and updates the item
        /// IDs of those present. The second pass adds every listed set not yet local, through
        /// UpdateGroup. Example: local {A, B}, list {B, C}: A is removed, B updated, C added.
        /// </summary>
        public void SetGroups(ArrayList groups)
        {
            int i;
            bool found;
            for (int _for = sets.Count - 1; _for >= 0; _for--)
            {
                found = false;
                i = 0;
                while (i < groups.Count && !found)
                {
                    found = sets[_for].ID == (groups[i] as ItemSet).ID;
                    //Update current set
                    if (found)
                        UpdateGroup(groups[i] as ItemSet);
                    i++;
                }
                if (!found)
                    sets.RemoveAt(_for);
            }
            int _for1 = 0;
            int _to = groups.Count - 1;
            for (int i1 = _for1; i1 <= _to; i1++)
            {
                i = 0;
                found = false;
                while (i < sets.Count && !found)
                {
                    found = (groups[i1] as ItemSet).ID == sets[i].ID;
                    i++;
                }
                if (!found)
                    UpdateGroup(groups[i1] as ItemSet);
            }
        }

        /// <summary>
        /// Makes the local set with the same ID hold exactly the item IDs of the given set: it
        /// first removes IDs the given set lacks, then adds the missing ones. Only item IDs are
        /// synchronized. If no local set has that ID, the given set is wrapped in a notifier wired
        /// to SetsItemChanged and appended.
        /// </summary>
        public void UpdateGroup(ItemSet group)
        {
            int j;
            int i = 0;
            bool found = false;
            while (i < sets.Count && !found)
            {
                found = sets[i].ID == group.ID;
                if (found)
                {
                    //Remove old Items
                    j = sets[i].ItemIDs.Count - 1;
                    if (j >= 0)
                        do
                        {
                            if (!group.ItemIDs.Contains(sets[i].ItemIDs[j]))
                            {
                                sets[i].ItemIDs.RemoveAt(j);
                            }
                            j = j - 1;
                        } while (j != -1);
                    //Add new Items
                    for (int _for = 0, _to = group.ItemIDs.Count - 1; _for <= _to; _for++)
                        if (!sets[i].ItemIDs.Contains(group.ItemIDs[_for]))
                        {
                            sets[i].ItemIDs.Add(group.ItemIDs[_for]);
                        }
                }
                i++;
            }
            if (!found)
            {
                var notifier = new TItemSetNotifier(group);
                notifier.PropertyChanged += this.SetsItemChanged;
                sets.Add(notifier);
            }
        }

        /// <summary>
        /// Opens a list dialog with all groups and the selected item's current memberships. On
        /// confirm, the edited group list replaces the sets and the selected item's memberships are
        /// applied. SetGroups runs before SetInGroups so groups created in the dialog exist when
        /// membership is set. On cancel nothing changes. The filter refresh is batched and
        /// completed in the finally block.
        /// </summary>
        public void EditItemSets()
        {
            ArrayList result, current;
            System.Collections.Generic.List<Guid> ids;
            var update = GetGroups(selected);
            current = new ArrayList();
            current.AddRange(this.GetGroups());
            IEditableItemList availablegroups = new ItemSetItemList.TEditableItemSetItemList(current);
            if (Dlg_ListBoxSelection.Units.Dlg_ListBoxSelection.ShowListBoxSelection(TBDTaalBox.GetString(144), ref availablegroups, ref update))
            {
                FAllowGroupFilterUpdate = false;
                try
                {
                    ids = availablegroups.GetAllItemIDs();
                    result = new ArrayList();
                    foreach (Guid id in ids)
                    {
                        result.Add(availablegroups.GetItem(id));
                    }
                    this.SetGroups(result);
                    this.SetInGroups(selected, update);
                }
                finally
                {
                    this.CompleteGroupFilterUpdate();
                }
            }
        }
        /// <summary>
        /// Creates a new parametric section and selects it. Without a default it is user-defined,
        /// with every measurement of that type at zero; with a default, the definition and
        /// properties are cloned from it. The name is a translated default string unless a default
        /// is given and defaultName is true, in which case the default's name is used. The item
        /// gets a new ID, version 0, write access and the current UTC time, is added to the
        /// database location, and the first unresolved conflict for it is resolved as a new item.
        /// </summary>
        public void Add(GalreTia.Gateway.Client.ParametricSectionItem @default, bool defaultName)
        {
            GalreTia.Gateway.Client.Data.ParametricSectionItem def;
            int i;
            Measurement measure;
            bool OK;
            AliasedString sectionName;
            if (@default == null || !defaultName)
            {
                sectionName = new AliasedString();
                sectionName.Default = TBDTaalBox.GetString(99);
            }
            else
                sectionName = @default.Definition.Name.Data;
            def = new GalreTia.Gateway.Client.Data.ParametricSectionItem();
            def.Definition = new ParametricSection();
            def.Properties = new SectionProperties();
            if (@default == null)
            {
                def.Definition.SectionType = ParametricSectionType.UserDefined;
                // The measurement names come from the section type, so a blank user-defined
                // section gets one zero-valued Measurement per name.
                TStringList Measurements = TParametricSection.GetMeasurements(TParametricSection.MetaClass.Instance, TParametricSection.ConvertSectionType(TParametricSection.MetaClass.Instance, def.Definition.SectionType));
                for (int _for = 0, _to = Measurements.Count - 1; _for <= _to; _for++)
                {
                    measure = new Measurement();
                    measure.Name = Measurements[_for];
                    measure.Value = 0;
                    def.Definition.Measurements.Add(measure);
                }
            }
            else
            {
                // Works on clones of the default's definition and properties rather than on the
                // default's own objects.
                def.Definition = (ParametricSection)@default.Definition.Data.Clone();
                def.Properties = (SectionProperties)@default.Data.Properties.Clone();
            }
            // A new ID is always given, also when copying, and the properties are linked to it
            // through SectionID.
            def.Definition.ID = Guid.NewGuid();
            def.Properties.SectionID = def.Definition.ID;
            def.Definition.Version = 0;
            def.Definition.ReadOnly = false;
            def.Definition.Name = sectionName;
            def.Definition.LastChanged = DateTime.UtcNow;
            // The new ID is selected before the item is added to the database.
            this.selected = def.Definition.ID;
            model.ParametricSectionDatabase.AddItem(def, true, ItemLocation.Database);
            i = 0;
            OK = false;
            // Resolves only the first unresolved conflict whose proposed item has the new item's
            // ID, with AddAsNew; other conflicts are left as they are.
            while (i < model.ParametricSectionDatabase.UnresolvedConflicts.Count && !OK)
            {
                if (model.ParametricSectionDatabase.UnresolvedConflicts[i].ProposedItem.ID == def.ID)
                {
                    OK = true;
                    model.ParametricSectionDatabase.ResolveConflict(model.ParametricSectionDatabase.UnresolvedConflicts[i], ConflictSolution.AddAsNew);
                }
                i++;
            }
        }

        /// <summary>
        /// Parametric sections get a bitmap looked up by section type, based on the item's Data.
        /// Custom sections are loaded with their parts and painted on white into a new 110 by 130
        /// bitmap. Any other ID gives null.
        /// </summary>
        public TBitmap GetBitmap(Guid ID)
        {
            TBitmap result = default(TBitmap);
            ESectionType st = default(ESectionType);
            TSection section;
            TCustomSection customsection;
            if (IsParametricSection(ID))
            {
                section = new TParametricSection(true);
                // "Overview" tem en comptes el checkout
                // "Data" no té en comptes el checkout
                // Quan obrim la librería entren tots els editables.
                // Com que en un checkout no el retorna al SectionItem que hem de mostrar, s'ha d'utilitzar Data.
                section.SetSection((GetSectionItem(ID) as GalreTia.Gateway.Client.ParametricSectionItem).Data);
                st = section.SectionType;
                result = QuanoNia.GetBitmap(st, true);
            }
            else if (IsCustomSection(ID))
            {
                customsection = GetCustomSection(ID);
                result = new TBitmap();
                result.Width = 110;
                result.Height = 130;
                // PaintSection receives the height before the width.
                customsection.PaintSection(result.Canvas, result.Height, result.Width, TColor.clWhite, 1, Standards.Common, Guid.Empty, false);
            }
            return result;
        }

        /// <summary>
        /// Custom sections are returned fully loaded with their parts; every other item is returned
        /// as its section item.
        /// </summary>
        public override object GetCompleteItem(object value)
        {
            if (IsCustomSection(GetID(value)))
                return GetCustomSection(GetID(value));
            else return GetSectionItem(value);
        }

        /// <summary>
        /// Loaded only when both the base items and the materials of the model are loaded.
        /// </summary>
        public override bool ItemsLoaded()
        {
            bool result = base.ItemsLoaded();
            if (result)
                result = model.MaterialsLoaded;
            return result;
        }

        /// <summary>
        /// Updated only when both the base items and the materials of the model are updated.
        /// </summary>
        public override bool ItemsUpdated()
        {
            bool result = base.ItemsUpdated();
            if (result)
                result = model.MaterialsUpdated;
            return result;
        }

        /// <summary>
        /// Adds a blank user-defined parametric section with the translated default name.
        /// </summary>
        public void Add()
        {
            Add(null as ParametricSectionItem, true);
        }

        /// <summary>
        /// Copies only Guid values that identify parametric sections; the copy keeps the source's
        /// name but gets a new ID. Custom sections and other values are ignored.
        /// </summary>
        public void Copy(object value)
        {
            Guid ID;
            if (value is Guid)
            {
                ID = (Guid)value;
                if (IsParametricSection(ID))
                    this.Add(GetSectionItem(value) as ParametricSectionItem, true);
            }
        }

        /// <summary>
        /// Deletes a parametric or custom section given by ID. Before deleting, the selection moves
        /// to the entry after the current selection in the view list; for example, a selection at
        /// index 3 moves to the ID at index 4. FItemHasChanged is raised only when the deleted item
        /// was in CurrentUnsaved. IDs with no item, and values that are not Guids, change nothing.
        /// </summary>
        public void Delete(object value)
        {
            bool dbMaterial = false;
            if (value is Guid)
            {
                if (IsParametricSection((Guid)value))
                {
                    var item = model.GetParametricSection((Guid)value);
                    if (item != null)
                    {
                        selected = GetViewListItemID(GetViewListItemIndex(selected) + 1);
                        dbMaterial = Model.GetInLocation(item.Overview, ItemLocation.CurrentUnsaved);
                        model.ParametricSectionDatabase.DeleteItem(item);
                    }
                }
                else if (IsCustomSection((Guid)value))
                {
                    var item = model.GetCustomSection((Guid)value);
                    if (item != null)
                    {
                        selected = GetViewListItemID(GetViewListItemIndex(selected) + 1);
                        dbMaterial = Model.GetInLocation(item.Overview, ItemLocation.CurrentUnsaved);
                        model.CustomSectionDatabase.DeleteItem(item);
                    }
                }
            }
            if (dbMaterial)
                FItemHasChanged = true;
        }

        public bool CanDelete(object value)
        {
            return GetCanDelete(value);
        }

        /// <summary>
        /// Saves only if the item is marked Edited, choosing the save method by the overview item's
        /// kind.
        /// </summary>
        public void Save(object value)
        {
            GalreTia.Gateway.Client.IItem overviewItem = GetOverviewItemBase(value);
            if (overviewItem.Edited)
            {
                if (overviewItem is ParametricSectionOverviewItem)
                    this.SaveParametricSections(model.GetParametricSection(overviewItem.ID));
                else if (overviewItem is CustomSectionOverviewItem)
                    this.SaveCustomSections(model.GetCustomSection(overviewItem.ID));
                else if (overviewItem is MaterialOverviewItem)
                    this.SaveMaterials(model.GetMaterial(overviewItem.ID));
            }
        }

        public void Undo(object value)
        {
        }

        public void Redo(object value)
        {
        }

        /// <summary>
        /// Resets all three databases to their last saved state and reapplies the active filters so
        /// the view reflects the reset.
        /// </summary>
        public void UndoAll()
        {
            this.model.ParametricSectionDatabase.ResetAllItemsToLastSaved();
            this.model.CustomSectionDatabase.ResetAllItemsToLastSaved();
            this.model.MaterialDatabase.ResetAllItemsToLastSaved();
            this.SetActiveFilters();
        }

        /// <summary>
        /// Saves edited parametric sections, custom sections and materials, then marks
        /// FItemHasChanged if sets changed. With changed sets, it removes every stored set whose ID
        /// no local set has, writes every local set to the model, clears setsChanged and raises
        /// "ItemSets". Example: stored {A, B}, local {B, C}: A is removed, then B and C are
        /// written.
        /// </summary>
        public void SaveAll()
        {
            SaveParametricSections();
            SaveCustomSections();
            SaveMaterials();
            FItemHasChanged = FItemHasChanged || setsChanged;

            if (setsChanged)
            {
                var notifierList = model.GetSectionSets();
                foreach (var gr in notifierList)
                {
                    bool KeepItem = false;
                    int _for = 0;
                    // Stops at the first local set with the stored set's ID.
                    while (_for < sets.Count && !KeepItem)
                    {
                        TItemSetNotifier set = sets[_for];
                        
                        KeepItem = (gr.ID == set.ID);
                        ++_for;
                    }
                    if (!KeepItem)
                        model.RemoveSectionSet(gr);
                }

                foreach (var item in sets)
                {
                    TItemSetNotifier ItemSetNotifier = item as TItemSetNotifier;
                    model.SetSectionSet(ItemSetNotifier.GetData());
                }

                setsChanged = false;
                OnPropertyChanged(this, new PropertyChangedEventArgs("ItemSets"));
            }
        }

        /// <summary>
        /// Writes the list positions, the active library filters and a state entry to the settings.
        /// </summary>
        public void SaveSettings()
        {
            settings.Positions = filteredItemList.GetPositions();
            settings.WritePositions();
            settings.Filters = GetActivaLibraryFilters();
            settings.WriteFilters();
            settings.WriteState("COUNTSTATE");
        }

        /// <summary>
        /// True when sets changed or any item's overview is marked Edited; the scan stops at the
        /// first edited item and skips items without an overview item.
        /// </summary>
        public bool CanSaveAll()
        {
            int i;
            ArrayList items;
            bool edited = this.setsChanged;
            items = this.GetAllItems();
            for (i = 0; i < items.Count && !edited; i++)
            {
                var IItems = GetOverviewItemBase(items[i]);
                if(IItems != null)
                    edited = IItems.Edited;
            }
            return edited;
        }

        public string GetDefaultName(object value)
        {
            return common.GetDefaultName(value);
        }

        /// <summary>
        /// Sets the default name on parametric and custom section items; other values, or values
        /// without a section item, are ignored.
        /// </summary>
        public void SetDefaultName(string value, object obj)
        {
            object item = GetSectionItem(obj);
            if (item != null)
            {
                if (item is ParametricSectionItem)
                    (item as ParametricSectionItem).Definition.Name.Default = value;
                else if (item is CustomSectionItem)
                    (item as CustomSectionItem).Definition.Name.Default = value;
            }
        }

        public string GetAlias(object value, CultureInfo culture)
        {
            return common.GetAlias(value, culture);
        }

        /// <summary>
        /// Updates the alias for the culture or, when common.IndexOf finds none (-1), appends a new
        /// alias keyed by culture.Name; parametric and custom sections are handled the same way.
        /// </summary>
        public void SetAlias(string value, CultureInfo culture, object obj)
        {
            object item = GetSectionItem(obj);
            if (item != null)
            {
                int i;
                GalreTia.MVVM.UBSM.General.KeyStringValue alias;
                if (item is ParametricSectionItem)
                {
                    ParametricSectionItem LParametricSection = (ParametricSectionItem)item;
                    i = common.IndexOf(LParametricSection.Definition.Name.Data, culture);
                    if (i == -1)
                    {
                        alias = new GalreTia.MVVM.UBSM.General.KeyStringValue();
                        alias.Key = culture.Name;
                        alias.Value = value;
                        LParametricSection.Definition.Name.Aliases.Add(alias);
                    }
                    else
                        LParametricSection.Definition.Name.Aliases[i].Value = value;
                }
                else if (item is CustomSectionItem)
                {
                    CustomSectionItem LCustomSection = (CustomSectionItem)item;
                    i = common.IndexOf(LCustomSection.Definition.Name.Data, culture);
                    if (i == -1)
                    {
                        alias = new GalreTia.MVVM.UBSM.General.KeyStringValue();
                        alias.Key = culture.Name;
                        alias.Value = value;
                        LCustomSection.Definition.Name.Aliases.Add(alias);
                    }
                    else
                        LCustomSection.Definition.Name.Aliases[i].Value = value;
                }
            }
        }

        public bool HasAlias(object value, CultureInfo culture)
        {
            return common.HasAlias(value, culture);
        }

        /// <summary>
        /// Removes at most one alias per call, at the index found by common.IndexOf; nothing
        /// happens when the index is -1.
        /// </summary>
        public void RemoveAlias(CultureInfo culture, object value)
        {
            object item = GetSectionItem(value);
            if (item != null)
            {
                int i;
                if (item is ParametricSectionItem)
                {
                    ParametricSectionItem LParametricSection = (ParametricSectionItem)item;
                    i = common.IndexOf(LParametricSection.Definition.Name.Data, culture);
                    if (i != -1)
                        LParametricSection.Definition.Name.Aliases.RemoveAt(i);
                }
                else if (item is CustomSectionItem)
                {
                    CustomSectionItem LCustomSection = (CustomSectionItem)item;
                    i = common.IndexOf(LCustomSection.Definition.Name.Data, culture);
                    if (i != -1)
                        LCustomSection.Definition.Name.Aliases.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Removes every alias whose value equals the empty string, walking backwards so removals
        /// do not shift entries still to be checked. Aliases holding only spaces are kept.
        /// </summary>
        public void ClearEmptyAlias(object value)
        {
            int i;
            object item = GetSectionItem(value);
            if (item != null)
            {
                if (item is ParametricSectionItem)
                {
                    ParametricSectionItem LParametricSection = (ParametricSectionItem)item;
                    i = LParametricSection.Definition.Name.Aliases.Count - 1;
                    if (i >= 0)
                        do
                        {
                            if (LParametricSection.Definition.Name.Aliases[i].Value.Equals(""))
                                LParametricSection.Definition.Name.Aliases.RemoveAt(i);
                            i--;
                        } while (i != -1);
                }
                else if (item is CustomSectionItem)
                {
                    CustomSectionItem LCustomSection = (CustomSectionItem)item;
                    i = LCustomSection.Definition.Name.Aliases.Count - 1;
                    if (i >= 0)
                        do
                        {
                            if (LCustomSection.Definition.Name.Aliases[i].Value.Equals(""))
                                LCustomSection.Definition.Name.Aliases.RemoveAt(i);
                            i--;
                        } while (i != -1);
                }
            }
        }

        public bool GetInDatabase(object value)
        {
            return common.GetInDatabase(value);
        }

        /// <summary>
        /// Goes through SetLocation, so a custom section's parts follow it into or out of the
        /// database.
        /// </summary>
        public void SetInDatabase(bool value, object obj)
        {
            this.SetLocation(value, obj, ItemLocation.Database);
        }

        /// <summary>
        /// False while any of the three section databases has pending external updates; a database
        /// that is null is not checked. Example: custom sections with one pending update give
        /// false, even if the others have none.
        /// </summary>
        public bool CanSetInDatabase()
        {
            bool result = true;
            if (model.ParametricSectionDatabase != null)
                result = (result && model.ParametricSectionDatabase.ExternalDatabaseUpdates.Count == 0);
            if (model.CustomSectionDatabase != null)
                result = (result && model.CustomSectionDatabase.ExternalDatabaseUpdates.Count == 0);
            if (model.VariableSectionDatabase != null)
                result = (result && model.VariableSectionDatabase.ExternalDatabaseUpdates.Count == 0);

            return result;
        }

        public bool GetInProgram(object value)
        {
            return common.GetInProgram(value);
        }

        /// <summary>
        /// Goes through SetLocation, so a custom section's parts follow it into or out of the
        /// program.
        /// </summary>
        public void SetInProgram(bool value, object obj)
        {
            this.SetLocation(value, obj, ItemLocation.Program);
        }

        public bool GetInFile(object value)
        {
            return common.GetInFile(value);
        }

        public bool GetIsReadOnly(object value)
        {
            return common.GetReadOnly(value);
        }

        public int GetItemVersion(object value)
        {
            return common.GetItemVersion(value);
        }

        public bool GetIsDefault(object value)
        {
            return common.GetIsDefault(value);
        }

        public object GetDefault(object value)
        {
            object result = default(object);
            return result;
        }

        public void SetDefault(object value)
        {
        }

        public Guid GetFirst(object value)
        {
            Guid result = default(Guid);
            return result;
        }

        public bool HasDefaults()
        {
            return false;
        }

        /// <summary>
        /// Returns hints for add, remove and copy only; any other action gives null.
        /// </summary>
        public string GetButtonHint(EButtonAction value)
        {
            string result = default(string);
            switch (value)
            {
                case EButtonAction.baAdd:
                    {
                        result = TBDTaalBox.GetString(96);
                        break;
                    }
                case EButtonAction.baRemove:
                    {
                        result = TBDTaalBox.GetString(97);
                        break;
                    }
                case EButtonAction.baCopy:
                    {
                        result = TBDTaalBox.GetString(98);
                        break;
                    }
            }
            return result;
        }

        public override string GetViewName()
        {
            return base.GetViewName();
        }

        /// <summary>
        /// Creates a new import manager on each call and subscribes ImportGroups to its
        /// groups-imported event, so imported groups go through the conflict handling above.
        /// </summary>
        public IImportDatabaseItems GetImportViewModel()
        {
            IImportDatabaseItems lImporting = new FenbeBex.ViewModel.TImportSectionManager(model);
            (lImporting as TImportSectionManager).OnGroupsImported += this.ImportGroups;
            return lImporting;
        }

        /// <summary>
        /// The members from here on hide or override the base members and forward to them
        /// unchanged.
        /// </summary>
        public new TStrings GetViewList()
        {
            return base.GetViewList();
        }

        public new int GetViewListItemIndex(Guid ID)
        {
            return base.GetViewListItemIndex(ID);
        }

        public new Guid GetViewListItemID(int index)
        {
            return base.GetViewListItemID(index);
        }

        public new bool ItemsLoading()
        {
            return base.ItemsLoading();
        }

        public new void MoveItem(int currIndex, int newIndex)
        {
            base.MoveItem(currIndex, newIndex);
        }

        public new void SetPositions(ArrayList value)
        {
            base.SetPositions(value);
        }

        public override void Select(object value)
        {
            base.Select(value);
        }

        public new Guid GetSelected()
        {
            return base.GetSelected();
        }

        public override string GetHint(object value)
        {
            return base.GetHint(value);
        }

        public override bool GetReadOnly(object value)
        {
            return base.GetReadOnly(value);
        }

        public new System.Collections.ArrayList GetSelectionFilterSet()
        {
            return base.GetSelectionFilterSet();
        }

        public new TRootFilterNode GetRootFilter()
        {
            return base.GetRootFilter();
        }

        public new TFilterNode GetNameFilter()
        {
            return base.GetNameFilter();
        }

        /// <summary>
        /// Exports the items currently in the filtered list. Each stored set holding one of them is
        /// added as well, checked against the sets from the model, so set changes not yet saved are
        /// not considered. The direct parts of every exported custom section are appended after the
        /// items and groups, each ID only once. The collected IDs are then exported with
        /// parametric, custom and variable sections and section sets as element types.
        /// </summary>
        public void ExportLibrary(string path)
        {
            ItemSet group;
            int i;
            List<Guid> exportedID = new List<Guid>();
            int _for;
            int _to;
            List<Guid> extID = new List<Guid>();
            Guid ID, extID1;
            TCustomSection customsection;
            var extSets = model.GetSectionSets();

            for (_for = 0, _to = filteredItemList.Items.Count - 1; _for <= _to; _for++)
            {
                // Each list entry holds the item's Guid as its object.
                ID = (Guid)filteredItemList.Items.get_Objects(_for);
                exportedID.Add(ID);
                for (int _for1 = 0, _to1 = extSets.Count - 1; _for1 <= _to1; _for1++)
                {
                    group = extSets[_for1];
                    // Groepen die het item bevatten worden ook geexporteerd.
                    if (group.ItemIDs.Contains(ID) && !exportedID.Contains((Guid)group.ID))
                        exportedID.Add(group.ID);
                }
            }

            foreach (var Item in exportedID)
            {
                ID = Item;
                if (IsCustomSection(ID))
                {
                    customsection = GetCustomSection(ID);
                    // Only the IDs of the section's direct parts are collected here.
                    for (int _for1 = 0, _to1 = customsection.Count - 1; _for1 <= _to1; _for1++)
                    {
                        extID.Add(customsection[_for1].ID);
                    }
                }
            }

            // 2de loop gaat over alle extra secties die nog niet beschikbaar waren (geen onderdeel van de exported sections)
            foreach (var Item1 in extID)
            {
                extID1 = Item1;
                // Avoids a second entry when a part is itself in the filtered list.
                if (!exportedID.Contains(extID1))
                    // Toevoegen aan exported secties
                    exportedID.Add(extID1);
            }
            ViewModelCommon.TViewModelCommon.ExportLibrary(null, path, model, ViewModelCommon.SUBSMElements.eParametricsection |
                ViewModelCommon.SUBSMElements.eCustomsection | ViewModelCommon.SUBSMElements.eVariablesection | ViewModelCommon.SUBSMElements.eSectionSet, exportedID);
        }

        public new void AddPropertyChangedEventHandler(PropertyChangedEventHandler value)
        {
            base.AddPropertyChangedEventHandler(value);
        }

        public new void AddViewListChangedEventHandler(GalreTia.Gateway.Client.NotifyCollectionChangedEventHandler value)
        {
            base.AddViewListChangedEventHandler(value);
        }

        /// <summary>
        /// Callers read this flag to learn whether an item in the current unsaved location changed,
        /// and reset it with SetItemHasChanged.
        /// </summary>
        public bool GetItemHasChanged()
        {
            return FItemHasChanged;
        }

        public void SetItemHasChanged(bool value)
        {
            FItemHasChanged = value;
        }

        /// <summary>
        /// Calls the edit callback only for Guid values and only when a callback is set; otherwise
        /// nothing happens.
        /// </summary>
        public void Edit(object value)
        {
            if (value is Guid && FOnEdit != null)
                FOnEdit((Guid)value);
        }

        [Browsable(false)]
        public System.Action<Guid> OnEdit 
        {
            get { return FOnEdit; }
            set { FOnEdit = value; }
        }

        public new void RemovePropertyChangedEventHandler(PropertyChangedEventHandler value)
        {
            base.RemovePropertyChangedEventHandler(value);
        }

        public new void RemoveViewListChangedEventHandler(GalreTia.Gateway.Client.NotifyCollectionChangedEventHandler value)
        {
            base.RemoveViewListChangedEventHandler(value);
        }

        public override int GetHelpContext()
        {
            return base.GetHelpContext();
        }

        public new List<System.Guid> GetAllItemIDs()
        {
            return base.GetAllItemIDs();
        }

        public new System.Collections.ArrayList GetAllItems()
        {
            return base.GetAllItems();
        }

        public override object GetItem(Guid ID)
        {
            return base.GetItem(ID);
        }

        public override Guid GetID(object value)
        {
            return base.GetID(value);
        }

        public override string GetName(Guid ID)
        {
            return base.GetName(ID);
        }

        public override string GetName(object value)
        {
            return base.GetName(value);
        }

        public override string GetSearchName(Guid ID)
        {
            return base.GetSearchName(ID);
        }

        public override string GetSearchName(object value)
        {
            return base.GetSearchName(value);
        }

        public new void SetSearch(string value)
        {
            base.SetSearch(value);
        }

        public new void StopFilteredView()
        {
            base.StopFilteredView();
        }

        public new void StopFilteredView(int level)
        {
            base.StopFilteredView(level);
        }

        public new bool FilteredView()
        {
            return base.FilteredView();
        }

        public new bool Searching()
        {
            return base.Searching();
        }

        public new void RefreshItemList()
        {
            base.RefreshItemList();
        }

        public new void Sort(TStringListSortCompare method)
        {
            base.Sort(method);
        }

        public new System.Collections.ArrayList GetLibraryFilterSet()
        {
            return base.GetLibraryFilterSet();
        }
    }
}
