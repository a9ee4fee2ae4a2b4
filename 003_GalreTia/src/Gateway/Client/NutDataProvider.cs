/*
 * Exposes nuts stored in the gateway Database through the generic item-provider contract. Each Nut
 * is wrapped in a NutItem and, for listings, in a NutOverviewItem with its version history. Nuts
 * carry only a definition, so reads, saves and new items involve no properties object.
 * Current-version lookups go through GetDatabaseItemData(Guid, out DatabaseResult); the plain
 * overload turns an update in progress into an exception. Deletion marks the nut Removed and saves
 * it, and both read paths that build overview items hide it.
 */
namespace GalreTia.Gateway.Client
{
    using System;
    using System.Collections.Generic;

    using GalreTia.Gateway.Client.Data;
    using GalreTia.Gateway.Client.Services;
    using GalreTia.UBSM.General;
    using GalreTia.UBSM.Physical.Connections;

    public class NutDataProvider : IDataProvider<NutOverviewItem, Data.NutItem>
    {
        /// <summary>
        /// Read on every call; while null, reads return empty lists or null and saves and deletes
        /// do nothing.
        /// </summary>
        public Database Database { get; set; }

        /// <summary>
        /// Lists every nut not marked Removed, each with its version history. Returns an empty list
        /// when there is no database or the database returns null.
        /// </summary>
        public List<NutOverviewItem> GetDatabaseItems()
        {
            List<NutOverviewItem> baseitems = new List<NutOverviewItem>();

            if (this.Database != null)
            {
                List<Nut> nuts = this.Database.GetAllNuts();

                if (nuts == null)
                    return baseitems;

                foreach (Nut m in nuts)
                {
                    // Removed nuts remain stored and are filtered out here.
                    if (m.Status != DatabaseStatus.Removed)
                    {
                        // Listed entries are always tagged Location Database and State Existing,
                        // whereas CreateItem takes both from the caller.
                        NutOverviewItem n = new NutOverviewItem() { Location = ItemLocation.Database, State = ItemState.Existing, Data = new NutDefinition() { Definition = m } };
                        baseitems.Add(n);
                    }
                }

                // Second pass, one GetNutVersionInformation call per kept nut, so 4 visible nuts
                // mean 5 database calls in all.
                foreach (NutOverviewItem v in baseitems)
                {
                    List<VersionInformation> hist = this.Database.GetNutVersionInformation(v.ID);
                    foreach (VersionInformation vi in hist)
                    {
                        v.History.Add(vi);
                    }
                }
            }

            return baseitems;
        }

        /// <summary>
        /// Returns null for a missing or Removed nut. It throws while the database is updating.
        /// </summary>
        public NutOverviewItem GetDatabaseItem(Guid ID)
        {
            Data.NutItem itemdata = this.GetDatabaseItemData(ID);

            if (itemdata != null)
            {
                // Checked here because GetDatabaseItemData returns Removed nuts too.
                if (itemdata.Definition.Status != DatabaseStatus.Removed)
                {
                    var item = new NutOverviewItem
                    {
                        Location = ItemLocation.Database,
                        State = ItemState.Existing,
                        Data = new NutDefinition { Definition = itemdata.Definition }
                    };
                    // Database is known to be non-null here, because itemdata exists only after a
                    // lookup through it.
                    List<VersionInformation> versions = this.Database.GetNutVersionInformation(item.ID);
                    foreach (VersionInformation vi in versions)
                    {
                        item.History.Add(vi);
                    }
                    return item;
                }
                else
                {
                    return null;
                }
            }

            return null;
        }

        public List<Data.NutItem> GetProgramItemDatas()
        {
            return new List<Data.NutItem>();
        }

        public List<Data.NutItem> GetProjectItemDatas()
        {
            return new List<Data.NutItem>();
        }

        /// <summary>
        /// UpdateInProgress becomes an exception; NotFound and NoDatabase both come back as null.
        /// </summary>
        public Data.NutItem GetDatabaseItemData(Guid id)
        {
            DatabaseResult result;
            Data.NutItem data = this.GetDatabaseItemData(id, out result);
            if (result == DatabaseResult.UpdateInProgress)
            {
                throw new Exception("Data currently not found on Gateway: Gateway database is updating");
            }
            else
            {
                return data;
            }
        }

        /// <summary>
        /// Builds the NutItem here from GetNut(id, version). A missing nut throws only if the
        /// database is incomplete. With no database the method returns null without any check.
        /// </summary>
        public Data.NutItem GetDatabaseItemData(Guid id, int version)
        {
            Data.NutItem data = null;

            if (this.Database != null)
            {
                Nut nut = this.Database.GetNut(id, version);
                if (nut != null)
                {
                    data = new Data.NutItem { Definition = nut };
                }

                if (nut == null && !this.Database.IsDatabaseComplete())
                {
                    throw new Exception("Data currently not found on Gateway: Gateway database is updating");
                }
            }

            return data;
        }

        public IEnumerable<VersionInformation> GetDatabaseItemHistory(Guid id)
        {
            if (this.Database != null)
            {
                return this.Database.GetNutVersionInformation(id);
            }

            return new List<VersionInformation>();
        }

        /// <summary>
        /// The overview item receives the result of Definition.Clone() cast with as, not
        /// data.Definition itself. A clone of another type becomes null.
        /// </summary>
        public NutOverviewItem CreateItem(Data.NutItem data, ItemLocation loc, ItemState itmstate)
        {
            return new NutOverviewItem
            {
                Data = new NutDefinition { Definition = data.Definition.Clone() as Nut },
                Location = loc,
                State = itmstate
            };
        }

        /// <summary>
        /// Only the definition is set, because NutItem is used here without properties.
        /// </summary>
        public Data.NutItem CreateNewData()
        {
            Data.NutItem itmData = new Data.NutItem();

            itmData.Definition = new Nut();

            return itmData;
        }

        public bool TryResolveContentClash(Data.NutItem referencedata, Data.NutItem newdata, out Data.NutItem proposedresolution)
        {
            throw new NotImplementedException();
        }

        public void SaveItemDataInDatabase(Data.NutItem itm)
        {
            if (this.Database != null)
            {
                this.Database.SaveNut(itm.Definition);
            }
        }

        public void SaveItemDataInProgram(Data.NutItem itm)
        {
         }

        public void SaveItemDataInProject(Data.NutItem itm)
        {
        }

        /// <summary>
        /// The status is changed on the caller's own Definition, so the caller's object reads
        /// Removed after the save. Without a database it stays unchanged.
        /// </summary>
        public void DeleteItemDataInDatabase(Data.NutItem itm)
        {
            if (this.Database != null)
            {
                itm.Definition.Status = DatabaseStatus.Removed;

                this.Database.SaveNut(itm.Definition);
            }
        }

        public void DeleteItemDataInProgram(Data.NutItem itm)
        {
        }

        public void DeleteItemDataInProject(Data.NutItem itm)
        {
        }

        /// <summary>
        /// result starts as NotFound. It becomes Success when the nut is found, UpdateInProgress
        /// when it is missing and the database is incomplete, and NoDatabase when Database is null.
        /// The nut is returned regardless of its Status.
        /// </summary>
        public Data.NutItem GetDatabaseItemData(Guid id, out DatabaseResult result)
        {
            result = DatabaseResult.NotFound;
            Data.NutItem itm = null;

            if (this.Database != null)
            {
                Nut nut = this.Database.GetNut(id);
                if (nut != null)
                {
                    itm = new Data.NutItem { Definition = nut };
                    result = DatabaseResult.Success;
                }
                else
                {
                    if (!this.Database.IsDatabaseComplete())
                    {
                        result = DatabaseResult.UpdateInProgress;
                    }
                }
            }
            else
            {
                result = DatabaseResult.NoDatabase;
            }

            return itm;
        }

        public void SaveItemDataInDatabase(List<Data.NutItem> itm)
        {
            if (this.Database != null)
            {
                List<Nut> nutlist = new List<Nut>();
                // Only definitions are collected. An empty input still calls SaveNuts with an
                // empty list.
                foreach ( Data.NutItem item in itm )
                {
                    nutlist.Add(item.Definition);
                }

                this.Database.SaveNuts(nutlist);
            }
        }

        public void SaveItemDataInProgram(List<Data.NutItem> itm)
        {
            throw new NotImplementedException();
        }

        public void SaveItemDataInProject(List<Data.NutItem> itm)
        {
            throw new NotImplementedException();
        }
    }
}
