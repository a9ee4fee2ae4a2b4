/*
 * Mediates between the application and one database engine through two separately kept kinds of
 * store. Data containers for materials, sections and fastener parts are each built on a fresh
 * provider pointing at the engine, loaded at once and kept in _containers. Database libraries,
 * with plate sections built here and others accepted through AddCustomLibrary, get their load,
 * save and delete steps as lambdas over the engine and are kept in _libs. Section sets bypass both
 * and go straight to the engine. Lookups filter either list by exact runtime type, and Reset and
 * RefreshAllDatabaseItems reach libraries only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.Instrumentation.Contracts;
using GalreTia.Gateway.Client.Services;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.General;
using GalreTia.Gateway.Client.Data;
using GalreTia.Gateway.Contracts.Remoting;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// The database manager has the responsibility to mediate between the application program and the database engine.
    /// </summary>
    public class DatabaseManager
    {
        /// <summary>
        /// To reflect the correct layer from the database
        /// </summary>
        private Func<bool> _isrunning;

        /// <summary>
        /// Shared by every provider and library lambda created below; the plate-section lambdas
        /// tolerate null by returning empty or null results.
        /// </summary>
        private Database _dbengine;
        /// <summary>
        /// Only libraries take part in Reset and RefreshAllDatabaseItems; containers in the other
        /// list are never touched by them.
        /// </summary>
        private List<IDatabaseLibrary> _libs;
        private List<IDataContainer> _containers;

        /// <summary>
        /// Stores the connection check without calling it; it is only handed on to each
        /// plate-section library built later.
        /// </summary>
        public DatabaseManager(Database dbengine, Func<bool> checkdbconnected)
        {
            _isrunning = checkdbconnected;

            _dbengine = dbengine;

            _libs = new List<IDatabaseLibrary>();
            _containers = new List<IDataContainer>();
        }

        #region "Section input sets"

        /// <summary>
        /// Section sets pass straight to the engine with no null check, so these three calls need a
        /// non-null engine.
        /// </summary>
        public List<ItemSet> GetSectionSets()
        {
            return _dbengine.GetSectionSets();
        }
        public void SetSectionSet(ItemSet set)
        {
            _dbengine.SaveSectionSet(set);
        }
        public void RemoveSectionSet(Guid ID)
        {
            _dbengine.DeleteSectionSet(ID);
        }

        #endregion

        #region "Data Containers"


        public MaterialDataContainer AddMaterialLibrary(string title = "Material  database",
            DataContainerItemOptions itemmode = DataContainerItemOptions.OnRequest)
        {
            // Each container gets a fresh provider bound to the shared engine; no provider is
            // reused across containers.
            var dataprovider = new MaterialDataProvider() { Database = _dbengine };

            MaterialDataContainer lib = new MaterialDataContainer(dataprovider, itemmode);
            lib.Title = title;
            // Title is set before Load, and the container is registered only after Load returns,
            // so a load that throws adds nothing to the list.
            lib.Load();

            _containers.Add(lib);

            return lib;
        }


        public ParametricSectionDataContainer AddParametricSectionLibrary(string title = "Parametric section database",
            DataContainerItemOptions itemmode = DataContainerItemOptions.OnRequest)
        {
            var dataprovider = new ParametricSectionDataProvider() { Database = _dbengine };

            ParametricSectionDataContainer lib = new ParametricSectionDataContainer(dataprovider, itemmode);
            lib.Title = title;
            lib.Load();

            _containers.Add(lib);

            return lib;
        }

        public VariableSectionDataContainer AddVariableSectionLibrary(string title = "Variable section database",
            DataContainerItemOptions itemmode = DataContainerItemOptions.OnRequest)
        {
            var dataprovider = new VariableSectionDataProvider() { Database = _dbengine };

            VariableSectionDataContainer lib = new VariableSectionDataContainer(dataprovider, itemmode);
            lib.Title = title;
            lib.Load();

            _containers.Add(lib);

            return lib;
        }

        public CustomSectionDataContainer AddCustomSectionLibrary(string title = "Custom section database",
            DataContainerItemOptions itemmode = DataContainerItemOptions.OnRequest)
        {
            var dataprovider = new CustomSectionDataProvider() { Database = _dbengine };

            CustomSectionDataContainer lib = new CustomSectionDataContainer(dataprovider, itemmode);
            lib.Title = title;
            lib.Load();

            _containers.Add(lib);

            return lib;
        }


        /// <summary>
        /// The four fastener containers repeat the same sequence. Each call adds a new container
        /// even if one of that type is already registered, so GetContainer can return several.
        /// </summary>
        public AnchorBoltDataContainer AddAnchorBoltLibrary(string title = "AnchorBolt  database",
            DataContainerItemOptions itemmode = DataContainerItemOptions.OnRequest)
        {
            var dataprovider = new AnchorBoltDataProvider() { Database = _dbengine };

            AnchorBoltDataContainer lib = new AnchorBoltDataContainer(dataprovider, itemmode);
            lib.Title = title;
            lib.Load();

            _containers.Add(lib);

            return lib;
        }

        public BoltDataContainer AddBoltLibrary(string title = "Bolt  database",
            DataContainerItemOptions itemmode = DataContainerItemOptions.OnRequest)
        {
            var dataprovider = new BoltDataProvider() { Database = _dbengine };

            BoltDataContainer lib = new BoltDataContainer(dataprovider, itemmode);
            lib.Title = title;
            lib.Load();

            _containers.Add(lib);

            return lib;
        }

        public NutDataContainer AddNutLibrary(string title = "Nut  database",
            DataContainerItemOptions itemmode = DataContainerItemOptions.OnRequest)
        {
            var dataprovider = new NutDataProvider() { Database = _dbengine };

            NutDataContainer lib = new NutDataContainer(dataprovider, itemmode);
            lib.Title = title;
            lib.Load();

            _containers.Add(lib);

            return lib;
        }

        public WasherDataContainer AddWasherLibrary(string title = "Washer  database",
            DataContainerItemOptions itemmode = DataContainerItemOptions.OnRequest)
        {
            var dataprovider = new WasherDataProvider() { Database = _dbengine };

            WasherDataContainer lib = new WasherDataContainer(dataprovider, itemmode);
            lib.Title = title;
            lib.Load();

            _containers.Add(lib);

            return lib;
        }

        #endregion

        #region "Database Libraries"

        public DatabaseLibrary<PlateSectionOverviewItem, PlateSectionItem, Data.PlateSectionItem> AddPlateSectionLibrary(string title = "Plate section database", DatabaseItemOptions itemmode = DatabaseItemOptions.OnRequest)
        {
            // Passes null for all six callbacks, leaving the library with only the engine-backed
            // steps built in the full overload.
            return AddPlateSectionLibrary(title, itemmode, null, null, null, null, null, null);
        }
        public DatabaseLibrary<PlateSectionOverviewItem, PlateSectionItem, Data.PlateSectionItem> AddPlateSectionLibrary(string title, DatabaseItemOptions itemmode, Action<Data.PlateSectionItem> saveiteminprogram, Action<Data.PlateSectionItem> saveiteminproject, Action<Data.PlateSectionItem> deleteiteminprogram, Action<Data.PlateSectionItem> deleteiteminproject, Action<string> logDebug, Action<string> logTrace)
        {
            // The lambdas, in order: list every plate section as an overview item, build an
            // overview from a loaded item, load one item by ID, match an overview to an item by
            // both ID and Version, save, and delete. The caller's program, project and logging
            // callbacks are threaded in between unchanged.
            DatabaseLibrary<PlateSectionOverviewItem, PlateSectionItem, Data.PlateSectionItem> lib = new DatabaseLibrary<PlateSectionOverviewItem, PlateSectionItem, Data.PlateSectionItem>(
            logDebug, logTrace, _isrunning,
                () =>
                {
                    List<PlateSectionOverviewItem> items = new List<PlateSectionOverviewItem>();
                    // With no engine the list comes back empty rather than null.
                    if (_dbengine != null)
                    {
                        List<PlateSection> sectionitems = _dbengine.GetAllPlateSections();
                        foreach (PlateSection section in sectionitems)
                        {
                            // Each overview is tagged as coming from the database.
                            PlateSectionOverviewItem overview = new PlateSectionOverviewItem(section) { Location = ItemLocation.Database };
                            items.Add(overview);
                        }
                    }
                    return items;
                },
                (item) => new PlateSectionOverviewItem(item.Definition),
                (id) =>
                {
                    // Returns null both when there is no engine and when the engine finds no
                    // section for the ID, so the two cases look the same to the caller.
                    Data.PlateSectionItem item = null;
                    if (_dbengine != null)
                    {
                        PlateSection section = _dbengine.GetPlateSection(id);
                        if (section != null)
                        {
                            item = new Data.PlateSectionItem()
                            {
                                Definition = section
                            };
                        }
                    }
                    return item;
                },
                (o, data) => { return o.ID == data.Definition.ID && o.Version == data.Definition.Version; },
                (item) =>
                {
                    // Without an engine the save does nothing.
                    if (_dbengine != null)
                    {
                        _dbengine.SavePlateSection(item.Definition);
                    }
                },
                saveiteminprogram,
                saveiteminproject,
                (item) =>
                {
                    if (_dbengine != null)
                    {
                        // Deletion is a status change: the section is marked Removed and written
                        // back through the same save call rather than erased.
                        item.Definition.Status = DatabaseStatus.Removed;
                        _dbengine.SavePlateSection(item.Definition);
                    }
                },
                deleteiteminprogram,
                deleteiteminproject,
                itemmode) { Title = title };
            // Registration also triggers an immediate refresh, so the library is populated before
            // it is returned.
            AddCustomLibrary(lib);
            return lib;
        }

        public void AddCustomLibrary(IDatabaseLibrary lib)
        {
            // The library is added before the refresh, so it stays registered even if the refresh
            // throws. The list does not reject a library that is already present, and such a
            // library would then be refreshed and reset twice.
            _libs.Add(lib);
            lib.RefreshAllDatabaseItems();
        }
        public List<DatabaseLibrary<TOverview, TItem, TItemData>> GetLibrary<TOverview, TItem, TItemData>()
            where TOverview : IOverviewItem, new()
            where TItem : NotifyObject<TItemData>, new()
            where TItemData : IDatabaseLibraryItemData<TItemData>, new()
        {
            List<DatabaseLibrary<TOverview, TItem, TItemData>> found = new List<DatabaseLibrary<TOverview, TItem, TItemData>>();
            foreach (var lib in _libs)
            {
                // Exact runtime type match, so a subclass of DatabaseLibrary with the same type
                // arguments is skipped. With two plate libraries added the result holds two; with
                // none it is an empty list, not null.
                if (lib.GetType() == typeof(DatabaseLibrary<TOverview, TItem, TItemData>))
                {
                    found.Add(lib as DatabaseLibrary<TOverview, TItem, TItemData>);
                }
            }
            return found;
        }

        public List<IDataContainer> GetContainer<TContainer>()
            where TContainer : Notifier, IDataContainer
        {
            List<IDataContainer> found = new List<IDataContainer>();
            foreach (var lib in _containers)
            {
                // Same exact-type rule as GetLibrary, but results are typed as IDataContainer, so
                // callers must cast to TContainer themselves.
                if (lib.GetType() == typeof(TContainer))
                {
                    found.Add(lib);
                }
            }
            return found;
        }

        #endregion

        /// <summary>
        /// Force complete reload of all database items.
        /// </summary>
        public void Reset()
        {
            // Containers built by the container methods are not in _libs and are not reset.
            foreach (IDatabaseLibrary lib in _libs)
            {
                lib.Reset();
            }
        }

        public void RefreshAllDatabaseItems()
        {
            // Refreshes libraries in registration order; containers are left untouched.
            foreach (IDatabaseLibrary lib in _libs)
            {
                lib.RefreshAllDatabaseItems();
            }
        }
    }
}
