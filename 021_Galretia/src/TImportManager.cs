/*
 * Imports materials and sections into a model's databases and settles the ID and version conflicts
 * that each addition raises. ImportMaterials and ImportSections add items through the model's
 * databases. They then auto-resolve conflicts whose existing item belongs to the same import, show
 * the remaining conflicts in Dlg_ConflictResolution, and apply the chosen solutions through
 * ResolveConflict. Each returns the old/new ID pairs that resulted. Sections referenced by other
 * sections are added first, their conflicts are resolved with UseImport, and any ID change is
 * written into the referencing sections through ResolvePartConflicts and Update before those
 * sections are added.
 */
namespace GalreTia {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Diagnostics;
    using Borland.Delphi;
    using Borland.Vcl;
    using Galretia;
    using GalreTia.UBSM.Physical;
    using GalreTia.Math;
    using GalreTia.Gateway.Client;
    using GalreTia.Gateway.Client.Data;
    using GalreTia.Gateway.Client.Delphi;
    using Model = GalreTia.Gateway.Client.Delphi.Model;
    using ParametricSectionItem = GalreTia.Gateway.Client.Data.ParametricSectionItem;
    using CustomSectionItem = GalreTia.Gateway.Client.Data.CustomSectionItem;
    using VariableSectionItem = GalreTia.Gateway.Client.Data.VariableSectionItem;
    using Galretia.Units;
    using System.Text;
    using System.Security.Principal;
    using System.Runtime.InteropServices;
    public partial class TImportManager {
        
        /// <summary>
        /// Applies the rename to each element of sections in list order, casting each element to
        /// IDatabaseItem. An empty list changes nothing.
        /// </summary>
        internal static void Update(TImportManager.il Self, System.Guid oldID, int oldVersion, System.Guid newID, int newVersion, System.Collections.ArrayList sections) {
            for (int i = 0; i <= (sections.Count - 1); i++) {
                Update(Self, oldID, oldVersion, newID, newVersion, ((IDatabaseItem)((sections[i]) as IDatabaseItem)));
            }
        }
        
        /// <summary>
        /// Rewrites oldID/oldVersion to newID/newVersion on one section and on everything it
        /// contains. An oldVersion of -1 matches any stored version, and in that case the version
        /// written is 1 rather than newVersion. Example: a section with ID A and version 3, called
        /// with oldID A, oldVersion -1, newID B, newVersion 7, ends as B version 1. With oldVersion
        /// 3 it ends as B version 7. With oldVersion 2 it stays A version 3.
        /// </summary>
        internal static void Update(TImportManager.il Self, System.Guid oldID, int oldVersion, System.Guid newID, int newVersion, IDatabaseItem section) {
            if (section.ID == oldID) {
                if (((section.Version == oldVersion) 
                            || (oldVersion == -1))) {
                    section.ID = newID;
                    if ((oldVersion == -1)) {
                        section.Version = 1;
                    }
                    else {
                        section.Version = newVersion;
                    }
                }
            }
            // A custom section has two collections that are walked separately. Its section
            // references (get_Sections, matched on SectionID) are rewritten in place. Its indexed
            // child items are each passed back into this method.
            if (((object)(section) is TCustomSection)) {
                for (int i = 0; i <= (((section as TCustomSection).GetNumberOfSections() 
                                    - 1) 
                                    - (0)); i++) {
                    if ((((section as TCustomSection).get_Sections(i)).SectionID == oldID)) {
                        if ((((section as TCustomSection).get_Sections(i)).Version == oldVersion) 
                                    || (oldVersion == -1)) {
                            ((section as TCustomSection).get_Sections(i)).SectionID = newID;
                            if ((oldVersion == -1)) {
                                ((section as TCustomSection).get_Sections(i)).Version = 1;
                            }
                            else {
                                ((section as TCustomSection).get_Sections(i)).Version = newVersion;
                            }
                        }
                    }
                }
                // The recursion reaches nested custom and variable sections at any depth.
                for (int i = 0; i <= ((section as TCustomSection).Count 
                                    - 1); i++) {
                    Update(Self, oldID, oldVersion, newID, newVersion, ((IDatabaseItem)((section as TCustomSection)[i])));
                }
            }
            else {
                // The begin and end sections are renamed by recursion first. The Definition's
                // begin/end IDs and versions are then copied from those already updated objects,
                // not from newID/newVersion, so the two recursive calls must stay ahead of the
                // checks below.
                if ((object)(section) is TVariableSection) {
                    Update(Self, oldID, oldVersion, newID, newVersion, ((IDatabaseItem)((section as TVariableSection).BeginSection)));
                    Update(Self, oldID, oldVersion, newID, newVersion, ((IDatabaseItem)((section as TVariableSection).EndSection)));
                    // The same rule applies here: oldVersion -1 matches any stored begin version,
                    // and version 1 is written.
                    if (((section as TVariableSection).Definition.BeginSectionID == oldID)) {
                        if (((section as TVariableSection).Definition.BeginSectionVersion == oldVersion) 
                                    || (oldVersion == -1)) {
                            (section as TVariableSection).Definition.BeginSectionID = (section as TVariableSection).BeginSection.ID;
                            if ((oldVersion == -1)) {
                                (section as TVariableSection).Definition.BeginSectionVersion = 1;
                            }
                            else {
                                (section as TVariableSection).Definition.BeginSectionVersion = (section as TVariableSection).BeginSection.Version;
                            }
                        }
                    }
                    // This mirrors the begin-section block for the end section, reading from
                    // EndSection after its recursive update.
                    if (((section as TVariableSection).Definition.EndSectionID == oldID)) {
                        if (((section as TVariableSection).Definition.EndSectionVersion == oldVersion) 
                                    || (oldVersion == -1)) {
                            (section as TVariableSection).Definition.EndSectionID = (section as TVariableSection).EndSection.ID;
                            if ((oldVersion == -1)) {
                                (section as TVariableSection).Definition.EndSectionVersion = 1;
                            }
                            else {
                                (section as TVariableSection).Definition.EndSectionVersion = (section as TVariableSection).EndSection.Version;
                            }
                        }
                    }
                }
            }
        }
        /**
            Resolve all conflicts which should have the same solution as the conflicting parts
        */
        
        internal static void ResolvePartConflicts(TImportManager.il Self, IImportItems import, System.Collections.ArrayList[] sections, System.Collections.ArrayList IDs) {
            // Clone copies only the array of list references. The ArrayLists and the sections they
            // hold are shared with the caller, so every Update below changes the caller's section
            // objects.
            if ((sections != null)) {
                sections = ((System.Collections.ArrayList[])(sections.Clone()));
            }
            Guid conflictingID;
            Guid oldID = default(Guid);
            Guid newID = default(Guid);
            int oldVersion = 0;
            int newVersion = 0;
            List<KeyValuePair<Guid, Guid>> keyValuePair = new List<KeyValuePair<Guid, Guid>>();
            List<KeyValuePair<int, int>> versionPairs = new List<KeyValuePair<int, int>>();
            // Only conflicts whose conflicting (imported) item has an ID in IDs are resolved here,
            // and always with UseImport. Every other conflict stays pending for the later dialog.
            System.Collections.ArrayList conflict = import.GetAllConflicts();
            for (int i = 0; i <= (conflict.Count - 1); i++) {
                conflictingID = import.GetID(import.GetConflictingItem(conflict[i]));
                if (IDs.Contains(conflictingID)) {
                    // ResolveConflict fills the four ref values. For UseImport, newID is the
                    // imported item's ID read after the import-side resolution, so it differs from
                    // conflictingID only when that resolution re-identified the imported item.
                    TImportManager.ResolveConflict(Self, import, conflict[i], GalreTia.Gateway.Client.ConflictSolution.UseImport, ref oldID, ref newID, ref oldVersion, ref newVersion);
                    // Only changed IDs are recorded. keyValuePair and versionPairs are filled
                    // together, so index k in one matches index k in the other.
                    if ((conflictingID != newID)) {
                        keyValuePair.Add(new KeyValuePair<Guid, Guid>(conflictingID, newID));
                        versionPairs.Add(new KeyValuePair<int, int>(oldVersion, newVersion));
                    }
                }
            }
            // Every changed ID is applied to every section list. Each ID uses the version pair
            // recorded with its own resolved conflict.
            for (int k = 0; k <= (keyValuePair.Count - 1); k++) {
                // A null sections array makes this loop run zero times, so recorded changes are
                // then not applied anywhere.
                for (int l = 0; l <= (((sections != null) 
                                    ? sections.Length
                                    : 0) 
                                    - 1); l++) {
                    // This calls the list overload of Update, which walks every section in
                    // sections[l] recursively.
                    TImportManager.Update(Self, keyValuePair[k].Key, versionPairs[k].Key, keyValuePair[k].Value, versionPairs[k].Value, sections[l]);
                }
            }
        }
        
        /// <summary>
        /// Each of the three named conflict types maps to its own TBDTaalBox string, and any other
        /// value yields a fallback string. The result is used as the type text in GetConflictItem
        /// descriptions.
        /// </summary>
        public static string ConflictTypeName(TImportManager.il Self, GalreTia.Gateway.Client.ConflictType value) {
            switch (value) {
                case GalreTia.Gateway.Client.ConflictType.IDExists:
                    return Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.ra, 62);
                case GalreTia.Gateway.Client.ConflictType.VersionExists:
                    return Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.ra, 63);
                case GalreTia.Gateway.Client.ConflictType.NamedDifferently:
                    return Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.ra, 64);
                default:
                    return Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.ra, 65);
            }
        }
        /**
			Resolve all material conflicts
		*/
        
        public static System.Collections.ArrayList ResolveMaterialConflicts(TImportManager.il Self, Model model) {
            System.Collections.ArrayList Result;
            // Wraps the model in a TImportMaterialItems so that ResolveConflicts shows every
            // pending material conflict in the dialog.
            Result = ResolveConflicts(Self, new TImportMaterialItems(model));
            return Result;
        }
        /**
			Resolve all parametric section conflicts
		*/
        
        public static System.Collections.ArrayList ResolveParametricSectionConflicts(TImportManager.il Self, Model model) {
            System.Collections.ArrayList Result;
            // This is the same pattern as for materials, using TImportParametricSectionItems.
            Result = ResolveConflicts(Self, new TImportParametricSectionItems(model));
            return Result;
        }
        /**
			Resolve all custom section conflicts
		*/
        
        public static System.Collections.ArrayList ResolveCustomSectionConflicts(TImportManager.il Self, Model model) {
            System.Collections.ArrayList Result;
            // This is the same pattern, using TImportCustomSectionItems.
            Result = ResolveConflicts(Self, new TImportCustomSectionItems(model));
            return Result;
        }
        /**
			Resolve all variable section conflicts
		*/
        
        public static System.Collections.ArrayList ResolveVariableSectionConflicts(TImportManager.il Self, Model model) {
            System.Collections.ArrayList Result;
            // This is the same pattern, using TImportVariableSectionItems.
            Result = ResolveConflicts(Self, new TImportVariableSectionItems(model));
            return Result;
        }
        /// <summary>
        /// Shows all pending conflicts of one item kind to the user, applies each chosen solution,
        /// and returns a list of boxed KeyValuePair&lt;Guid, Guid&gt; (old ID, new ID) for each
        /// solution that changed an ID.
        /// </summary>
        public static System.Collections.ArrayList ResolveConflicts(TImportManager.il Self, IImportItems import) {
            System.Collections.ArrayList Result;
            System.Collections.ArrayList conflicts;
            System.Guid oldID = default(System.Guid);
            System.Guid newID = default(System.Guid);
            int oldVersion = 0;
            int newVersion = 0;
            int i;
            Result = new System.Collections.ArrayList();
            conflicts = import.GetAllConflicts();
            // Each raw conflict in the list from GetAllConflicts is replaced in place by its
            // RConflict wrapper. The dialog therefore receives RConflict values that carry the
            // description, default solution and read-only flag.
            for (i = 0; i <= (conflicts.Count - 1); i++) {
                conflicts[i] = GetConflictItem(Self, conflicts[i], import);
            }
            // With no conflicts the dialog is skipped and an empty list is returned.
            if ((conflicts.Count > 0)) {
                // The dialog returns RConflict entries carrying the user's solution, and they are
                // resolved in the order returned.
                System.Collections.ArrayList rconflictList = Dlg_ConflictResolution.Units.Dlg_ConflictResolution.ShowConflictResolutionForm(conflicts);
                for (i = 0; i <= (rconflictList.Count - 1); i++) {
                    Galretia.RConflict rconflict = ((Galretia.RConflict)(rconflictList[i]));
                    // rconflict.conflict is the raw conflict object stored by GetConflictItem,
                    // which is what import.ResolveConflict expects.
                    TImportManager.ResolveConflict(Self, import, rconflict.conflict, rconflict.solution, ref oldID, ref newID, ref oldVersion, ref newVersion);
                    // A pair is recorded only when the ID changed. For UseBoth the pair is
                    // (existing ID, conflicting ID) rather than (imported ID before, imported ID
                    // after), as set by ResolveConflict.
                    if ((oldID != newID)) {
                        Debug.WriteLine((oldID + (" changed to " + newID)));
                        Result.Add(new KeyValuePair<Guid, Guid>((Guid)(oldID), (Guid)(newID)));
                    }
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Applies one solution through the import object and reports, through the ref parameters,
        /// which ID/version should replace which in referencing sections.
        /// </summary>
        public static void ResolveConflict(TImportManager.il Self, IImportItems import, object conflict, GalreTia.Gateway.Client.ConflictSolution solution, ref System.Guid oldID, ref System.Guid newID, ref int oldVersion, ref int newVersion) {
            System.Guid conflictingID;
            int conflictingVersion;
            // The conflicting item's ID and version are captured before import.ResolveConflict
            // runs. The UseImport branch reads them again afterwards, so the before and after
            // values can differ.
            conflictingID = import.GetID(import.GetConflictingItem(conflict));
            conflictingVersion = import.GetVersion(import.GetConflictingItem(conflict));
            import.ResolveConflict(conflict, solution);
            // The outputs depend on the solution. UseImport gives (conflicting before, conflicting
            // after). UseExisting gives (conflicting, existing). UseBoth gives (existing,
            // conflicting). Any other solution leaves the ref values as passed in. Example:
            // existing item A version 5 and imported item A version 2 with UseExisting give oldID
            // A, newID A, oldVersion 2, newVersion 5.
            switch (solution) {
                case GalreTia.Gateway.Client.ConflictSolution.UseImport:
                    oldID = conflictingID;
                    newID = import.GetID(import.GetConflictingItem(conflict));
                    oldVersion = conflictingVersion;
                    newVersion = import.GetVersion(import.GetConflictingItem(conflict));
                    break;
                case GalreTia.Gateway.Client.ConflictSolution.UseExisting:
                    oldID = conflictingID;
                    newID = import.GetID(import.GetExistingItem(conflict));
                    oldVersion = conflictingVersion;
                    newVersion = import.GetVersion(import.GetExistingItem(conflict));
                    break;
                case GalreTia.Gateway.Client.ConflictSolution.UseBoth:
                    oldID = import.GetID(import.GetExistingItem(conflict));
                    newID = conflictingID;
                    oldVersion = import.GetVersion(import.GetExistingItem(conflict));
                    newVersion = conflictingVersion;
                    break;
            }
        }
        /// <summary>
        /// Auto-resolves, with UseImport, each conflict whose existing item's ID is in importedIDs
        /// when no conflict in the list has that ID as its conflicting item. Example: importedIDs
        /// is {A, B} and a conflict has existing item B. If no conflict's conflicting item is B,
        /// the conflict is resolved without asking the user.
        /// </summary>
        public static void ResolveAutoConflicts(TImportManager.il Self, IImportItems import, System.Collections.ArrayList importedIDs) {
            bool sameID;
            int j;
            // Matches are collected in the first pass and resolved in a second pass, so the whole
            // scan reads conflicts before any of them is resolved.
            System.Collections.ArrayList conflictsToAutoResolve = new System.Collections.ArrayList();
            System.Collections.ArrayList conflicts = import.GetAllConflicts();
            Guid existingID;
            Guid importedID = default(Guid);
            for (int i = 0; i <= (conflicts.Count - 1); i++) {
                existingID = import.GetID(import.GetExistingItem(conflicts[i]));
                if (importedIDs.Contains(existingID)) {
                    sameID = false;
                    // The inner scan covers every conflict, including conflict i itself, and stops
                    // at the first conflicting item whose ID equals existingID.
                    for (j = 0; ((j < conflicts.Count) 
                                && (!(sameID) == true)); j++) {
                        importedID = import.GetID(import.GetConflictingItem(conflicts[j]));
                        sameID = (existingID == importedID);
                    }
                    if (!(sameID)) {
                        conflictsToAutoResolve.Add(conflicts[i]);
                        Debug.WriteLine(existingID.ToString());
                        Debug.WriteLine(importedID.ToString());
                    }
                }
            }
            for (int i = 0; i <= (conflictsToAutoResolve.Count - 1); i++) {
                import.ResolveConflict(conflictsToAutoResolve[i], GalreTia.Gateway.Client.ConflictSolution.UseImport);
            }
        }
        /// <summary>
        /// Adds every material to the model's material database and then resolves conflicts:
        /// auto-resolution first, then the dialog. It returns the ID-change pairs from
        /// ResolveConflicts.
        /// </summary>
        public static System.Collections.ArrayList ImportMaterials(TImportManager.il Self, System.Collections.ArrayList materials, Model model, [DefaultParameterValue(GalreTia.Gateway.Client.ItemLocation.Global)] GalreTia.Gateway.Client.ItemLocation location) {
            // This is the MessageDlg result that selects a retry.
            const int mrRetry = 4;
            int j;
            System.Collections.ArrayList Result = default(System.Collections.ArrayList);
            TMaterial material;
            System.Collections.ArrayList importedIDs;
            bool retry = true;
            // A retry repeats the whole attempt: importedIDs is rebuilt and every material is
            // added again.
            while (retry) {
                retry = false;
                try {
                    importedIDs = new System.Collections.ArrayList();
                    for (j = 0; j <= (materials.Count - 1); j++) {
                        material = ((TMaterial)(materials[j]));
                        model.MaterialDatabase.AddItem(material.MaterialItem, true, location);
                        importedIDs.Add(material.ID);
                    }
                    // Auto-resolution runs before the dialog, so the user only sees conflicts that
                    // were not settled automatically.
                    ResolveAutoConflicts(Self, new TImportMaterialItems(model), importedIDs);
                    Result = ResolveMaterialConflicts(Self, model);
                }
                catch (System.AccessViolationException) {
                    if ((Borland.Vcl.Units.Dialogs.MessageDlg("Unable to load materials due to library update in progress.", TMsgDlgType.mtError, 
                                    (TMsgDlgButtons)((1 << (int)TMsgDlgBtn.mbAbort) | (1 << (int)TMsgDlgBtn.mbRetry)), 0) == mrRetry)) {
                        Borland.Vcl.Units.Windows.Sleep(5000);
                        retry = true;
                    }
                    else {
                        throw new Galretia.DatabaseImportException("Failed to load materials");
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Imports a mixed list of parametric, custom and variable sections so that referenced
        /// sections enter the database before the sections that refer to them. It returns the
        /// ID-change pairs from the three conflict dialogs.
        /// </summary>
        public static System.Collections.ArrayList ImportSections(TImportManager.il Self,
            System.Collections.ArrayList sections, Model model, 
            [DefaultParameterValue(GalreTia.Gateway.Client.ItemLocation.Global)] GalreTia.Gateway.Client.ItemLocation location) {
            int j;
            System.Collections.ArrayList Result = default(System.Collections.ArrayList);
            int i;
            bool sectionIsInUse;
            
            Result = new System.Collections.ArrayList();
            TParametricSection pSection;
            TCustomSection cSection;
            TVariableSection vSection;
            ParametricSectionItem pSectionItem;
            CustomSectionItem cSectionItem;
            VariableSectionItem vSectionItem;
            System.Collections.ArrayList allSectionIDs = new System.Collections.ArrayList();
            System.Collections.ArrayList custSections = new System.Collections.ArrayList();
            System.Collections.ArrayList parSections = new System.Collections.ArrayList();
            System.Collections.ArrayList varSections = new System.Collections.ArrayList();
            bool[] prestress = null;
            // Sorts the input by type while recording every ID in allSectionIDs. An item of any
            // other type is only recorded there and is never added.
            for (i = 0; i <= (sections.Count - 1); i++) {
                allSectionIDs.Add((sections[i] as IDatabaseItem).ID);
                if ((sections[i] is TParametricSection)) {
                    parSections.Add(sections[i]);
                }
                else {
                    if ((sections[i] is TCustomSection)) {
                        custSections.Add(sections[i]);
                    }
                    else {
                        if ((sections[i] is TVariableSection)) {
                            varSections.Add(sections[i]);
                        }
                    }
                }
            }
            System.Collections.ArrayList usedParSections = new System.Collections.ArrayList();
            System.Collections.ArrayList unUsedParSections = new System.Collections.ArrayList();
            // Parametric sections are classified only when custom or variable sections exist.
            // Otherwise parSections keeps every parametric section and usedParSections stays
            // empty.
            if (((custSections.Count + varSections.Count) > 0)) {
                for (i = 0; i <= (parSections.Count - 1); i++) {
                    sectionIsInUse = false;
                    for (j = 0; ((j < custSections.Count) 
                                && !(sectionIsInUse)); j++) {
                        // A parametric section counts as used when some custom section has a child
                        // item with the same ID.
                        for (int k = 0; ((k < (custSections[j] as TCustomSection).Count) 
                                    && !(sectionIsInUse)); k++) {
                            sectionIsInUse = ((parSections[i] as IDatabaseItem).ID == 
                                    (custSections[j] as TCustomSection)[k].ID);
                        }
                    }
                    if (sectionIsInUse) {
                        usedParSections.Add(parSections[i]);
                        // prestress grows by one in step with usedParSections, so prestress[i]
                        // belongs to usedParSections[i]. The value false marks use by a custom
                        // section.
                        System.Array.Resize(ref prestress, ((prestress != null) ? prestress.Length : 0) + 1);
                        prestress[prestress.Length - 1] = false;
                    }
                    else {
                        // The variable sections are searched only when no custom section uses the
                        // parametric section. A match on a begin or end section ID marks it used,
                        // with prestress set to true.
                        for (j = 0; ((j < varSections.Count) 
                                    && !(sectionIsInUse)); j++) {
                            sectionIsInUse = ((varSections[j] as TVariableSection).BeginSection.ID == 
                                        (parSections[i] as IDatabaseItem).ID || (varSections[j] as TVariableSection).EndSection.ID == 
                                        (parSections[i] as IDatabaseItem).ID);
                        }
                        if (sectionIsInUse) {
                            usedParSections.Add(parSections[i]);
                            System.Array.Resize(ref prestress, ((prestress != null) ? prestress.Length : 0) + 1);
                            prestress[prestress.Length - 1] = true;
                        }
                    }
                    if (!(sectionIsInUse)) {
                        unUsedParSections.Add(parSections[i]);
                    }
                }
                // From here on, parSections holds only parametric sections that nothing
                // references. They are added later, after the referenced ones.
                parSections = unUsedParSections;
            }
            System.Collections.ArrayList importedCustomSections;
            importedCustomSections = new System.Collections.ArrayList();
            // Referenced parametric sections are added first, so that their conflicts can be
            // resolved before any custom or variable section that uses them is added.
            for (i = 0; i <= (usedParSections.Count - 1); i++) {
                pSection = ((TParametricSection)(usedParSections[i]));
                pSectionItem = new ParametricSectionItem();
                pSectionItem.Definition = pSection.Definition;
                if ((pSection != null)) {
                    // Properties are copied only when the section is Visible or is used by a
                    // variable section, and its first property group holds at least one value.
                    // Otherwise the item carries only its definition. PropertyGroups is expected
                    // to have at least one group.
                    if (((pSection as IDatabaseItem).Visible || prestress[i])) {
                        if ((pSection.Properties.PropertyGroups[0].Values.Count > 0)) {
                            pSectionItem.Properties = pSection.Properties;
                        }
                    }
                }
                model.ParametricSectionDatabase.AddItem(pSectionItem, true, location);
                // This collects the IDs of the referenced parametric sections just added, for
                // ResolvePartConflicts.
                importedCustomSections.Add(pSection.ID);
            }
            // Conflicts of those parametric sections are resolved at once with UseImport, and any
            // ID change is written into the custom and variable section objects before those are
            // added.
            ResolvePartConflicts(Self, new TImportParametricSectionItems(model), 
				new System.Collections.ArrayList[] { custSections, varSections }, importedCustomSections);
            System.Collections.ArrayList unUsedCustSections;
            unUsedCustSections = new System.Collections.ArrayList();
            unUsedParSections = new System.Collections.ArrayList();
            // Splits the custom sections. A section that appears as a child item of any custom
            // section goes into unUsedCustSections. Every other section goes into
            // unUsedParSections, which then replaces custSections.
            for (i = 0; i <= (custSections.Count - 1); i++) {
                sectionIsInUse = false;
                for (j = 0; ((j < custSections.Count) 
                            && !(sectionIsInUse)); j++) {
                    for (int k = 0; ((k < (custSections[j] as TCustomSection).Count) 
                                && !(sectionIsInUse)); k++) {
                        sectionIsInUse = ((custSections[i] as IDatabaseItem).ID == 
                                (custSections[j] as TCustomSection)[k].ID);
                    }
                }
                if (sectionIsInUse) {
                    unUsedCustSections.Add(custSections[i]);
                }
                else {
                    unUsedParSections.Add(custSections[i]);
                }
            }
            custSections = unUsedParSections;
            // The custom sections referenced by others are added one at a time, in
            // CCustomSectionComparer order.
            unUsedCustSections.Sort(new CCustomSectionComparer());
            for (i = 0; i <= (unUsedCustSections.Count - 1); i++) {
                cSection = ((TCustomSection)(unUsedCustSections[i]));
                cSectionItem = new CustomSectionItem();
                cSectionItem.Definition = cSection.Definition;
                cSectionItem.Properties = cSection.Properties;
                model.CustomSectionDatabase.AddItem(cSectionItem, true, location);
                // After each addition, only that section's conflicts are resolved with UseImport.
                // Its ID change is pushed into the unreferenced custom sections and into the
                // referenced list itself, so entries added later see the new ID.
                importedCustomSections = new System.Collections.ArrayList();
                importedCustomSections.Add(cSection.ID);
                ResolvePartConflicts(Self, new TImportCustomSectionItems(model), new System.Collections.ArrayList[] { custSections, unUsedCustSections}, importedCustomSections);
            }
            // Unreferenced parametric sections are added with their full properties. They are then
            // auto-resolved against every imported section ID, and the remaining parametric
            // conflicts go to the dialog.
            for (i = 0; i <= (parSections.Count - 1); i++) {
                pSection = ((TParametricSection)(parSections[i]));
                pSectionItem = new ParametricSectionItem();
                pSectionItem.Definition = pSection.Definition;
                pSectionItem.Properties = pSection.Properties;
                model.ParametricSectionDatabase.AddItem(pSectionItem, true, location);
            }
            ResolveAutoConflicts(Self, new TImportParametricSectionItems(model), allSectionIDs);
            Result.AddRange(ResolveParametricSectionConflicts(Self, model));
            // Unreferenced custom sections follow the same add, auto-resolve and dialog sequence.
            for (i = 0; i <= (custSections.Count - 1); i++) {
                cSection = ((TCustomSection)(custSections[i]));
                cSectionItem = new CustomSectionItem();
                cSectionItem.Definition = cSection.Definition;
                cSectionItem.Properties = cSection.Properties;
                model.CustomSectionDatabase.AddItem(cSectionItem, true, location);
            }
            ResolveAutoConflicts(Self, new TImportCustomSectionItems(model), allSectionIDs);
            Result.AddRange(ResolveCustomSectionConflicts(Self, model));
            // Variable sections are added last, after every section they can reference, using the
            // Data of each section's Definition.
            for (i = 0; i <= (varSections.Count - 1); i++) {
                vSection = ((TVariableSection)(varSections[i]));
                vSectionItem = new VariableSectionItem();
                vSectionItem.Definition = vSection.Definition.Data;
                model.VariableSectionDatabase.AddItem(vSectionItem, true, location);
            }
            ResolveAutoConflicts(Self, new TImportVariableSectionItems(model), allSectionIDs);
            Result.AddRange(ResolveVariableSectionConflicts(Self, model));
            // The result concatenates the ID pairs from the parametric, custom and variable
            // dialogs, in that order.
            return Result;
        }
        /// <summary>
        /// Each typed overload wraps the conflict with a new import-items object of the matching
        /// kind, created without a model, and builds the RConflict through the general overload
        /// below.
        /// </summary>
        public static Galretia.RConflict GetConflictItem(TImportManager.il Self, MaterialDataContainer.ContainerConflict conflict) {
            Galretia.RConflict Result;
            Result = GetConflictItem(Self, conflict, new TImportMaterialItems());
            return Result;
        }
        public static Galretia.RConflict GetConflictItem(TImportManager.il Self, ParametricSectionDataContainer.ContainerConflict conflict) {
            Galretia.RConflict Result;
            Result = GetConflictItem(Self, conflict, new TImportParametricSectionItems());
            return Result;
        }
        public static Galretia.RConflict GetConflictItem(TImportManager.il Self, CustomSectionDataContainer.ContainerConflict conflict) {
            Galretia.RConflict Result;
            Result = GetConflictItem(Self, conflict, new TImportCustomSectionItems());
            return Result;
        }
        public static Galretia.RConflict GetConflictItem(TImportManager.il Self, VariableSectionDataContainer.ContainerConflict conflict) {
            Galretia.RConflict Result;
            Result = GetConflictItem(Self, conflict, new TImportVariableSectionItems());
            return Result;
        }
        /// <summary>
        /// Builds a dialog entry with three description lines. The first is the item name plus the
        /// conflict type text. The second has the existing item's name, version and date, and the
        /// third has the conflicting item's, each formatted from TBDTaalBox strings. The raw
        /// conflict is kept so it can be passed back to ResolveConflict. The solution starts at the
        /// import's default, and readonly is taken from the existing item.
        /// </summary>
        public static Galretia.RConflict GetConflictItem(TImportManager.il Self, object conflict, IImportItems import) {
            Galretia.RConflict Result = default(Galretia.RConflict);
            string conflictTypeStr;
            conflictTypeStr = TImportManager.ConflictTypeName(Self, import.GetConflictType(conflict));
            Result.description = new TStringList();
            Result.description.Add((import.GetItemName() + 
                        (Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.ra, 73) + conflictTypeStr)));
            Result.description.Add(Borland.Vcl.Units.SysUtils.Format(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.ra, 74), new object[] {
                            import.GetName(import.GetExistingItem(conflict)), import.GetVersion(import.GetExistingItem(conflict)), 
                            GeneralTools.DateTimeToString(import.GetDateTime(import.GetExistingItem(conflict)))}));
            Result.description.Add(Borland.Vcl.Units.SysUtils.Format(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.ra, 75), new object[] {
                            import.GetName(import.GetConflictingItem(conflict)), import.GetVersion(import.GetConflictingItem(conflict)), 
                            GeneralTools.DateTimeToString(import.GetDateTime(import.GetConflictingItem(conflict)))}));
            Result.conflict = conflict;
            Result.solution = import.DefaultSolution();
            Result.@readonly = import.GetIsReadOnly(import.GetExistingItem(conflict));
            return Result;
        }
        /// <summary>
        /// Assembles an RConflict purely from the caller's values without reading any import
        /// object. The description TStringList is stored by reference.
        /// </summary>
        public static Galretia.RConflict CreateConflictItem(TImportManager.il Self, TStringList description, 
            object conflict, GalreTia.Gateway.Client.ConflictSolution solution, bool readOnly) {
            Galretia.RConflict Result;
            Result.description = description;
            Result.conflict = conflict;
            Result.solution = solution;
            Result.@readonly = readOnly;
            return Result;
        }
        /// <summary>
        /// This and the following members each forward the call to TObjectHelper with this instance
        /// or Self, and add no logic of their own.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType() {
            return TObjectHelper.ClassType(this);
        }
        public static string ClassName(TImportManager.il Self) {
            return TObjectHelper.ClassName(Self);
        }
        public static bool ClassNameIs(TImportManager.il Self, [In()] string Name) {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(TImportManager.il Self) {
            return TObjectHelper.ClassParent(Self);
        }
        public static System.Type ClassInfo(TImportManager.il Self) {
            return TObjectHelper.ClassInfo(Self);
        }
        public static bool InheritsFrom(TImportManager.il Self, __na21253d601aa31a4612b438b AClass) {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        /// <summary>
        /// Forwards the lookup of a member by name to TObjectHelper, returning its MemberInfo
        /// result unchanged.
        /// </summary>
        public static System.Reflection.MemberInfo MethodAddress(TImportManager.il Self, [In()] string AName) {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        public static string MethodName(TImportManager.il Self, System.Reflection.MemberInfo ACode) {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
