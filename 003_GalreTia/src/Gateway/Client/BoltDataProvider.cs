using System;
using System.Collections.Generic;
using GalreTia.Gateway.Client.Data;
using GalreTia.UBSM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical.Connections;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Provides bolts from the gateway database. Database items are never removed; retiring one
    /// marks it Removed and saves it again, so every read below filters Removed out.
    /// </summary>
    public class BoltDataProvider : IDataProvider<BoltOverviewItem, Data.BoltItem>
    {
        /// <summary>
        /// Gets or sets the database. This is the connection with the database layer.
        /// </summary>
        /// <value>
        /// The database connection.
        /// </value>
        public Services.Database Database { get; set; }

        /// <summary>
        /// Gets the current database items.  This is the overview that is shown on startup where the items can be selected.
        /// </summary>
        /// <returns></returns>
        public List<BoltOverviewItem> GetDatabaseItems()
        {
            List<BoltOverviewItem> result = new List<BoltOverviewItem>();
            if (Database != null)
            {
                List<Bolt> dbresult = Database.GetAllBolts();
                // A null list from the database gives an empty overview rather than an exception.
                if (dbresult == null)
                    return result;
                BoltOverviewItem item;
                foreach (Bolt d in dbresult)
                {
                    // Removed rows still come back from the database and are kept out of the
                    // overview here.
                    if (d.Status != DatabaseStatus.Removed)
                    {
                        item = new BoltOverviewItem()
                        {
                            Location = ItemLocation.Database,
                            State = ItemState.Existing,
                            Data = new BoltDefinition()
                            {
                                Definition = d
                            }
                        };
                        result.Add(item);
                    }
                }
                List<VersionInformation> hist;
                foreach (BoltOverviewItem i in result)
                {
                    // History is fetched per item in a second pass, one remote call per listed
                    // item.
                    hist = Database.GetBoltVersionInformation(i.ID);
                    foreach (var h in hist)
                    {
                        i.History.Add(h);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the item.  This is the overview part of the item, with only the references to the data part and state information.
        /// </summary>
        /// <param name="ID">The ID.</param>
        /// <returns></returns>
        public BoltOverviewItem GetDatabaseItem(Guid ID)
        {
            // This overload throws while the database is still updating, so that case never
            // reaches the null checks below.
            Data.BoltItem dataitem = GetDatabaseItemData(ID);
            if (dataitem != null)
            {
                // An item found but marked Removed is reported as absent, the same as a missing
                // one.
                if (dataitem.Definition.Status != DatabaseStatus.Removed)
                {
                    BoltOverviewItem result = new BoltOverviewItem()
                    {
                        Location = ItemLocation.Database,
                        State = ItemState.Existing,
                        Data = new BoltDefinition()
                        {
                            Definition = dataitem.Definition
                        }
                    };
                    List<VersionInformation> hist = Database.GetBoltVersionInformation(result.ID);
                    foreach (var h in hist)
                    {
                        result.History.Add(h);
                    }
                    return result;
                }
                return null;
            }
            return null;

        }

        /// <summary>
        /// Gets the program items.  This includes standard items that are added to the program.
        /// </summary>
        /// <returns></returns>
        public List<Data.BoltItem> GetProgramItemDatas()
        {
            // No program-level bolts exist, so this is always empty.
            return new List<Data.BoltItem>();
        }

        /// <summary>
        /// Gets the project items.  This represents the inital items that should be loaded in the project at start up.  The user can always remove or edit items.  This method is not used for editing.
        /// </summary>
        /// <returns></returns>
        public List<Data.BoltItem> GetProjectItemDatas()
        {
            // No project-level bolts are loaded at start up, so this is always empty.
            return new List<Data.BoltItem>();
        }

        /// <summary>
        /// Gets the database item data.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public Data.BoltItem GetDatabaseItemData(Guid id)
        {
            DatabaseResult result;
            Data.BoltItem i = GetDatabaseItemData(id, out result);
            // Only UpdateInProgress is turned into an exception; NotFound and NoDatabase both
            // return null.
            if (result == DatabaseResult.UpdateInProgress)
                throw new Exception("Data currently not found on Gateway: Gateway database is updating");
            return i;
        }

        /// <summary>
        /// Gets the database item data.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="version">The master version number.</param>
        /// <returns></returns>
        public Data.BoltItem GetDatabaseItemData(Guid id, int version)
        {
            Data.BoltItem result = null;
            if (Database != null)
            {
                Bolt def = Database.GetBolt(id, version);
                if (def != null)
                {
                    result = new Data.BoltItem() { Definition = def };
                }
                // A missing version only throws if the database is not yet complete; once
                // complete, a missing version returns null.
                if (def == null && !Database.IsDatabaseComplete())
                    throw new Exception("Data currently not found on Gateway: Gateway database is updating");
            }
            return result;
        }

        /// <summary>
        /// Gets the database item version history.  It returns for each finished version a hash that can be used for comparison purposes.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public IEnumerable<VersionInformation> GetDatabaseItemHistory(Guid id)
        {
            if (Database != null)
            {
                return Database.GetBoltVersionInformation(id);
            }
            // Without a database an empty history is returned, never null.
            return new List<VersionInformation>();
        }

        /// <summary>
        /// Creates the item.  This is a copy of the data item and the overview item.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="loc">The loc.</param>
        /// <param name="itmstate">State of the itm.</param>
        /// <returns></returns>
        public BoltOverviewItem CreateItem(Data.BoltItem data, ItemLocation loc, ItemState itmstate)
        {
            return new BoltOverviewItem()
            {
                Data = new BoltDefinition() { Definition = data.Definition.Clone() as Bolt },
                Location = loc,
                State = itmstate
            };
        }

        /// <summary>
        /// Creates the new data item.  This is a new data item with default values.
        /// </summary>
        /// <returns></returns>
        public Data.BoltItem CreateNewData()
        {
            return new Data.BoltItem() { Definition = new Bolt() };
        }

        /// <summary>
        /// Saves the item data in database.
        /// </summary>
        /// <param name="itm">The itm.</param>
        public void SaveItemDataInDatabase(Data.BoltItem itm)
        {
            if (Database != null)
            {
                // Does nothing when no database is attached, without reporting it.
                Database.SaveBolt(itm.Definition);
            }
        }

        /// <summary>
        /// Saves the item data in program.
        /// </summary>
        /// <param name="itm">The itm.</param>
        public void SaveItemDataInProgram(Data.BoltItem itm)
        {
            //// Not supported
        }

        /// <summary>
        /// Saves the item data in project.  Can also be used to save the current selection of the items in the project.
        /// </summary>
        /// <param name="itm">The itm.</param>
        public void SaveItemDataInProject(Data.BoltItem itm)
        {
        }

        /// <summary>
        /// Retires rather than deletes: the caller's definition is changed to Removed in place and
        /// then saved.
        /// </summary>
        public void DeleteItemDataInDatabase(Data.BoltItem itm)
        {
            if (Database != null)
            {
                itm.Definition.Status = DatabaseStatus.Removed;
                Database.SaveBolt(itm.Definition);
            }
        }

        public void DeleteItemDataInProgram(Data.BoltItem itm)
        {
            //// Not supported
        }

        public void DeleteItemDataInProject(Data.BoltItem itm)
        {
        }

        /// <summary>
        /// Gets the database item data, with additional result.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        public Data.BoltItem GetDatabaseItemData(Guid id, out DatabaseResult result)
        {
            // NotFound is the default; it stays when the item is absent and the database is
            // complete.
            result = DatabaseResult.NotFound;
            Data.BoltItem data = null;
            if (Database != null)
            {
                Bolt itm = Database.GetBolt(id);
                if (itm != null)
                {
                    data = new Data.BoltItem()
                    {
                        Definition = itm
                    };
                    result = DatabaseResult.Success;
                }
                else if (!Database.IsDatabaseComplete()) result = DatabaseResult.UpdateInProgress;
            }
            else result = DatabaseResult.NoDatabase;
            return data;
        }

        /// <summary>
        /// <para>Saves the item data in database by using a single database writing task.</para>
        /// <para>If not implemented, an empty class can be provided.</para>
        /// </summary>
        /// <param name="itm">The itm list.</param>
        public void SaveItemDataInDatabase(List<Data.BoltItem> itm)
        {
            if (Database != null)
            {
                List<Bolt> bolts = new List<Bolt>();
                // All definitions are sent in one SaveBolts call rather than one call per item.
                foreach (var i in itm)
                {
                    bolts.Add(i.Definition);
                }
                Database.SaveBolts(bolts);
            }
        }
    }
}
