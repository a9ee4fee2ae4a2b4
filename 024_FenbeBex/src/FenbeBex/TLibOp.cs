/*
 * Gives a project access to a gateway model's material and section libraries, turning gateway
 * items into TMaterial and TSection objects on request and keeping two caches of them, each behind
 * its own ReaderWriterLock. Gateway events are posted to msgForm and come back to
 * OnGatewayPropertyChanged, which drives start-up: load the databases, drain each database's
 * pending conflicts, read the default materials and build the view models. Cached objects are
 * evicted when their gateway item raises PropertyChanged. While CatchConflicts is true, later
 * conflicts go to TImportManager; imports, LoadCache and the Update overloads switch it off. Start
 * must run, from the constructor or by hand, before events flow; Stop and Dispose reverse it.
 */
#pragma warning disable 109, 1591

 using static GalreTia.Units.Dlg_ErrorBox;

namespace FenbeBex
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Collections;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Threading;
    using Borland.Vcl;
    using Borland.Delphi;
    using Borland.Vcl.Units;
    using GalreTia;
    using Galretia;
    using GalreTia.Math;
    using GalreTia.UBSM;
    using GalreTia.UBSM.Physical;
    using GalreTia.Gateway.Client;
    using GalreTia.Gateway.Client.Delphi;
    using Material = GalreTia.Gateway.Client.Data.MaterialItem;
    using LibrarySettings = GalreTia.Gateway.Client.Delphi.LibrarySettings;
    using ItemSet = GalreTia.Gateway.Contracts.Remoting.ItemSet;
    using FenbeBex.ViewModel;
    using Model = GalreTia.Gateway.Client.Delphi.Model;


    [TUnitName("FenbeBex.LibraryOperations")]
    public partial class TLibOp : IDisposable
    {
        // <summary>
        // default lock timeout is 300 s
        // </summary>
        // 
        internal static readonly string
            MATERIALSELECTIONPARENTFILTER = "MaterialSelectionParentFilter",
            MATERIALDATABASEPARENTFILTER = "MaterialDatabaseParentFilter",
            SECTIONPARENTFILTER = "SectionParentFilter";
        /// <summary>
        /// Timeout in milliseconds, the unit ReaderWriterLock's acquire and upgrade calls take,
        /// cast to int at each call. A lock not granted within it makes the call throw
        /// ApplicationException instead of waiting longer, so any cache method here can surface
        /// that exception.
        /// </summary>
        internal const UInt32 cLockTimeout = 300000;

        /// <summary>
        /// Set to true only in the MaterialsLoaded branch of OnGatewayPropertyChanged, after
        /// ReadDefaultMaterials has filled FDefaultMaterials. MatLibReady exposes it.
        /// </summary>
        internal bool fMatLibReady;
        internal Model FGatewayModel = null;    // TGatewayModel;
        /// <summary>
        /// Indexed by (int)MaterialType. ReadDefaultMaterials replaces it with a 12-slot array, and
        /// GetDefaultMaterial treats null, a too-short array or an empty slot as no default.
        /// </summary>
        internal TMaterial[] FDefaultMaterials = null;   // TList;
        internal TLibOpSettings FlibOpSettings = default;   // TLibOpSettings;
        /// <summary>
        /// Project materials found by GetMaterial or UseMaterialInProject, read and written only
        /// under fRWLockMaterials. It is created lazily, so null means nothing is cached yet.
        /// OnContainerItemsPropertyChanged drops entries whose gateway item changes.
        /// </summary>
        internal List<TMaterial> FMaterialsCache = null;
        /// <summary>
        /// Holds TSection and TVariableSection objects, possibly several versions under one ID. It
        /// is guarded by fRWLockSections and searched through SectionCacheIndex.
        /// </summary>
        internal ArrayList FSectionCache = null;
        /// <summary>
        /// Lazily filled list of the gateway's section sets, used without a lock.
        /// ClearSectionSetCache drops it so the next GetSectionSets call fetches the sets again.
        /// </summary>
        internal ArrayList FSectionSetCache = null;
        /// <summary>
        /// The two caches have separate locks, and no method here holds both at once: each one
        /// releases one lock before taking the other.
        /// </summary>
        internal ReaderWriterLock fRWLockMaterials = null;
        internal ReaderWriterLock fRWLockSections = null;
        /// <summary>
        /// Window that receives the posts from GMChanged and GatewayConflictCollectionChanged. The
        /// constructor gives it OnGatewayPropertyChanged and OnGatewayConflictCollectionChanged as
        /// its handlers.
        /// </summary>
        internal MessageCaptureForm.TMessageCaptureForm msgForm = null;  // TMessageCaptureForm;
        internal bool FCatchConflicts;
        internal ArrayList FCacheHistory;
        internal TNotificationModel FNotificationModel = null;   // TNotificationModel;
        internal TSectionLibraryViewModel FSectionLibraryVM = null; // TSectionLibraryViewModel;
        internal TMaterialLibraryViewModel FMaterialLibraryVM = null; // TMaterialLibraryViewModel;
        /// <summary>
        /// Maps a filter name to its TFilterNode. The names are the filter constants or any key
        /// passed to SetFilter, and GetFilter fills the map on first request.
        /// </summary>
        internal Hashtable FFilters = null;  // TStringList;
        internal bool retryResolveConflicts;

        /// <summary>
        /// Public keys for get_Filter. MATERIALIDFILTER and MATERIALIDINCLUDE are the two nodes
        /// that FilterPossibleMaterials fills with material IDs.
        /// </summary>
        public static readonly string
            MATERIALTYPEFILTER = "MaterialTypeFilter",
            SECTIONTYPEFILTER = "SectionTypeFilter",
            MATERIALIDFILTER = "MaterialIDFilter",
            MATERIALIDINCLUDE = "MaterialIDInclude",
            USEDSECTIONITEMSFILTER = "UsedSectionItemsFilter",
            USEDMATERIALITEMSFILTER = "UsedMaterialItemsFilter",
            THERMALMATERIALSFILTER = "ThermalMaterialsFilter";

        /// <summary>
        /// Guards Dispose so that Stop runs once, however often Dispose is called.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// Start subscribes this to the gateway model. Nothing is handled here: the event is posted
        /// to msgForm's window with a handle made from e. PostMessage returns without waiting, so
        /// the work is queued to the thread that owns that window and is not done inside the
        /// raising call.
        /// </summary>
        internal void GMChanged(Object Sender, PropertyChangedEventArgs e)
        {
            Windows.PostMessage(msgForm.Handle, 1025, TMessageWrapper.GetHandle(e), IntPtr.Zero);
        }

        /// <summary>
        /// Queues changes to a database's UnresolvedConflicts the same way GMChanged queues
        /// property changes, but under its own message number, distinct from the one GMChanged
        /// posts.
        /// </summary>
        internal void GatewayConflictCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Windows.PostMessage(msgForm.Handle, 1026, TMessageWrapper.GetHandle(e), IntPtr.Zero);
        }

        /// <summary>
        /// Reached through msgForm with a gateway PropertyChanged event. Property names drive a
        /// start-up chain: a loaded database, or a running server while offline, triggers the four
        /// Load calls. Each Loaded flag then drains that database's pending conflicts, and the
        /// materials flag also reads the default materials.
        /// </summary>
        internal void OnGatewayPropertyChanged(Object Sender, PropertyChangedEventArgs e)
        {
            // Runs before the switch on every Loaded notification. The two view models are built
            // only when the last of the four flags turns true, and once each, because the null
            // checks skip existing ones. On the MaterialsLoaded event this happens before
            // ReadDefaultMaterials below.
            if (string.CompareOrdinal(e.PropertyName, ("MaterialsLoaded")) == 0
                || string.CompareOrdinal(e.PropertyName, ("ParametricSectionsLoaded")) == 0
                || string.CompareOrdinal(e.PropertyName, ("CustomSectionsLoaded")) == 0
                || string.CompareOrdinal(e.PropertyName, ("VariableSectionsLoaded")) == 0)
                if (FGatewayModel.MaterialsLoaded && FGatewayModel.ParametricSectionsLoaded && FGatewayModel.CustomSectionsLoaded && FGatewayModel.VariableSectionsLoaded)
                {
                    if (FSectionLibraryVM == null)
                        GetSectionLibraryVM();
                    if (FMaterialLibraryVM == null)
                        GetMaterialLibraryVM();
                }
            switch (e.PropertyName)
            {
                case "IsDatabaseLoaded":
                case "IsOnline":
                    // Either the database is loaded, or the SQL server is running while IsOnline
                    // is false. Both lead to the same four loads, and their completion comes back
                    // as the Loaded events handled below.
                    if (FGatewayModel.IsDatabaseLoaded
                         || FGatewayModel.SQLServerRunning && ! FGatewayModel.IsOnline)
                    {
                        // Load lists if Database is loaded
                        FGatewayModel.LoadMaterialDatabase();
                        FGatewayModel.LoadParametricSectionDatabase();
                        FGatewayModel.LoadCustomSectionDatabase();
                        FGatewayModel.LoadVariableSectionDatabase();
                    }
                    break;
                case "MaterialsLoaded":
                    {
                        if (FGatewayModel.MaterialsLoaded)
                        {
                            // Drains every pending conflict by keeping the existing item, taking
                            // the last entry each time. Count is read again after each
                            // ResolveConflict, so the loop depends on that call shrinking
                            // UnresolvedConflicts. With 3 pending, i goes 3, 2, 1, and 0 stops it.
                            int i;
                            for (i = FGatewayModel.MaterialDatabase.UnresolvedConflicts.Count; i > 0; i = FGatewayModel.MaterialDatabase.UnresolvedConflicts.Count)
                                FGatewayModel.MaterialDatabase.ResolveConflict(FGatewayModel.MaterialDatabase.UnresolvedConflicts[i - 1], ConflictSolution.UseExisting);
                            // Hooked only after the drain, so the drain's own removals are not
                            // posted to msgForm. Later changes reach
                            // OnGatewayConflictCollectionChanged through
                            // GatewayConflictCollectionChanged.
                            FGatewayModel.MaterialDatabase.UnresolvedConflicts.CollectionChanged += GatewayConflictCollectionChanged;
                            // default materials has to be read after material database has loaded
                            // default materials
                            ReadDefaultMaterials(false);
                            // Set after ReadDefaultMaterials, so when MatLibReady reads true the
                            // default materials have already been looked up.
                            fMatLibReady = true;
                        }
                        break;
                    }

                case "ParametricSectionsLoaded":
                    {
                        if (FGatewayModel.ParametricSectionsLoaded)
                        {
                            int i;
                            // Same drain as for materials, applied to the parametric section
                            // database.
                            for (i = FGatewayModel.ParametricSectionDatabase.UnresolvedConflicts.Count; i > 0; i = FGatewayModel.ParametricSectionDatabase.UnresolvedConflicts.Count)
                                FGatewayModel.ParametricSectionDatabase.ResolveConflict(FGatewayModel.ParametricSectionDatabase.UnresolvedConflicts[i - 1], GalreTia.Gateway.Client.ConflictSolution.UseExisting);
                            FGatewayModel.ParametricSectionDatabase.UnresolvedConflicts.CollectionChanged += GatewayConflictCollectionChanged;
                        }
                        break;
                    }

                case "CustomSectionsLoaded":
                    {
                        if (FGatewayModel.CustomSectionsLoaded)
                        {
                            int i;
                            for (i = FGatewayModel.CustomSectionDatabase.UnresolvedConflicts.Count; i > 0; i = FGatewayModel.CustomSectionDatabase.UnresolvedConflicts.Count)
                                FGatewayModel.CustomSectionDatabase.ResolveConflict(FGatewayModel.CustomSectionDatabase.UnresolvedConflicts[i - 1], GalreTia.Gateway.Client.ConflictSolution.UseExisting);
                            FGatewayModel.CustomSectionDatabase.UnresolvedConflicts.CollectionChanged += GatewayConflictCollectionChanged;
                        }
                        break;
                    }

                case "VariableSectionsLoaded":
                    {
                        if (FGatewayModel.VariableSectionsLoaded)
                        {
                            int i;
                            // Variable sections are drained the same way, but no CollectionChanged
                            // handler is added for them here.
                            for (i = FGatewayModel.VariableSectionDatabase.UnresolvedConflicts.Count; i > 0; i = FGatewayModel.VariableSectionDatabase.UnresolvedConflicts.Count)
                                FGatewayModel.VariableSectionDatabase.ResolveConflict(FGatewayModel.VariableSectionDatabase.UnresolvedConflicts[i - 1], GalreTia.Gateway.Client.ConflictSolution.UseExisting);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Handles conflicts that arrive after loading. While CatchConflicts is false, as during
        /// ImportSections, ImportMaterials, LoadCache and the Update overloads, it does nothing, so
        /// those methods resolve their own conflicts. Otherwise TImportManager resolves material,
        /// parametric and custom section conflicts, in that order.
        /// </summary>
        internal void OnGatewayConflictCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (CatchConflicts)
            {
                TImportManager.ResolveMaterialConflicts(TImportManager.il.Instance, FGatewayModel);
                TImportManager.ResolveParametricSectionConflicts(TImportManager.il.Instance, FGatewayModel);
                TImportManager.ResolveCustomSectionConflicts(TImportManager.il.Instance, FGatewayModel);
            }
        }

        /// <summary>
        /// Evicts cached objects whose gateway item changed; UpdateItemHandler hooks this to each
        /// item's PropertyChanged. The sender's ID comes from the first type test that matches. A
        /// sender of any other type leaves Guid.Empty, and nothing is removed.
        /// </summary>
        internal void OnContainerItemsPropertyChanged(Object Sender, PropertyChangedEventArgs e)
        {
            int i;
            ArrayList NDX = null;  // TList;
            Guid gID = Guid.Empty;
            if (Sender is IData)
                gID = ((IData)Sender).ID;
            else
                if (Sender is MaterialItem)
                    gID = ((MaterialItem)Sender).Definition.ID;
                else
                    if (Sender is ParametricSectionItem)
                        gID = ((ParametricSectionItem)Sender).Definition.ID;
                    else
                        if (Sender is CustomSectionItem)
                            gID = ((CustomSectionItem)Sender).Definition.ID;
                        else
                            if (Sender is VariableSectionItem)
                                gID = ((VariableSectionItem)Sender).Definition.ID;
            if (gID != Guid.Empty)
            {
                // Matching indexes are gathered in ascending order and removed from the highest
                // down, so a removal never shifts an index still waiting. With matches at 1 and 4,
                // index 4 goes first, then 1. NDX is then cleared and reused for the section
                // cache.
                NDX = new ArrayList();
                fRWLockMaterials.AcquireWriterLock((int)TLibOp.cLockTimeout);
                try
                {
                    if (FMaterialsCache != null)
                    {
                        for (i = 0; i < FMaterialsCache.Count; i++)
                            if (((IDatabaseItem)FMaterialsCache[i]).GetID() == gID)
                                NDX.Add(i);
                        for (i = NDX.Count - 1; i >= 0; i--)
                            FMaterialsCache.RemoveAt((int)NDX[i]);
                    }
                }
                finally
                {
                    fRWLockMaterials.ReleaseWriterLock();
                }
                NDX.Clear();
                fRWLockSections.AcquireWriterLock((int)TLibOp.cLockTimeout);
                try
                {
                    if (FSectionCache != null)
                    {
                        // Every section entry with the ID is removed, whatever its version, so the
                        // next GetConstantSection or GetVariableSection call rebuilds it from the
                        // gateway.
                        for (i = 0; i < FSectionCache.Count; i++)
                            if (((IDatabaseItem)FSectionCache[i]).GetID() == gID)
                                NDX.Add(i);
                        for (i = NDX.Count - 1; i >= 0; i--)
                            FSectionCache.RemoveAt((int)NDX[i]);
                    }
                }
                finally
                {
                    fRWLockSections.ReleaseWriterLock();
                }
            }
        }

        // /// <summary>
        // returns a <see cref="TMaterial"/> with a <see cref="Guid"/> value represented by <paramref name="ID"/>
        // </summary>
        // <param name="ID"><see cref="Guid"/> value of the requested material</param>
        internal TMaterial GetMaterial(Guid ID)
        {
            TMaterial result = null;
            // A reader lock is held; a miss that adds to FMaterialsCache upgrades it to the writer
            // lock, so concurrent readers never write to the list together.
            fRWLockMaterials.AcquireReaderLock((int)TLibOp.cLockTimeout);
            try
            {
                // Cache first: MaterialCacheIndex returns the first entry with the ID, or -1.
                if (FMaterialsCache != null)
                {
                    // find the proper material in the cache
                    int NDX = MaterialCacheIndex(ID);
                    if (NDX != -1)
                        result = FMaterialsCache[NDX];
                }
                
                if (result == null)
                {
                    // if the requested material is not in the cache
                    // find it in gateway
                    Material MI = FGatewayModel.GetMaterialDataItem(ID);
                    if (MI != null)
                    {
                        result = new TMaterial();
                        result.MaterialItem = MI;
                        // Only materials in the project location are cached. Any other material is
                        // built fresh on each call and returned without being stored.
                        if (FGatewayModel.GetMaterialInLocation(ID, ItemLocation.Project))
                        {
                            // The upgrade may let another writer in first, so the cache is
                            // searched again before the material is added.
                            LockCookie LC = fRWLockMaterials.UpgradeToWriterLock((int)TLibOp.cLockTimeout);
                            try
                            {
                                if (FMaterialsCache == null)
                                    FMaterialsCache = new List<TMaterial>();
                                // If another writer added the ID during the upgrade, its object
                                // replaces result, so all callers share one instance per ID.
                                int NDX = MaterialCacheIndex(ID);
                                if (NDX == -1)
                                {
                                    // add the found material to the cache
                                    FMaterialsCache.Add(result);
                                    // Hooks OnContainerItemsPropertyChanged to the gateway item,
                                    // so a later change to that item evicts this entry.
                                    UpdateItemHandler(result, true);
                                }
                                else
                                    result = FMaterialsCache[NDX];
                            }
                            finally
                            {
                                // Returns to the reader lock held before the upgrade; the outer
                                // finally then releases it.
                                fRWLockMaterials.DowngradeFromWriterLock(ref LC);
                            }
                        }

                    }
                }
            }
            finally
            {
                fRWLockMaterials.ReleaseReaderLock();
            }
            return result;
        }

        // /// <summary>
        // returns one of the default <see cref="TMaterial"/>s
        // properties can be changed in the Library.ini
        // </summary>
        internal TMaterial GetDefaultMaterial(MaterialType index)
        {
            // An out-of-range type, a missing array or an empty slot all give null. With a 12-slot
            // array, index 12 returns null.
            TMaterial result = null;
            if (FDefaultMaterials != null && (int)index < FDefaultMaterials.Length && FDefaultMaterials[(int)index] != null)
                result = FDefaultMaterials[(int)index];
            return result;
        }

        // /// <summary>
        // returns a <see cref="TSection"/> with a <see cref="Guid"/> value represented by <paramref name="ID"/>
        // </summary>
        // <param name="ID"><see cref="Guid"/> value of the requested section</param>
        internal TSection GetConstantSection(Guid ID)
        {
            TSection result = null;
            // The cache is searched under a reader lock, which is released before any gateway
            // lookup. The newest cached version is used only if it is a TSection; a
            // TVariableSection under the ID falls through to the gateway.
            fRWLockSections.AcquireReaderLock((int)TLibOp.cLockTimeout);
            try
            {
                if (FSectionCache != null)
                {
                    int NDX = SectionCacheIndex(ID, -1);
                    if (NDX != -1 && FSectionCache[NDX] is TSection)
                        result = (TSection)FSectionCache[NDX];
                }
            }
            finally
            {
                fRWLockSections.ReleaseReaderLock();
            }
            // On a miss the parametric database is asked first, and the custom database only when
            // it has no item. Version -1 is passed to both.
            if (result == null)
            {
                ParametricSectionItem PSI = FGatewayModel.GetParametricSectionItem(ID, -1);
                if (PSI == null)
                {
                    CustomSectionItem CSI = FGatewayModel.GetCustomSectionItem(ID, -1);
                    if (CSI != null)
                    {
                        // The custom section is filled from CSI and its parts. An exception while
                        // filling goes to ErrorBox.Show instead of upward, and result stays the
                        // new TCustomSection.
                        result = new TCustomSection(true);
                        try
                        {
                            TCustomSection CS = (TCustomSection)result;
                            CS.SetSection(CSI);
                            TLibrarySectionTools.AddParts(TLibrarySectionTools.MetaTLibrarySectionTools.Instance, CS);
                            CS.AddPropertyChangedEventHandler(SectionPropertyChanged);
                        }
                        catch (System.Exception E)
                        {
                            ErrorBox.Show(E, "");
                        }
                    }
                }
                else
                    result = new TParametricSection(PSI);
                // UpdateCache takes the writer lock itself and hooks the gateway item. No lock is
                // held between the lookup above and this call, so two threads that both miss can
                // each build an object.
                if (result != null)
                    UpdateCache(result);
            }
            return result;
        }

        /// <summary>
        /// The cache lookup works as in GetConstantSection but accepts only a TVariableSection
        /// entry. On a miss the section is built from the gateway definition, and its begin and end
        /// sections are loaded through get_ConstantSection, which caches those two. The variable
        /// section itself is returned without being cached here.
        /// </summary>
        internal TVariableSection GetVariableSection(Guid ID)
        {
            TVariableSection result = null;
            fRWLockSections.AcquireReaderLock((int)TLibOp.cLockTimeout);
            try
            {
                if (FSectionCache != null)
                {
                    int NDX = SectionCacheIndex(ID, -1);
                    if (NDX != -1 && FSectionCache[NDX] is TVariableSection)
                        result = (TVariableSection)FSectionCache[NDX];
                }
            }
            finally
            {
                fRWLockSections.ReleaseReaderLock();
            }
            if (result == null)
            {
                GalreTia.Gateway.Client.Data.VariableSectionItem VSI = FGatewayModel.GetVariableSectionDataItem(ID, -1);
                if (VSI != null)
                {
                    TSection BeginSection = get_ConstantSection(VSI.Definition.BeginSectionID);
                    TSection EndSection = get_ConstantSection(VSI.Definition.EndSectionID);
                    TVariableSection Temp = new TVariableSection(new GalreTia.MVVM.UBSM.Physical.VariableSection { Data = VSI.Definition }, BeginSection, EndSection);
                    result = Temp;
                }
            }
            return result;
        }

        // /// <summary>
        // returns a <see cref="IDatabaseItem"/> with a <see cref="Guid"/> value represented by <paramref name="ID"/>
        // can be a <see cref="TSection"/> or a <see cref="TVariableSection"/>
        // </summary>
        // <param name="ID"><see cref="Guid"/> value of the requested section</param>
        internal IDatabaseItem GetSection(Guid index)
        {
            // Constant sections win: a variable section is looked for only when no TSection exists
            // for the ID. Null means neither kind was found.
            TSection Temp = get_ConstantSection(index);
            if (Temp != null)
                return Temp;
            else
            {
                TVariableSection Temp2 = get_VariableSection(index);
                if (Temp2 != null)
                    return Temp2;
                else
                    return null;
            }
        }

        /// <summary>
        /// Stores value in the section cache, replacing the newest cached entry with its ID or
        /// appending. The thread holding a ReaderWriterLock writer lock may take it again, and the
        /// recursive calls for a variable section's ends rely on that; each nested acquire has its
        /// own release. A value that is not an IDatabaseItem only causes the cache to be created.
        /// </summary>
        internal void UpdateCache(Object value)
        {
            fRWLockSections.AcquireWriterLock((int)TLibOp.cLockTimeout);
            try
            {
                if (FSectionCache == null)
                    FSectionCache = new ArrayList();
                if (value is IDatabaseItem)
                {
                    IDatabaseItem Item = (IDatabaseItem)value;
                    // try to find a cached item with the same id
                    int NDX = SectionCacheIndex(Item.GetID(), -1);
                    // if no suitable item is found in the cache then add the new file
                    // else replace the old item with the new one
                    if (NDX == -1)
                        FSectionCache.Add(value);
                    else
                        FSectionCache[NDX] = value;
                    if (value is TVariableSection)
                    {
                        // A null begin or end section fails the IDatabaseItem test in the nested
                        // call and is skipped.
                        UpdateCache((value as TVariableSection).BeginSection);
                        UpdateCache((value as TVariableSection).EndSection);
                    }

                    UpdateItemHandler(Item, true);
                }
            }
            finally
            {
                fRWLockSections.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Scans TSection and TVariableSection entries with the given ID; other entries are
        /// skipped. A specific version returns the first exact match, or -1. For -1 it returns the
        /// index of the highest version, the first one on ties, so [A v1, B v0, A v3, A v3]
        /// searched for A gives 2. FSectionCache must be non-null, and callers hold
        /// fRWLockSections.
        /// </summary>
        internal int SectionCacheIndex(Guid ID, int version)
        {
            int i, result, item_version;
            result = -1;
            i = 0;
            item_version = -1;
            int highest = -1;      // newest version, used when no specific version is requested
            while (i < FSectionCache.Count && result == -1)
            {
                if (FSectionCache[i] is TSection)
                {
                    if ((FSectionCache[i] as TSection).ID == ID)
                        if ((FSectionCache[i] as TSection).Version == version)
                            result = i;
                        else
                            if ((FSectionCache[i] as TSection).Version > item_version)
                            {
                                highest = i;
                                item_version = (FSectionCache[i] as TSection).Version;
                            }
                }
                else
                    if (FSectionCache[i] is TVariableSection)
                    {
                        if ((FSectionCache[i] as TVariableSection).ID == ID)
                            if ((FSectionCache[i] as TVariableSection).Version == version)
                                result = i;
                            else
                                if ((FSectionCache[i] as TVariableSection).Version > item_version)
                                {
                                    highest = i;
                                    item_version = (FSectionCache[i] as TVariableSection).Version;
                                }
                    }
                i++;
            }
            if (version == -1)
                result = highest;
            return result;
        }

        /// <summary>
        /// Returns the first index whose ID equals ID, or -1. FMaterialsCache must be non-null and
        /// the caller must hold fRWLockMaterials, as GetMaterial and UseMaterialInProject do.
        /// </summary>
        internal int MaterialCacheIndex(Guid ID)
        {
            int i, result;
            result = -1;
            for (i = 0; i < FMaterialsCache.Count && result == -1; i++)
            {
                if (FMaterialsCache[i].ID == ID)
                    result = i;
            }
            return result;
        }

        /// <summary>
        /// GetConstantSection attaches this to each new custom section; it only writes the property
        /// name to the debug output.
        /// </summary>
        internal void SectionPropertyChanged(Object Sender, PropertyChangedEventArgs e)
        {
            Debug.WriteLine(e.PropertyName);
        }

        /// <summary>
        /// Among the conflicts the import raised, only those whose conflicting item's ID is in IDs
        /// are resolved as UseExisting. All other conflicts are left open.
        /// </summary>
        internal void SolveHistoryConflicts(IImportItems items, ArrayList IDs)
        {
            // The do-while runs k from 0 to Count-1. cA is raised by one to act as the exclusive
            // end, and an empty list leaves cA at -1, so the body is skipped. The same loop form
            // recurs through the rest of the class.
            int k;
            ArrayList Conflicts = items.GetAllConflicts();
            int cB = 0;
            int cA = Conflicts.Count - 1;
            k = cB;
            if (cA >= k)
            {
                cA++;
                do
                {
                    // IDs holds boxed Guids, and ArrayList.Contains uses Equals, so the match is
                    // by value.
                    if (IDs.Contains(items.GetID(items.GetConflictingItem(Conflicts[k]))))
                        items.ResolveConflict(Conflicts[k], ConflictSolution.UseExisting);
                    k++;
                } while (k != cA);
            }
        }

        /// <summary>
        /// Looks up the live gateway object behind item by its type, passing the version for
        /// sections. It detaches OnContainerItemsPropertyChanged and then attaches it again when
        /// add is true. Removing first keeps repeated add calls at one subscription. With add false
        /// only the removal happens, and nothing happens when the gateway has no such object.
        /// </summary>
        internal void UpdateItemHandler(IDatabaseItem item, bool add)
        {
            // add/remove PropertyChanged EventHandler
            Object M;
            if (item is TMaterial)
            {
                M = FGatewayModel.GetMaterialItem(item.GetID());
                if (M != null)
                {
                    (M as Notifier).PropertyChanged -= OnContainerItemsPropertyChanged;
                    if (add)
                        (M as Notifier).PropertyChanged += OnContainerItemsPropertyChanged;
                }
            }
            if (item is TParametricSection)
            {
                M = FGatewayModel.GetParametricSectionItem(item.GetID(), item.GetVersion());
                if (M != null)
                {
                    (M as Notifier).PropertyChanged -= OnContainerItemsPropertyChanged;
                    if (add)
                        (M as Notifier).PropertyChanged += OnContainerItemsPropertyChanged;
                }
            }
            if (item is TCustomSection)
            {
                M = FGatewayModel.GetCustomSectionItem(item.GetID(), item.GetVersion());
                if (M != null)
                {
                    (M as Notifier).PropertyChanged -= OnContainerItemsPropertyChanged;
                    if (add)
                        (M as Notifier).PropertyChanged += OnContainerItemsPropertyChanged;
                }
            }
            if (item is TVariableSection)
            {
                M = FGatewayModel.GetVariableSectionItem(item.GetID(), item.GetVersion());
                if (M != null)
                {
                    (M as Notifier).PropertyChanged -= OnContainerItemsPropertyChanged;
                    if (add)
                        (M as Notifier).PropertyChanged += OnContainerItemsPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Builds the material view model once and then reuses it. Its filter list holds the type
        /// filter, the selection parent and the database parent, which get_Filter creates on first
        /// use. It also holds a fresh type group filter that, unlike get_Filter's, starts with
        /// every entry activated, at level 0. L is passed in empty.
        /// </summary>
        internal ViewModel.TMaterialSelectionViewModel GetMaterialLibraryVM(bool editor)
        {
            TFilterNode Temp;
            int k, j;
            ArrayList F, L;
            ViewModel.EViewMode Temp2;
            if (FMaterialLibraryVM == null)
            {
                F = new ArrayList();
                L = new ArrayList();
                F.Add(this.get_Filter(TLibOp.MATERIALTYPEFILTER));
                F.Add(this.get_Filter(TLibOp.MATERIALSELECTIONPARENTFILTER));
                F.Add(this.get_Filter(TLibOp.MATERIALDATABASEPARENTFILTER));
                string FilterName = "Material type filter";
                Object[] FilterValues = new Object[] {};
                Temp = new TMaterialTypeGroupFilter(FilterName, new ArrayList(FilterValues), false);
                (Temp as TPropertyFilterGroup).ActivateNewItems = true;
                (Temp as TPropertyFilterGroup).SetAllActivated(true);

                // these 2 properties should match with those in the ini file
                Temp.Visible = false;
                Temp.Enabled = true;
                
                Temp.Activated = true;
                // forward level
                Temp.Level = 0;
                // Children take the parent's level, so with Level 0 every entry of the group also
                // gets 0.
                for (k = 0; k < Temp.Children.Count; k++)
                    (Temp.Children[k] as TFilterNode).Level = Temp.Level;
                F.Add(Temp);
                FMaterialLibraryVM = new TMaterialLibraryViewModel(FGatewayModel, MaterialInProject, FlibOpSettings.libSettings, F, L, new System.Guid("{F441852E-31AA-4768-9A1F-6E06861E03E9}"));
            }
            // The mode is applied on every call, so library and editor callers share one instance
            // and the last caller sets its mode. Reading any of the view model properties switches
            // the mode too.
            if (editor)
                Temp2 = ViewModel.EViewMode.vmEditor;
            else
                Temp2 = ViewModel.EViewMode.vmLibrary;
            FMaterialLibraryVM.SetViewMode(Temp2);
            return FMaterialLibraryVM;
        }

        /// <summary>
        /// Same scheme as GetMaterialLibraryVM, for sections: the type filter and the section
        /// parent come from get_Filter. The extra group is built from
        /// TSectionTypeGroupFilter.Default() plus Custom and NotSupported, with every entry
        /// activated.
        /// </summary>
        internal FenbeBex.ViewModel.TSectionSelectionViewModel GetSectionLibraryVM(bool editor)
        {
            TFilterNode Temp;
            int k, j;
            ArrayList F, L;
            ViewModel.EViewMode Temp2;
            if (FSectionLibraryVM == null)
            {
                F = new ArrayList();
                L = new ArrayList();
                F.Add(this.get_Filter(TLibOp.SECTIONTYPEFILTER));
                F.Add(this.get_Filter(TLibOp.SECTIONPARENTFILTER));
                ArrayList Temp3 = TSectionTypeGroupFilter.Default();
                Temp3.Add(ESectionType.Custom);
                Temp3.Add(ESectionType.NotSupported);
                Temp = new TSectionTypeGroupFilter("Section type filter", Temp3, false);
                (Temp as TPropertyFilterGroup).ActivateNewItems = true;
                (Temp as TPropertyFilterGroup).SetAllActivated(true);

                // these 2 properties should match with those in the ini file
                Temp.Visible = false;
                Temp.Enabled = true;
                
                Temp.Activated = true;
                // forward level
                Temp.Level = 0;
                for (k = 0; k < Temp.Children.Count; k++)
                    (Temp.Children[k] as TFilterNode).Level = Temp.Level;
                F.Add(Temp);
                FSectionLibraryVM = new TSectionLibraryViewModel(FGatewayModel, FlibOpSettings.libSettings, F, L, new System.Guid("{C92FA343-3918-49E0-A59F-A21E805B876C}"));
            }
            if (editor)
                Temp2 = ViewModel.EViewMode.vmEditor;
            else
                Temp2 = ViewModel.EViewMode.vmLibrary;
            FSectionLibraryVM.SetViewMode(Temp2);
            return FSectionLibraryVM;
        }

        internal TMaterialSelectionViewModel GetMaterialLibraryVM()
        {
            return GetMaterialLibraryVM(false);
        }

        internal TSectionSelectionViewModel GetSectionLibraryVM()
        {
            return GetSectionLibraryVM(false);
        }

        /// <summary>
        /// The cast holds because FMaterialLibraryVM is declared as TMaterialLibraryViewModel. This
        /// call also switches the shared instance to editor mode.
        /// </summary>
        internal TMaterialLibraryViewModel GetMaterialEditorVM()
        {
            return (TMaterialLibraryViewModel)GetMaterialLibraryVM(true);
        }

        /// <summary>
        /// Same as GetMaterialEditorVM, for sections; the cast holds because of FSectionLibraryVM's
        /// declared type.
        /// </summary>
        internal TSectionLibraryViewModel GetSectionEditorVM()
        {
            return (TSectionLibraryViewModel)GetSectionLibraryVM(true);
        }

        /// <summary>
        /// Passed to the material view model as its in-project test.
        /// </summary>
        internal bool MaterialInProject(Guid ID)
        {
            return FGatewayModel.GetMaterialInLocation(ID, ItemLocation.Project);
        }

        /// <summary>
        /// Returns the named filter, building it on first request. Filters are built in groups:
        /// asking for any member creates and registers the whole group in FFilters. get_Filter then
        /// reads the new entry back and returns at once, and later requests for a sibling hit the
        /// map. An unknown name returns null and stores nothing.
        /// </summary>
        internal TFilterNode GetFilter(string index)
        {
            TFilterNode result = null;    // TFilterNode;
            if (FFilters.ContainsKey(index))
            {
                result = (TFilterNode)FFilters[index];
            }
            else
            {
                int k, j;
                TFilterNode F, F2;
                // The type filters sit at level 1. ActivateNewItems is set, but
                // SetAllActivated(false) clears their current entries.
                if (string.CompareOrdinal(index, (TLibOp.MATERIALTYPEFILTER)) == 0
                         || string.CompareOrdinal(index, (TLibOp.SECTIONTYPEFILTER)) == 0)
                {
                    if (string.CompareOrdinal(index, (TLibOp.MATERIALTYPEFILTER)) == 0)
                    {
                        string FilterName = "Material type filter";
                        Object[] FilterValues = new Object[] {};
                        result = new TMaterialTypeGroupFilter(FilterName, new ArrayList(FilterValues), false);
                        (result as TPropertyFilterGroup).ActivateNewItems = true;
                        FFilters.Add(TLibOp.MATERIALTYPEFILTER, result);
                        (result as TPropertyFilterGroup).SetAllActivated(false);
                    }
                    else
                        if (string.CompareOrdinal(index, (TLibOp.SECTIONTYPEFILTER)) == 0)
                    {
                        string FilterName = ("Section type filter");
                        Object[] FilterValues = new Object[] {};
                        result = new TSectionTypeGroupFilter(FilterName, FilterValues, false);
                        (result as TPropertyFilterGroup).ActivateNewItems = true;
                        (result as TPropertyFilterGroup).SetAllActivated(false);
                        FFilters.Add(TLibOp.SECTIONTYPEFILTER, result);
                    }
                    result.Level = 1;
                }
                else
                    if (string.CompareOrdinal(index, (TLibOp.MATERIALIDINCLUDE)) == 0
                            || string.CompareOrdinal(index, (TLibOp.MATERIALDATABASEPARENTFILTER)) == 0)
                {
                    F = new TFilterNode("Material database parent filter");
                    F.Action = EFilterAction.faInclude;
                    F.Level = 2;
                    F.Visible = false;
                    FFilters.Add(TLibOp.MATERIALDATABASEPARENTFILTER, F);
                    F2 = new TIDFilter("Material database ID", new Object[] {});
                    F2.Action = F.Action;
                    F2.Level = F.Level;
                    F2.Activated = false;
                    F.Visible = false;
                    F.AddChild(F2);
                    FFilters.Add(TLibOp.MATERIALIDINCLUDE, F2);
                    result = get_Filter(index);
                }
                else
                {
                    // The parent filter for material selection, its ID child, its thermal child and
                    // its used-items child are built and registered together, whichever of the
                    // four names is asked for.
                    if (string.CompareOrdinal(index, (TLibOp.MATERIALIDFILTER)) == 0
                        || string.CompareOrdinal(index, (TLibOp.USEDMATERIALITEMSFILTER)) == 0
                        || string.CompareOrdinal(index, (TLibOp.MATERIALSELECTIONPARENTFILTER)) == 0
                        || string.CompareOrdinal(index, (TLibOp.THERMALMATERIALSFILTER)) == 0)
                    {
                        F = new TFilterNode("Material parent filter");
                        FFilters.Add(TLibOp.MATERIALSELECTIONPARENTFILTER, F);
                        F2 = new TIDFilter("Material ID", new Object[] {});
                        F.AddChild(F2);
                        FFilters.Add(TLibOp.MATERIALIDFILTER, F2);
                        F2 = new TThermalFilter("Thermal material");
                        F.AddChild(F2);
                        FFilters.Add(TLibOp.THERMALMATERIALSFILTER, F2);
                        F2 = new TFilter("Used material items", TestUsedLocation);
                        F.AddChild(F2);
                        FFilters.Add(TLibOp.USEDMATERIALITEMSFILTER, F2);
                        result = get_Filter(index);
                    }
                    else
                        if (string.CompareOrdinal(index, (TLibOp.USEDSECTIONITEMSFILTER)) == 0
                            || string.CompareOrdinal(index, (TLibOp.SECTIONPARENTFILTER)) == 0)
                    {
                        F = new TFilterNode("Section parent filter");
                        FFilters.Add(TLibOp.SECTIONPARENTFILTER, F);
                        F2 = new TFilter("Used section items", TestUsedLocation);
                        F.AddChild(F2);
                        FFilters.Add(TLibOp.USEDSECTIONITEMSFILTER, F2);
                        result = get_Filter(index);
                    }
                    else
                        result = null;
                    // Level 3 goes to the requested node only. Asking for MATERIALIDFILTER puts
                    // that child at 3 and leaves its new parent at its default level. Asking for
                    // the parent sets it to 3, and the block below forwards 3 to its three
                    // children.
                    if (result != null)
                        result.Level = 3;
                }
                // These settings apply only to the returned node, on the call that built it:
                // hidden, enabled, deactivated, and its children given its level. For the type
                // filters, level 1 is forwarded to their entries.
                if (result != null)
                {
                    // these 2 properties should match with those in the ini file
                    result.Visible = false;
                    result.Enabled = true;

                    result.Activated = false;
                    for (k = 0; k < result.Children.Count; k++)
                        (result.Children[k] as TFilterNode).Level = result.Level;
                }
            }
            return result;
        }

        /// <summary>
        /// Replaces or adds the map entry only. The node is not linked into any parent, and a node
        /// that is replaced stays a child of whichever parent already held it.
        /// </summary>
        internal void SetFilter(string index, [In] TFilterNode Value)
        {
            if (FFilters.ContainsKey(index))
                FFilters[index] = Value;
            else
                FFilters.Add(index, Value);
        }

        /// <summary>
        /// Predicate for the two used-items filters: true for an IItem whose Location is anything
        /// other than Nowhere, false for any other object.
        /// </summary>
        internal bool TestUsedLocation(Object value)
        {
            bool result = false;
            if (value is IItem)
            {
                result = (value as IItem).Location != ItemLocation.Nowhere;
            }
            return result;
        }

        /// <summary>
        /// Matches case-insensitively by upper-casing both names and comparing them ordinally. The
        /// first match wins, and Guid.Empty means no material has that name. Start installs this as
        /// TOldSection.NameToId. value must not be null, since ToUpper is called on it.
        /// </summary>
        internal Guid MaterialNameToID(string value)
        {
            int i;
            Guid result = Guid.Empty;
            for (i = 0; i < FGatewayModel.MaterialDatabase.Items.Count && result == Guid.Empty; i++)
                if (string.CompareOrdinal(FGatewayModel.MaterialDatabase.Items[i].Overview.Name.Default.ToUpper(), value.ToUpper()) == 0)
                    result = FGatewayModel.MaterialDatabase.Items[i].Overview.ID;
            return result;
        }

        /// <summary>
        /// msgForm is created and given its two handlers before anything else, so posts from
        /// GMChanged have a target once Start runs. If the working settings file is missing and the
        /// default exists under a different path, the default is copied to it, so later reads of
        /// libSettings find a file. With waitForStart false, Start runs here; otherwise the caller
        /// must call it.
        /// </summary>
        public TLibOp(Model GM, TLibOpSettings libOpPaths,
                            // waitForStart - if this is true then Library Operation should be started manually by calling its Start method
                            [DefaultParameterValue(false)] bool waitForStart)
        {
            retryResolveConflicts = false;
            msgForm = new MessageCaptureForm.TMessageCaptureForm(Forms.Application);
            msgForm.set_PropertyChanged(OnGatewayPropertyChanged);
            msgForm.set_CollectionChanged(OnGatewayConflictCollectionChanged);
            fMatLibReady = false;
            FGatewayModel = GM;
            FlibOpSettings = libOpPaths;
            if (!SysUtils.FileExists(FlibOpSettings.libSettings)
            && SysUtils.FileExists(FlibOpSettings.defaultLibSettings)
              && string.CompareOrdinal(FlibOpSettings.libSettings, FlibOpSettings.defaultLibSettings) != 0)
                File.Copy(FlibOpSettings.defaultLibSettings, FlibOpSettings.libSettings, true);
            // CatchConflicts starts true, so conflicts raised after loading go to TImportManager.
            CatchConflicts = true;
            fRWLockMaterials = new ReaderWriterLock();
            fRWLockSections = new ReaderWriterLock();
            FNotificationModel = new TNotificationModel(FGatewayModel);
            FFilters = new Hashtable();
            if (! waitForStart)
                Start();
        }

        public virtual void Dispose()
        {
            if (! Disposed_)
            {
                this.Stop();
                Disposed_ = true;
            }
        }

        public void SetCatchConflicts([In] bool Value) { FCatchConflicts = Value; }

        /// <summary>
        /// GMChanged is subscribed before the gateway starts, so property changes raised during
        /// start-up are already posted to msgForm.
        /// </summary>
        public void Start()
        {
            FGatewayModel.PropertyChanged += GMChanged;
            FGatewayModel.Start();
            TOldSection.NameToId = MaterialNameToID;
        }

        /// <summary>
        /// Reverses Start's subscription, frees the two view models and stops the gateway. Dispose
        /// calls it only once.
        /// </summary>
        public void Stop()
        {
            FGatewayModel.PropertyChanged -= GMChanged;
            if (FSectionLibraryVM != null)
                FSectionLibraryVM.Free();
            if (FMaterialLibraryVM != null)
                FMaterialLibraryVM.Free();
            FGatewayModel.Stop();
        }

        [Browsable(false)]
        public Model GatewayModel { get { return FGatewayModel; } }
        [Browsable(false)]
        public TLibOpSettings LibOpPaths { get { return FlibOpSettings; } }

        // /// <summary>
        // clones the cache of <see cref="TLibOp"/>
        // </summary>
        // <returns><see cref="System.Collections.ArrayList"/> containing all submited <see cref="TSection"/> and <see cref="TMaterial"/> objects</returns>
        public ArrayList CloneCache()
        {
            // Copies the writable items of both caches, materials first and then sections, each
            // under its own reader lock taken in turn. Read-only items are left out. The result
            // has the shape LoadCache takes back.
            int i;
            ArrayList result = new ArrayList();
            // read and clone buffer
            fRWLockMaterials.AcquireReaderLock((int)TLibOp.cLockTimeout);
            try
            {
                if (FMaterialsCache != null)
                {
                    // store buffered materials
                    int iA = 0;
                    int iC = FMaterialsCache.Count - 1;
                    i = iA;
                    if (iC >= i)
                    {
                        iC = iC + 1;
                        do
                        {
                            // dont store protected/readonly items
                            if (!((IDatabaseItem)FMaterialsCache[i]).GetIsReadOnly())
                                result.Add(FMaterialsCache[i].Clone());
                            i = i + 1;
                        } while (i != iC);
                    }
                }
            }
            finally
            {
                fRWLockMaterials.ReleaseReaderLock();
            }
            fRWLockSections.AcquireReaderLock((int)TLibOp.cLockTimeout);
            try
            {
                if (FSectionCache != null)
                {
                    // store buffered sections
                    int iA = 0;
                    int iC = FSectionCache.Count - 1;
                    i = iA;
                    if (iC >= i)
                    {
                        iC = iC + 1;
                        do
                        {
                            // TSection is ICloneable
                            if (!((IDatabaseItem) FSectionCache[i]).GetIsReadOnly())
                                result.Add(((ICloneable)FSectionCache[i]).Clone());
                            i = i + 1;
                        } while (i != iC);
                    }
                }
            }
            finally
            {
                fRWLockSections.ReleaseReaderLock();
            }
            return result;
        }

        // /// <summary>
        // submits the <see cref="TLibOp"/> cache with the previously saved content
        // </summary>
        // <param name="value"><see cref="System.Collections.ArrayList"/> containing <see cref="TSection"/> and <see cref="TMaterial"/> objects</param>
        public void LoadCache(ArrayList value)
        {
            // Feeds saved items back into the gateway with CatchConflicts off, so the conflicts
            // they raise do not reach TImportManager. Materials are added to the material database
            // at the Attachment location. Other database items go through Update with setInProject
            // true, which also caches them again. Afterwards only conflicts for the loaded IDs are
            // resolved as UseExisting, one pass per database kind.
            int k;
            ArrayList IDs = new ArrayList();
            CatchConflicts = false;
            try
            {
                int iA = 0;
                int iC = value.Count - 1;
                k = iA;
                if (iC >= k)
                {
                    iC = iC + 1;
                    do
                    {
                        // store buffered sections
                        if (value[k] is IDatabaseItem)
                        {
                            // store buffered materials
                            if (value[k] is TMaterial)
                            {
                                FGatewayModel.MaterialDatabase.AddItem((value[k] as TMaterial).MaterialItem, true, ItemLocation.Attachment);
                                IDs.Add((value[k] as TMaterial).ID);
                            }
                            else
                                Update(value[k] as IDatabaseItem, false, true);
                            IDs.Add((value[k] as IDatabaseItem).GetID());
                        }
                        k = k + 1;
                    } while (k != iC);
                }
            }
            finally
            {
                // Set back to true, not to the value it had before the call.
                CatchConflicts = true;
            }
            SolveHistoryConflicts(new TImportMaterialItems(FGatewayModel), IDs);
            SolveHistoryConflicts(new TImportParametricSectionItems(FGatewayModel), IDs);
            SolveHistoryConflicts(new TImportCustomSectionItems(FGatewayModel), IDs);
            SolveHistoryConflicts(new TImportVariableSectionItems(FGatewayModel), IDs);
        }

        /// <summary>
        /// Same as GetMaterial, including its side effect of caching a project material.
        /// </summary>
        [IndexerName("Material")]
        [Browsable(false)]
        public TMaterial this[Guid ID] { get { return GetMaterial(ID); } }

        public void UseInProject(TMaterial material, bool value)
        {
            UseMaterialInProject(material.ID, value);
        }

        /// <summary>
        /// The gateway location changes first, so the lookup that follows sees the new state. For
        /// value true, GetMaterial may already cache the material itself, which is why the index is
        /// checked before adding. An empty ID is ignored, and an ID the gateway cannot resolve
        /// changes only the gateway location.
        /// </summary>
        public void UseMaterialInProject(Guid ID, bool value)
        {
            TMaterial Temp;     // TMaterial;
            int NDX;
            if (!ID.Equals(Guid.Empty))
            {
                FGatewayModel.SetMaterialInLocation(ID, ItemLocation.Project, value, true);
                if ((Temp = this[ID]) != null)
                {
                    fRWLockMaterials.AcquireWriterLock((int)TLibOp.cLockTimeout);
                    try
                    {
                        if (FMaterialsCache == null)
                            FMaterialsCache = new List<TMaterial>();
                        NDX = MaterialCacheIndex(ID);
                        if (value && NDX == -1)
                        {
                            FMaterialsCache.Add(Temp);
                            UpdateItemHandler(Temp, true);
                        }
                        else
                            if (!value && NDX != -1)
                        {
                            FMaterialsCache.RemoveAt(NDX);
                            UpdateItemHandler(Temp, false);
                        }
                    }
                    finally
                    {
                        fRWLockMaterials.ReleaseWriterLock();
                    }
                }
            }
        }

        /// <summary>
        /// Works from a snapshot of the project's materials, so removing each one does not disturb
        /// the list being walked.
        /// </summary>
        public void ClearAllMaterialsFromProject()
        {
            int k;
            List<MaterialOverviewItem> L = FGatewayModel.GetMaterialsInLocation(ItemLocation.Project);
            int iC = L.Count - 1;
            k = 0;
            if (iC >= k)
            {
                iC = iC + 1;
                do
                {
                    UseMaterialInProject(L[k].ID, false);
                    k = k + 1;
                } while (k != iC);
            }
        }

        // /// <summary>
        // returns a <see cref="List{T}"/> of <see cref="TMaterial"/> objects set as project member sorted by the alphabetical order of the selected language
        // </summary>
        // <param name="language">value from TGcd.LN_*</param>
        // <returns><see cref="List{T}"/> of <see cref="TMaterial"/>s</returns>
        public List<TMaterial> GetMaterialsInProject(int language)
        {
            // The language value only turns sorting on, for any value other than -1; names are
            // compared with the current culture, ignoring case. Each entry is whatever GetMaterial
            // returns, so a material the gateway cannot supply adds null.
            int i, k;
            List<MaterialOverviewItem> L;
            List<TMaterial> result = new List<TMaterial>();
            var G = new TMatFilter();
            G.ItemLocation = ItemLocation.Project;
            L = GetSortedMaterialOverviewList(language, G);
            int iA = 0;
            int iC = L.Count - 1;
            k = iA;
            if (iC >= k)
            {
                iC = iC + 1;
                do
                {
                    result.Add(GetMaterial(L[k].ID));
                    k = k + 1;
                } while (k != iC);
            }
            return result;
        }

        // /// <summary>
        // returns a <see cref="List{T}"/> of <see cref="TMaterial"/> objects sorted by the alphabetical order of the selected language
        // </summary>
        // <param name="language">value from TGcd.LN_*</param>
        // <returns><see cref="List{T}"/> of <see cref="TMaterial"/>s</returns>
        /// <summary>The gateway's materials that pass the filter (all when null), by name unless language is -1.</summary>
        List<MaterialOverviewItem> GetSortedMaterialOverviewList(int language, TMatFilter Filter)
        {
            // A null Filter keeps every overview item; otherwise TryMatOvItem decides. Sorting the
            // names b, A, c gives A, b, c.
            List<MaterialOverviewItem> L = FGatewayModel.GetMaterialOverviewItems().FindAll(m => Filter == null || Filter.TryMatOvItem(m));
            if (language != -1)
                L.Sort((a, b) => string.Compare(a.Name.Default, b.Name.Default, StringComparison.CurrentCultureIgnoreCase));
            return L;
        }

        /// <summary>
        /// Same as GetMaterialsInProject, but with the caller's filter, or no filter when Filter is
        /// null. Project materials are cached along the way.
        /// </summary>
        public List<TMaterial> GetSortedMaterialList(int language, [DefaultParameterValue(null)] TMatFilter Filter)
        {
            int i, k;
            List<MaterialOverviewItem> L;   // variant;
            List<TMaterial> result = new List<TMaterial>();
            L = GetSortedMaterialOverviewList(language, Filter);
            int iA = 0;
            int iC = L.Count - 1;
            k = iA;
            if (iC >= k)
            {
                iC = iC + 1;
                do
                {
                    result.Add(GetMaterial(L[k].ID));
                    k = k + 1;
                } while (k != iC);
            }
            return result;
        }

        // /// <summary>
        // returns one of the default <see cref="TMaterial"/>s
        // properties can be changed in the Library.ini
        // </summary>
        [SpecialName]
        public TMaterial get_DefaultMaterial(MaterialType index)
        {
            return GetDefaultMaterial(index);
        }

        // /// <summary>
        // reads default materials and stores them in a list, accessible by their index
        // </summary>
        // <param name="overwrite">deletes the default material list before reading it from the Library.ini</param>
        public void ReadDefaultMaterials([DefaultParameterValue(false)] bool overwrite)
        {
            MaterialType i;
            int j;
            Guid gID;
            TMaterial TM = null;       // variant; NIL
            List<MaterialOverviewItem> Materials = null;   // variant; NIL
            LibrarySettings LS;  // TMaterialLibrarySettings;
            // The old array's slots are carried into a new 12-slot array, with at most 12 copied,
            // so defaults found earlier survive unless overwrite clears them.
            TMaterial[] OldDefaults = this.FDefaultMaterials;
            this.FDefaultMaterials = new TMaterial[12];
            if (OldDefaults != null)
                Array.Copy(OldDefaults, this.FDefaultMaterials, OldDefaults.Length > 12 ? 12 : OldDefaults.Length);
            if (overwrite)
            {
                for (i = 0; (int)i < FDefaultMaterials.Length; i++)
                    FDefaultMaterials[(uint)i] = null;
            }
            // Each default ID in the settings file is looked up. A material that is found goes to
            // the slot of its own MaterialType, not to position j, so when two defaults share a
            // type the later one stays.
            LS = new LibrarySettings("MATERIAL_LIBRARY", FlibOpSettings.libSettings);
            int iA = 0;
            int iC = LS.Defaults.Count - 1;
            j = iA;
            if (iC >= j)
            {
                iC = iC + 1;
                do
                {
                    // try to read from database
                    TM = GetMaterial(LS.Defaults[j]);
                    if (TM != null)
                        FDefaultMaterials[(uint)(TM as TMaterial).MaterialType] = TM as TMaterial;
                    j = j + 1;
                } while (j != iC);
            }
            // Slots still empty are filled in two steps. Slots 1, 2 and 8 first try a fixed ID,
            // whose material also lands in its own type's slot. Then any slot still empty takes
            // the first material of that type from the gateway's unsorted overview list, which is
            // fetched once and reused. A slot with no material of its type stays null.
            for (i = 0; (int)i < FDefaultMaterials.Length; i++)
            {
                if (FDefaultMaterials[(uint)i] == null)
                {
                    switch ((int)i)
                    {
                        case 1:
                            gID = new System.Guid("{26B3A195-F405-4EF1-B458-90A568C6058E}");
                            break;
                        case 2:
                            gID = new System.Guid("{F441852E-31AA-4768-9A1F-6E06861E03E9}");
                            break;
                        case 8:
                            gID = new System.Guid("{6938BA73-C7A9-4FDC-9306-D920459BBADB}");
                            break;
                        default:
                            gID = Guid.Empty;
                            break;
                    }
                    if (!gID.Equals(Guid.Empty))
                    {
                        // try to read from database
                        TM = GetMaterial(gID);
                        if (TM != null)
                            FDefaultMaterials[(uint)(TM as TMaterial).MaterialType] = TM as TMaterial;
                        gID = Guid.Empty;
                    }
                }
                // try to find material by material type
                if (FDefaultMaterials[(uint)i] == null)
                {
                    if (Materials == null)
                        Materials = GetSortedMaterialOverviewList(-1, null);
                    TM = null;
                    for (j = 0; j < Materials.Count && TM == null; j++)
                        if (Materials[j].MaterialType == i)
                        {
                            TM = GetMaterial(Materials[j].ID);
                            // no sorting: return first material
                            FDefaultMaterials[(uint)i] = TM as TMaterial;
                        }
                }
            }
        }

        [Browsable(false)]
        public bool MatLibReady { get { return fMatLibReady; } }

        // /// <summary>
        // returns a <see cref="TSection"/> with a <see cref="Guid"/> value represented by <paramref name="ID"/>
        // </summary>
        // <param name="ID"><see cref="Guid"/> value of the requested section</param>
        [SpecialName]
        public TSection get_ConstantSection(Guid ID)
        {
            return GetConstantSection(ID);
        }

        // /// <summary>
        // returns a <see cref="TVariableSection"/> with a <see cref="Guid"/> value represented by <paramref name="ID"/>
        // </summary>
        // <param name="ID"><see cref="Guid"/> value of the requested section</param>
        [SpecialName]
        public TVariableSection get_VariableSection(Guid ID)
        {
            return GetVariableSection(ID);
        }

        // /// <summary>
        // returns a <see cref="IDatabaseItem"/> with a <see cref="Guid"/> value represented by <paramref name="ID"/>
        // can be a <see cref="TSection"/> or a <see cref="TVariableSection"/>
        // </summary>
        // <param name="ID"><see cref="Guid"/> value of the requested section</param>
        [SpecialName]
        public IDatabaseItem get_Section(Guid index)
        {
            return GetSection(index);
        }

        /// <summary>
        /// False while this class resolves conflicts itself. The Update overloads restore the
        /// earlier value afterwards; the import methods and LoadCache set it back to true.
        /// </summary>
        [Browsable(false)]
        public bool CatchConflicts { get { return FCatchConflicts; } [param: In]set { SetCatchConflicts(value); } }

        [Browsable(false)]
        public TNotificationModel NotificationModel { get { return FNotificationModel; } }

        /// <summary>
        /// Reading a view model property also sets the shared model's view mode: library mode for
        /// these two, editor mode for the two below.
        /// </summary>
        [Browsable(false)]
        public ViewModel.TSectionSelectionViewModel SectionLibraryViewModel { get { return GetSectionLibraryVM(); } }
        [Browsable(false)]
        public ViewModel.TMaterialSelectionViewModel MaterialLibraryViewModel { get { return GetMaterialLibraryVM(); } }

        [Browsable(false)]
        public ViewModel.TSectionLibraryViewModel SectionEditorViewModel { get { return GetSectionEditorVM(); } }
        [Browsable(false)]
        public ViewModel.TMaterialLibraryViewModel MaterialEditorViewModel { get { return GetMaterialEditorVM(); } }

        /// <summary>
        /// Returns the IDs of every parametric, custom and variable section item, in that order,
        /// without removing duplicates or checking location.
        /// </summary>
        public List<Guid> GetSectionIDList()
        {
            int i;
            List<Guid> result = new List<Guid>();
            int iA = 0;
            int iC = this.GatewayModel.ParametricSectionDatabase.Items.Count - 1;
            i = iA;
            if (iC >= i)
            {
                iC = iC + 1;
                do
                {
                    result.Add(GatewayModel.ParametricSectionDatabase.Items[i].Overview.ID);
                    i = i + 1;
                } while (i != iC);
            }
            int iA8 = 0;
            int iC2 = this.GatewayModel.CustomSectionDatabase.Items.Count - 1;
            i = iA8;
            if (iC2 >= i)
            {
                iC2 = iC2 + 1;
                do
                {
                    result.Add(GatewayModel.CustomSectionDatabase.Items[i].Overview.ID);
                    i = i + 1;
                } while (i != iC2);
            }
            int iA11 = 0;
            int iC3 = this.GatewayModel.VariableSectionDatabase.Items.Count - 1;
            i = iA11;
            if (iC3 >= i)
            {
                iC3 = iC3 + 1;
                do
                {
                    result.Add(GatewayModel.VariableSectionDatabase.Items[i].Overview.ID);
                    i = i + 1;
                } while (i != iC3);
            }
            return result;
        }

        /// <summary>
        /// onlyVisible is passed straight to the gateway's SectionsInProject.
        /// </summary>
        public List<Guid> GetUsedSectionIDList([DefaultParameterValue(true)] bool onlyVisible)
        {
            return FGatewayModel.SectionsInProject(onlyVisible);
        }

        /// <summary>
        /// Resolves each used ID through get_Section, which may build and cache the section. IDs
        /// that resolve to nothing are skipped.
        /// </summary>
        public ArrayList GetUsedSectionList([DefaultParameterValue(true)] bool onlyVisible)
        {
            ArrayList result = new ArrayList();
            List<Guid> IDs = GetUsedSectionIDList(onlyVisible);
            foreach (Guid ID in IDs)
            {
                IDatabaseItem Section = this.get_Section(ID);
                if (Section != null)
                    result.Add(Section);
            }
            return result;
        }

        /// <summary>
        /// Sets the gateway location first, then mirrors it in the section cache. When value is
        /// true and the section is absent, it is added and hooked; when value is false and it is
        /// present, it is removed and unhooked. get_Section may already have cached the section,
        /// hence the index check. With withChildren, a variable section's ends and a custom
        /// section's parts get the same call after the lock is released, so each nested call takes
        /// the writer lock again.
        /// </summary>
        public void UseSectionInProject(Guid ID, bool value, [DefaultParameterValue(true)] bool withChildren)
        {
            FGatewayModel.SetSectionInLocation(ID, ItemLocation.Project, value, true);
            int k, j, i;
            IDatabaseItem item = get_Section(ID);
            if (item != null)
            {
                fRWLockSections.AcquireWriterLock((int)TLibOp.cLockTimeout);
                try
                {
                    if (FSectionCache == null)
                        FSectionCache = new ArrayList();
                    // Only the newest cached version is removed; older versions under the same ID
                    // stay in the cache.
                    k = SectionCacheIndex(ID, -1);
                    if (value && k == -1)
                    {
                        FSectionCache.Add(item);
                        UpdateItemHandler(item, true);
                    }
                    else
                        if (!value && k != -1)
                    {
                        FSectionCache.RemoveAt(k);
                        UpdateItemHandler(item, false);
                    }
                }
                finally
                {
                    fRWLockSections.ReleaseWriterLock();
                }
                if (withChildren)
                {
                    if (item is TVariableSection)
                    {
                        UseSectionInProject(((TVariableSection)item).BeginSection.ID, value, true);
                        UseSectionInProject(((TVariableSection)item).EndSection.ID, value, true);
                    }
                    else
                            if (item is TCustomSection)
                    {
                        int iA = 0;
                        int iC = ((TCustomSection)item).Count - 1;
                        j = iA;
                        if (iC >= j)
                        {
                            iC = iC + 1;
                            do
                            {
                                UseSectionInProject(((IDatabaseItem)((TCustomSection)item)[j]).GetID(), value, withChildren);
                                j = j + 1;
                            } while (j != iC);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes every project section, visible or not, and removes each one from the project
        /// together with its children.
        /// </summary>
        public void ClearAllSectionsFromProject()
        {
            int k;
            List<Guid> L = FGatewayModel.SectionsInProject(false);
            int iC = L.Count - 1;
            k = 0;
            if (iC >= k)
            {
                iC = iC + 1;
                do
                {
                    UseSectionInProject(L[k], false, true);
                    k = k + 1;
                } while (k != iC);
            }
        }

        /// <summary>
        /// For each section database, items at location Nowhere are collected in a first pass and
        /// removed with one DeleteItems call, so Items is not changed while it is being indexed.
        /// Cached objects for those items are not removed here.
        /// </summary>
        public void ClearUnusedSections()
        {
            int j;
            List<GalreTia.Gateway.Client.ParametricSectionDataContainer.Item> L1 = new List<GalreTia.Gateway.Client.ParametricSectionDataContainer.Item>();
            int iA = 0;
            int iC = FGatewayModel.ParametricSectionDatabase.Items.Count - 1;
            j = iA;
            if (iC >= j)
            {
                iC = iC + 1;
                do
                {
                    if (FGatewayModel.ParametricSectionDatabase.Items[j].Overview.Location == ItemLocation.Nowhere)
                        L1.Add(FGatewayModel.ParametricSectionDatabase.Items[j]);
                    j = j + 1;
                } while (j != iC);
            }
            if (L1.Count > 0)
                FGatewayModel.ParametricSectionDatabase.DeleteItems(L1);
            List<GalreTia.Gateway.Client.CustomSectionDataContainer.Item> L2 = new List<GalreTia.Gateway.Client.CustomSectionDataContainer.Item>();
            int iA1 = 0;
            int iC1 = FGatewayModel.CustomSectionDatabase.Items.Count - 1;
            j = iA1;
            if (iC1 >= j)
            {
                iC1 = iC1 + 1;
                do
                {
                    if (FGatewayModel.CustomSectionDatabase.Items[j].Overview.Location == ItemLocation.Nowhere)
                        L2.Add(FGatewayModel.CustomSectionDatabase.Items[j]);
                    j = j + 1;
                } while (j != iC1);
            }
            if (L2.Count > 0)
                FGatewayModel.CustomSectionDatabase.DeleteItems(L2);
            List<GalreTia.Gateway.Client.VariableSectionDataContainer.Item> L3 = new List<GalreTia.Gateway.Client.VariableSectionDataContainer.Item>();
            int iA2 = 0;
            int iC2 = FGatewayModel.VariableSectionDatabase.Items.Count - 1;
            j = iA2;
            if (iC2 >= j)
            {
                iC2 = iC2 + 1;
                do
                {
                    if (FGatewayModel.VariableSectionDatabase.Items[j].Overview.Location == ItemLocation.Nowhere)
                        L3.Add(FGatewayModel.VariableSectionDatabase.Items[j]);
                    j = j + 1;
                } while (j != iC2);
            }
            if (L3.Count > 0)
                FGatewayModel.VariableSectionDatabase.DeleteItems(L3);
        }

        /// <summary>
        /// CatchConflicts is off during the import, so the conflicts it raises are left to
        /// TImportManager.ImportSections rather than to OnGatewayConflictCollectionChanged. It is
        /// set back to true afterwards, even when the import throws.
        /// </summary>
        public ArrayList ImportSections(ArrayList sections, [DefaultParameterValue(ItemLocation.Nowhere)] ItemLocation location)  // ItemLocation;
        {
            CatchConflicts = false;
            try
            {
                return TImportManager.ImportSections(TImportManager.il.Instance, sections, FGatewayModel, location);
            }
            finally
            {
                CatchConflicts = true;
            }
        }

        /// <summary>
        /// Same guard as ImportSections, around the material import.
        /// </summary>
        public ArrayList ImportMaterials(ArrayList materials, [DefaultParameterValue(ItemLocation.Nowhere)] ItemLocation location)  // ItemLocation;
        {
            CatchConflicts = false;
            try
            {
                return TImportManager.ImportMaterials(TImportManager.il.Instance, materials, FGatewayModel, location);
            }
            finally
            {
                CatchConflicts = true;
            }
        }

        /// <summary>
        /// Stops at the first set whose ID is setID. Returns false when no set has that ID or that
        /// set lacks the section. Reads the section set cache, filling it if needed.
        /// </summary>
        public bool SectionInSet(Guid sectionID, Guid setID)
        {
            int i;
            bool SetFound = false;
            bool result = false;
            ArrayList s = GetSectionSets();
            for (i = 0; i < s.Count && !SetFound; i++)
            {
                SetFound = (s[i] as ItemSet).ID == setID;
                if (SetFound)
                    result = (s[i] as ItemSet).ItemIDs.Contains(sectionID);
            }
            return result;
        }

        /// <summary>
        /// The gateway's sets are fetched once, and the same ArrayList is returned to every caller
        /// until ClearSectionSetCache, so a change one caller makes to it is seen by all.
        /// </summary>
        public ArrayList GetSectionSets()
        {
            if (FSectionSetCache == null)
            {
                FSectionSetCache = new ArrayList();
                ItemSet item;
                List<ItemSet> result = FGatewayModel.GetSectionSets();
                foreach (var setItem in result)
                {
                    item = setItem;
                    FSectionSetCache.Add(item);
                }
            }
            return FSectionSetCache;
        }

        /// <summary>
        /// Returns new ItemSet copies of the sets that hold at least one project section, each
        /// copy's ItemIDs cut down to those sections in the order of L. A set holding a, b and c,
        /// with project sections c, x and a, gives a copy listing c then a. Sets with no project
        /// section are left out, and the cached sets are not changed.
        /// </summary>
        public ArrayList GetUsedSectionSets()
        {
            int k;
            ItemSet S = null;
            int j;
            var F = false;
            var Found = false;
            ArrayList result = new ArrayList();
            var L = GetUsedSectionIDList(false);
            var s = GetSectionSets();
            int iA = 0;
            int iC = s.Count - 1;
            j = iA;
            if (iC >= j)
            {
                iC = iC + 1;
                do
                {
                    // F records that the copy for the current set already exists; both flags are
                    // reset for each set, and S keeps the last copy made.
                    Found = false;
                    F = false;
                    ItemSet item = s[j] as ItemSet;
                    foreach (Guid currSectionID in L)
                    {
                        if (item.ItemIDs.Contains(currSectionID))
                        {
                            Found = true;
                            if (F)
                                S.ItemIDs.Add(currSectionID);
                            else
                            {
                                // The copy gets its own UserIDs and ItemIDs lists, so later
                                // changes to them do not reach the cached set.
                                S = new ItemSet();

                                S.ID = item.ID;
                                S.Name = item.Name;
                                S.IsPrivate = item.IsPrivate;
                                S.IsReadOnly = item.IsReadOnly;
                                S.UserIDs = new List<Guid>();
                                List<Guid> LL = item.UserIDs;
                                int iA1 = 0;
                                int iC1 = LL.Count - 1;
                                int N = iA1;
                                if (iC1 >= N)
                                {
                                    iC1 = iC1 + 1;
                                    do
                                    {
                                        S.UserIDs.Add(LL[N]);
                                        N = N + 1;
                                    } while (N != iC1);
                                }

                                S.ItemIDs = new List<Guid>();
                                S.ItemIDs.Add(currSectionID);
                                F = true;
                            }
                        }
                    }
                    if (Found)
                        result.Add(S);
                    j = j + 1;
                } while (j != iC);
            }
            return result;
        }

        /// <summary>
        /// The next GetSectionSets call fetches the sets from the gateway again.
        /// </summary>
        public void ClearSectionSetCache()
        {
            if (FSectionSetCache != null)
                FSectionSetCache.Clear();
            FSectionSetCache = null;
        }

        /// <summary>
        /// Saves CatchConflicts, turns it off and puts the saved value back, so a call nested in
        /// LoadCache keeps it off. After TSectionLibraryOperations.Update, conflicts proposing this
        /// section's ID keep the existing item. With child sections, conflicts for the begin or end
        /// ID are resolved the same way: in the parametric database when either end is parametric,
        /// otherwise in the custom database when either end is custom. The cache is updated after
        /// the flag is restored.
        /// </summary>
        public void Update(TVariableSection value, bool withChildSections, [DefaultParameterValue(false)] bool noMerge, [DefaultParameterValue(ItemLocation.Project)] ItemLocation location)
        {
            Debug.WriteLine(("Update ") + value.DefaultName);
            int i, j;
            ArrayList LI;
            int k;
            bool temp = CatchConflicts;
            CatchConflicts = false;
            try
            {
                TSectionLibraryOperations.Update(TSectionLibraryOperations.ic.Instance, value, FGatewayModel, withChildSections, location);
                int iA = 0;
                // Only conflicts proposing this section's own ID are resolved, by keeping the
                // existing item. They are taken as a snapshot, so the resolves, which remove them
                // from UnresolvedConflicts, do not disturb the index.
                List<VariableSectionDataContainer.ContainerConflict> Conflicts = new List<VariableSectionDataContainer.ContainerConflict>(FGatewayModel.VariableSectionDatabase.UnresolvedConflicts);
                int iC = Conflicts.Count - 1;
                i = iA;
                if (iC >= i)
                {
                    iC = iC + 1;
                    do
                    {
                        if (Conflicts[i].ProposedItem.ID == value.ID)
                            FGatewayModel.VariableSectionDatabase.ResolveConflict(Conflicts[i], ConflictSolution.UseExisting);
                        i = i + 1;
                    } while (i != iC);
                }
                if (withChildSections)
                {
                    if (value.BeginSection is GalreTia.TParametricSection || value.EndSection is TParametricSection)
                    {
                        // Matches are gathered first and resolved in a second pass, so
                        // UnresolvedConflicts is not indexed while the resolves shrink it.
                        LI = new ArrayList();
                        int iA1 = 0;
                        int iC1 = FGatewayModel.ParametricSectionDatabase.UnresolvedConflicts.Count - 1;
                        i = iA1;
                        if (iC1 >= i)
                        {
                            iC1 = iC1 + 1;
                            do
                            {
                                if (FGatewayModel.ParametricSectionDatabase.UnresolvedConflicts[i].ProposedItem.ID == value.BeginSection.ID || FGatewayModel.ParametricSectionDatabase.UnresolvedConflicts[i].ProposedItem.ID == value.EndSection.ID)
                                    LI.Add(FGatewayModel.ParametricSectionDatabase.UnresolvedConflicts[i]);
                                i = i + 1;
                            } while (i != iC1);
                        }
                        int iA2 = 0;
                        int iC2 = LI.Count - 1;
                        i = iA2;
                        if (iC2 >= i)
                        {
                            iC2 = iC2 + 1;
                            do
                            {
                                FGatewayModel.ParametricSectionDatabase.ResolveConflict((ParametricSectionDataContainer.ContainerConflict)LI[i], GalreTia.Gateway.Client.ConflictSolution.UseExisting);
                                i = i + 1;
                            } while (i != iC2);
                        }
                    }
                    else
                            if (value.BeginSection is TCustomSection || value.EndSection is TCustomSection)
                    {
                        LI = new ArrayList();
                        int iA3 = 0;
                        int iC3 = FGatewayModel.CustomSectionDatabase.UnresolvedConflicts.Count - 1;
                        i = iA3;
                        if (iC3 >= i)
                        {
                            iC3 = iC3 + 1;
                            do
                            {
                                if (FGatewayModel.CustomSectionDatabase.UnresolvedConflicts[i].ProposedItem.ID == value.BeginSection.ID || FGatewayModel.CustomSectionDatabase.UnresolvedConflicts[i].ProposedItem.ID == value.EndSection.ID)
                                    LI.Add(FGatewayModel.CustomSectionDatabase.UnresolvedConflicts[i]);
                                i = i + 1;
                            } while (i != iC3);
                        }
                        int iA4 = 0;
                        int iC4 = LI.Count - 1;
                        i = iA4;
                        if (iC4 >= i)
                        {
                            iC4 = iC4 + 1;
                            do
                            {
                                FGatewayModel.CustomSectionDatabase.ResolveConflict((CustomSectionDataContainer.ContainerConflict)LI[i], ConflictSolution.UseExisting);
                                i = i + 1;
                            } while (i != iC4);
                        }
                    }
                }
            }
            finally
            {
                CatchConflicts = temp;
            }
            UpdateCache(value);
        }

        /// <summary>
        /// Only conflicts proposing the section's own ID are resolved here, with the same
        /// CatchConflicts save and restore as the other overloads, before the cache is updated.
        /// </summary>
        public void Update(TParametricSection value, [DefaultParameterValue(false)] bool noMerge, [DefaultParameterValue(ItemLocation.Project)] ItemLocation location)
        {
            Debug.WriteLine(("Update ") + value.DefaultName);
            int i, j;
            bool temp = CatchConflicts;
            CatchConflicts = false;
            try
            {
                TSectionLibraryOperations.Update(TSectionLibraryOperations.ic.Instance, value, FGatewayModel, location);
                int iA = 0;
                List<ParametricSectionDataContainer.ContainerConflict> Conflicts = new List<ParametricSectionDataContainer.ContainerConflict>(FGatewayModel.ParametricSectionDatabase.UnresolvedConflicts);
                int iC = Conflicts.Count - 1;
                i = iA;
                if (iC >= i)
                {
                    iC = iC + 1;
                    do
                    {
                        if (Conflicts[i].ProposedItem.ID == value.ID)
                            FGatewayModel.ParametricSectionDatabase.ResolveConflict(Conflicts[i], ConflictSolution.UseExisting);
                        i = i + 1;
                    } while (i != iC);
                }
            }
            finally
            {
                CatchConflicts = temp;
            }
            UpdateCache(value);
        }

        /// <summary>
        /// Works like the variable section overload, with the child sections taken from the custom
        /// section's parts. For each part, conflicts proposing its ID keep the existing item: in
        /// the parametric database for a parametric part, in the custom database for a custom part.
        /// Other parts are skipped.
        /// </summary>
        public void Update(TCustomSection value, bool withChildSections, [DefaultParameterValue(false)] bool noMerge, [DefaultParameterValue(ItemLocation.Project)] ItemLocation location)
        {
            Debug.WriteLine(("Update ") + value.DefaultName);
            int i, j;
            ArrayList LI;
            int k;
            bool temp = CatchConflicts;
            CatchConflicts = false;
            try
            {
                TSectionLibraryOperations.Update(TSectionLibraryOperations.ic.Instance, value, FGatewayModel, withChildSections, location);
                int iA = 0;
                List<CustomSectionDataContainer.ContainerConflict> Conflicts = new List<CustomSectionDataContainer.ContainerConflict>(FGatewayModel.CustomSectionDatabase.UnresolvedConflicts);
                int iC = Conflicts.Count - 1;
                i = iA;
                if (iC >= i)
                {
                    iC = iC + 1;
                    do
                    {
                        if (Conflicts[i].ProposedItem.ID == value.ID)
                            FGatewayModel.CustomSectionDatabase.ResolveConflict(Conflicts[i], ConflictSolution.UseExisting);
                        i = i + 1;
                    } while (i != iC);
                }
                if (withChildSections)
                {
                    int iA1 = 0;
                    int iC1 = ((TCustomSection)value).Count - 1;
                    j = iA1;
                    if (iC1 >= j)
                    {
                        iC1 = iC1 + 1;
                        do
                        {
                            if (((TCustomSection)value)[j] is TParametricSection || ((TCustomSection)value)[j] is TParametricSection)
                            {
                                LI = new ArrayList();
                                int iA2 = 0;
                                int iC2 = FGatewayModel.ParametricSectionDatabase.UnresolvedConflicts.Count - 1;
                                i = iA2;
                                if (iC2 >= i)
                                {
                                    iC2 = iC2 + 1;
                                    do
                                    {
                                        if (FGatewayModel.ParametricSectionDatabase.UnresolvedConflicts[i].ProposedItem.ID == ((TCustomSection)value)[j].GetID() || FGatewayModel.ParametricSectionDatabase.UnresolvedConflicts[i].ProposedItem.ID == ((TCustomSection)value)[j].GetID())
                                            LI.Add(FGatewayModel.ParametricSectionDatabase.UnresolvedConflicts[i]);
                                        i = i + 1;
                                    } while (i != iC2);
                                }
                                int iA3 = 0;
                                int iC3 = LI.Count - 1;
                                i = iA3;
                                if (iC3 >= i)
                                {
                                    iC3 = iC3 + 1;
                                    do
                                    {
                                        FGatewayModel.ParametricSectionDatabase.ResolveConflict((ParametricSectionDataContainer.ContainerConflict)LI[i], GalreTia.Gateway.Client.ConflictSolution.UseExisting);
                                        i = i + 1;
                                    } while (i != iC3);
                                }
                            }
                            else
                                    if (((TCustomSection)value)[j] is TCustomSection || ((TCustomSection)value)[j] is TCustomSection)
                            {
                                LI = new ArrayList();
                                int iA4 = 0;
                                int iC4 = FGatewayModel.CustomSectionDatabase.UnresolvedConflicts.Count - 1;
                                i = iA4;
                                if (iC4 >= i)
                                {
                                    iC4 = iC4 + 1;
                                    do
                                    {
                                        if (FGatewayModel.CustomSectionDatabase.UnresolvedConflicts[i].ProposedItem.ID == ((TCustomSection)value)[j].GetID() || FGatewayModel.CustomSectionDatabase.UnresolvedConflicts[i].ProposedItem.ID == ((TCustomSection)value)[j].GetID())
                                            LI.Add(FGatewayModel.CustomSectionDatabase.UnresolvedConflicts[i]);
                                        i = i + 1;
                                    } while (i != iC4);
                                }
                                int iA5 = 0;
                                int iC5 = LI.Count - 1;
                                i = iA5;
                                if (iC5 >= i)
                                {
                                    iC5 = iC5 + 1;
                                    do
                                    {
                                        FGatewayModel.CustomSectionDatabase.ResolveConflict((CustomSectionDataContainer.ContainerConflict)LI[i], ConflictSolution.UseExisting);
                                        i = i + 1;
                                    } while (i != iC5);
                                }
                            }
                            j = j + 1;
                        } while (j != iC1);
                    }
                }
            }
            finally
            {
                CatchConflicts = temp;
            }
            UpdateCache(value);
        }

        /// <summary>
        /// Dispatches by type, using the item's current gateway location with the Project flag
        /// added when setInProject is true. Custom and variable sections always include their child
        /// sections. Any other type, such as a material, is ignored.
        /// </summary>
        public void Update(IDatabaseItem value, [DefaultParameterValue(false)] bool noMerge, [DefaultParameterValue(true)] bool setInProject)
        {
            ItemLocation Location = FGatewayModel.GetLocation(value.GetID());
            if (setInProject)
                Model.SetInLocation(ref Location, ItemLocation.Project, true);
            if (value is TParametricSection)
                Update((TParametricSection)value, noMerge, Location);
            else
                if (value is TCustomSection)
                Update((TCustomSection)value, true, noMerge, Location);
            else
                    if (value is TVariableSection)
                Update((TVariableSection)value, true, noMerge, Location);
        }

        /// <summary>
        /// For each database already loaded, the indexes of edited items are gathered in a first
        /// pass and saved in a second, from the highest index down. Databases not yet loaded are
        /// skipped.
        /// </summary>
        public void SaveAll()
        {
            int i;
            ArrayList A = new ArrayList();
            if (GatewayModel.MaterialsLoaded)
            {
                int iA = 0;
                int iC = GatewayModel.MaterialDatabase.Items.Count - 1;
                i = iA;
                if (iC >= i)
                {
                    iC = iC + 1;
                    do
                    {
                        if (GatewayModel.MaterialDatabase.Items[i].Overview.Edited)
                            A.Add(i);
                        i = i + 1;
                    } while (i != iC);
                }
                i = A.Count - 1;
                if (i >= 0)
                    do
                    {
                        GatewayModel.MaterialDatabase.SaveItem(GatewayModel.MaterialDatabase.Items[(int)A[i]]);
                        i = i - 1;
                    } while (i != -1);
            }

            A = new ArrayList();
            if (GatewayModel.ParametricSectionsLoaded)
            {
                int iA1 = 0;
                int iC1 = GatewayModel.ParametricSectionDatabase.Items.Count - 1;
                i = iA1;
                if (iC1 >= i)
                {
                    iC1 = iC1 + 1;
                    do
                    {
                        if (GatewayModel.ParametricSectionDatabase.Items[i].Overview.Edited)
                            A.Add(i);
                        i = i + 1;
                    } while (i != iC1);
                }
                i = A.Count - 1;
                if (i >= 0)
                    do
                    {
                        GatewayModel.ParametricSectionDatabase.SaveItem(GatewayModel.ParametricSectionDatabase.Items[(int)A[i]]);
                        i = i - 1;
                    } while (i != -1);
            }

            A = new ArrayList();
            if (GatewayModel.CustomSectionsLoaded)
            {
                int iA2 = 0;
                int iC2 = GatewayModel.CustomSectionDatabase.Items.Count - 1;
                i = iA2;
                if (iC2 >= i)
                {
                    iC2 = iC2 + 1;
                    do
                    {
                        if (GatewayModel.CustomSectionDatabase.Items[i].Overview.Edited)
                            A.Add(i);
                        i = i + 1;
                    } while (i != iC2);
                }
                i = A.Count - 1;
                if (i >= 0)
                    do
                    {
                        GatewayModel.CustomSectionDatabase.SaveItem(GatewayModel.CustomSectionDatabase.Items[(int)A[i]]);
                        i = i - 1;
                    } while (i != -1);
            }

            A = new ArrayList();
            if (GatewayModel.VariableSectionsLoaded)
            {
                int iA3 = 0;
                int iC3 = GatewayModel.VariableSectionDatabase.Items.Count - 1;
                i = iA3;
                if (iC3 >= i)
                {
                    iC3 = iC3 + 1;
                    do
                    {
                        if (GatewayModel.VariableSectionDatabase.Items[i].Overview.Edited)
                            A.Add(i);
                        i = i + 1;
                    } while (i != iC3);
                }
                i = A.Count - 1;
                if (i >= 0)
                    do
                    {
                        GatewayModel.VariableSectionDatabase.SaveItem(GatewayModel.VariableSectionDatabase.Items[(int)A[i]]);
                        i = i - 1;
                    } while (i != -1);
            }

        }

        // if everything is ok, the result is true
        public bool IsSytemReady()
        {
            // True only when the gateway is running and its database is loaded.
            int result;
            if (!FGatewayModel.IsRunning || !FGatewayModel.IsDatabaseLoaded)
                result = 0;
            else
                result = 1;
            return result != 0;
        }

        /// <summary>
        /// Narrows material selection to the materials the given sections allow. A variable section
        /// contributes both of its end sections, and empty or unresolved IDs add nothing. Extra
        /// materials are merged in without duplicates. If Guid.Empty ends up in the list, or no
        /// section was collected, both ID filters are switched off; otherwise both receive the list
        /// and are activated.
        /// </summary>
        public void FilterPossibleMaterials(ArrayList sectionIDs, ArrayList additionalmaterials)
        {
            int i;
            ArrayList L;
            ArrayList Materials = new ArrayList();
            int iA = 0;
            int iC = sectionIDs.Count - 1;
            i = iA;
            if (iC >= i)
            {
                iC = iC + 1;
                do
                {
                    if ((Guid)sectionIDs[i] != Guid.Empty)
                    {
                        // The section is looked up through TLib.Ops, so the caches and filters
                        // touched in this method are those of TLib.Ops.
                        IDatabaseItem item = TLib.Ops.get_Section((Guid)sectionIDs[i]);
                        if (item is TVariableSection)
                        {
                            Materials.Add((item as TVariableSection).BeginSection);
                            Materials.Add((item as TVariableSection).EndSection);
                        }
                        else
                            if (item is Galretia.TSection)
                            Materials.Add((Galretia.TSection)item);
                    }
                    i = i + 1;
                } while (i != iC);
            }
            L = Galretia.TSection.GetPossibleMaterials(Galretia.TSection.go.Instance, Materials, true);
            if (additionalmaterials != null)
            {
                int iA1 = 0;
                int iC1 = additionalmaterials.Count - 1;
                i = iA1;
                if (iC1 >= i)
                {
                    iC1 = iC1 + 1;
                    do
                    {
                        if (L.Contains(additionalmaterials[i]) == false)
                            L.Add(additionalmaterials[i]);
                        i = i + 1;
                    } while (i != iC1);
                }
            }
            if (L.Contains(Guid.Empty) || Materials.Count == 0)
            {
                TFilterNode Temp = TLib.Ops.get_Filter(TLibOp.MATERIALIDFILTER);
                Temp.Activated = false;
                Temp = TLib.Ops.get_Filter(TLibOp.MATERIALIDINCLUDE);
                Temp.Activated = false;
            }
            else
            {
                ((TPropertyFilter)TLib.Ops.get_Filter(TLibOp.MATERIALIDFILTER)).SetValues(L);
                ((TPropertyFilter)TLib.Ops.get_Filter(TLibOp.MATERIALIDFILTER)).Activated = true;
                ((TPropertyFilter)TLib.Ops.get_Filter(TLibOp.MATERIALIDINCLUDE)).SetValues(L);
                ((TPropertyFilter)TLib.Ops.get_Filter(TLibOp.MATERIALIDINCLUDE)).Activated = true;
            }
        }

        public void FilterPossibleMaterials(Guid sectionID, ArrayList additionalmaterials)
        {
            ArrayList Sections = new ArrayList();
            Sections.Add(sectionID);
            FilterPossibleMaterials(Sections, additionalmaterials);
        }

        /// <summary>
        /// Single-section version. Here only Guid.Empty in the list switches the filters off; there
        /// is no check for a missing section.
        /// </summary>
        public void FilterPossibleMaterials(Galretia.TSection hSection, ArrayList additionalmaterials)
        {
            int i;
            ArrayList L;
            ArrayList Materials = new ArrayList();
            Materials.Add(hSection);
            L = Galretia.TSection.GetPossibleMaterials(Galretia.TSection.go.Instance, Materials, true);
            if (additionalmaterials != null)
            {
                int iA = 0;
                int iC = additionalmaterials.Count - 1;
                i = iA;
                if (iC >= i)
                {
                    iC = iC + 1;
                    do
                    {
                        if (L.Contains(additionalmaterials[i]) == false)
                            L.Add(additionalmaterials[i]);
                        i = i + 1;
                    } while (i != iC);
                }
            }
            if (L.Contains(Guid.Empty))
            {
                TFilterNode Temp = TLib.Ops.get_Filter(TLibOp.MATERIALIDFILTER);
                Temp.Activated = false;
                Temp = TLib.Ops.get_Filter(TLibOp.MATERIALIDINCLUDE);
                Temp.Activated = false;
            }
            else
            {
                ((TPropertyFilter)TLib.Ops.get_Filter(TLibOp.MATERIALIDFILTER)).SetValues(L);
                TLib.Ops.get_Filter(TLibOp.MATERIALIDFILTER).Activated = true;
                ((TPropertyFilter)TLib.Ops.get_Filter(TLibOp.MATERIALIDINCLUDE)).SetValues(L);
                TLib.Ops.get_Filter(TLibOp.MATERIALIDINCLUDE).Activated = true;
            }
        }

        /// <summary>
        /// Sets and activates only the include filter; MATERIALIDFILTER keeps its state.
        /// </summary>
        public void FilterPossibleMaterials(ArrayList additionalmaterials)
        {
            ((TPropertyFilter)TLib.Ops.get_Filter(TLibOp.MATERIALIDINCLUDE)).SetValues(additionalmaterials);
            ((TPropertyFilter)TLib.Ops.get_Filter(TLibOp.MATERIALIDINCLUDE)).Activated = true;
        }

        /// <summary>
        /// Deactivates both ID filters and leaves their value lists as they were.
        /// </summary>
        public void StopFilterPossibleMaterials()
        {
            TFilterNode Temp = TLib.Ops.get_Filter(TLibOp.MATERIALIDFILTER);
            Temp.Activated = false;
            Temp = TLib.Ops.get_Filter(TLibOp.MATERIALIDINCLUDE);
            Temp.Activated = false;
        }

        /// <summary>
        /// Getter half of the Filter indexed property; like GetFilter, it creates a missing filter
        /// on first request.
        /// </summary>
        [SpecialName]
        public TFilterNode get_Filter(string index)
        {
            return GetFilter(index);
        }

        [SpecialName]
        public void set_Filter(string index, [In] TFilterNode Value)
        {
            SetFilter(index, Value);
        }
    }

}
