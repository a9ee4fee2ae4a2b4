/*
 * Adapts the gateway Database to the generic item-provider contract for parametric sections. It
 * pairs each ParametricSection definition with its SectionProperties in a ParametricSectionItem,
 * and wraps listed sections in ParametricSectionOverviewItem entries with version history.
 * Database access is guarded by null checks, so an unset database yields empty lists, null items
 * or writes that do nothing. Current-version lookups go through GetDatabaseItemData(Guid, out
 * DatabaseResult); the plain overload turns an update in progress into an exception. Both read
 * paths that build overview items hide sections marked Removed, which is how deletion is
 * expressed.
 */
namespace GalreTia.Gateway.Client
{
    using System;
    using System.Collections.Generic;


    using GalreTia.Gateway.Client.Data;
    using GalreTia.Gateway.Client.Services;
    using GalreTia.UBSM.General;
    using GalreTia.UBSM.Physical;
    using GalreTia.UBSM.Analysis;

    public class ParametricSectionDataProvider : IDataProvider<ParametricSectionOverviewItem, Data.ParametricSectionItem>
    {
        /// <summary>
        /// Read on every call; while null, reads return empty lists or null and saves and deletes
        /// do nothing.
        /// </summary>
        public Database Database { get; set; }

        /// <summary>
        /// Lists every section not marked Removed, each with its version history. Returns an empty
        /// list when there is no database or the database returns null.
        /// </summary>
        public List<ParametricSectionOverviewItem> GetDatabaseItems()
        {
            List<ParametricSectionOverviewItem> baseitems = new List<ParametricSectionOverviewItem>();

            if (this.Database != null)
            {
                List<ParametricSection> itms = this.Database.GetAllParametricSections();

                if (itms == null)
                    return baseitems;

                foreach (ParametricSection m in itms)
                {
                    // Removed sections remain stored and are only hidden here.
                    if (m.Status != DatabaseStatus.Removed)
                    {
                        // Entries from the listing are always tagged Location Database and State
                        // Existing, while CreateItem lets the caller choose.
                        ParametricSectionOverviewItem n = new ParametricSectionOverviewItem() { Location = ItemLocation.Database, State = ItemState.Existing, Data = new ParametricSectionDefinition() { Definition = m } };
                        baseitems.Add(n);
                    }
                }

                // History is loaded in a second pass with one
                // GetParametricSectionVersionInformation call per kept section, so 3 visible
                // sections make 4 database calls.
                foreach (ParametricSectionOverviewItem v in baseitems)
                {
                    List<VersionInformation> hist = this.Database.GetParametricSectionVersionInformation(v.ID);
                    foreach (VersionInformation vi in hist)
                    {
                        v.History.Add(vi);
                    }
                }
            }

            return baseitems;
        }

        /// <summary>
        /// Returns null for a missing or Removed section. It throws while the database is updating.
        /// </summary>
        public ParametricSectionOverviewItem GetDatabaseItem(Guid ID)
        {
            Data.ParametricSectionItem itemdata = this.GetDatabaseItemData(ID);

            if (itemdata != null)
            {
                // The status is tested here because GetDatabaseItemData returns Removed sections
                // as well.
                if (itemdata.Definition.Status != DatabaseStatus.Removed)
                {
                    var item = new ParametricSectionOverviewItem
                    {
                        Location = ItemLocation.Database,
                        State = ItemState.Existing,
                        Data = new ParametricSectionDefinition { Definition = itemdata.Definition }
                    };
                    // No null check on Database: itemdata is non-null only after a lookup through
                    // a non-null Database.
                    List<VersionInformation> versions = this.Database.GetParametricSectionVersionInformation(item.ID);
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

        public List<Data.ParametricSectionItem> GetProgramItemDatas()
        {
            return new List<Data.ParametricSectionItem>();
        }

        public List<Data.ParametricSectionItem> GetProjectItemDatas()
        {
            return new List<Data.ParametricSectionItem>();
        }

        /// <summary>
        /// UpdateInProgress turns into an exception; NotFound and NoDatabase both return null and
        /// cannot be told apart by the caller.
        /// </summary>
        public Data.ParametricSectionItem GetDatabaseItemData(Guid id)
        {
            DatabaseResult result;
            Data.ParametricSectionItem data = this.GetDatabaseItemData(id, out result);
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
        /// The database supplies the whole ParametricSectionItem for the requested version. A null
        /// result throws only when the database reports itself incomplete; a complete database, or
        /// none at all, gives null.
        /// </summary>
        public Data.ParametricSectionItem GetDatabaseItemData(Guid id, int version)
        {
            Data.ParametricSectionItem data = null;

            if (this.Database != null)
            {
                data = this.Database.GetParametricSectionItem(id, version);
            }

            if (data == null && this.Database != null && !this.Database.IsDatabaseComplete())
            {
                throw new Exception("Data currently not found on Gateway: Gateway database is updating");   
            }
            else
            {
                return data;
            }
        }

        public IEnumerable<VersionInformation> GetDatabaseItemHistory(Guid id)
        {
            if (this.Database != null)
            {
                return this.Database.GetParametricSectionVersionInformation(id);
            }

            return new List<VersionInformation>();
        }

        /// <summary>
        /// Definition holds the result of Clone() cast with as, not data.Definition; a clone of
        /// another type becomes null. data.Properties is not copied into the overview item.
        /// </summary>
        public ParametricSectionOverviewItem CreateItem(Data.ParametricSectionItem data, ItemLocation loc, ItemState itmstate)
        {
            return new ParametricSectionOverviewItem
            {
                Data = new ParametricSectionDefinition { Definition = data.Definition.Clone() as ParametricSection },
                Location = loc,
                State = itmstate
            };
        }

        /// <summary>
        /// Definition and Properties both start non-null, matching the two-argument
        /// SaveParametricSection call.
        /// </summary>
        public Data.ParametricSectionItem CreateNewData()
        {
            Data.ParametricSectionItem itmData = new Data.ParametricSectionItem();

            itmData.Definition = new ParametricSection();
            itmData.Properties = new SectionProperties();

            return itmData;
        }

        public bool TryResolveContentClash(Data.ParametricSectionItem referencedata, Data.ParametricSectionItem newdata, out Data.ParametricSectionItem proposedresolution)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Definition and Properties are written together in one call; without a database nothing
        /// happens and nothing reports it.
        /// </summary>
        public void SaveItemDataInDatabase(Data.ParametricSectionItem itm)
        {
            if (this.Database != null)
            {
                this.Database.SaveParametricSection(itm.Definition, itm.Properties);
            }
        }

        public void SaveItemDataInProgram(Data.ParametricSectionItem itm)
        {
        }

        public void SaveItemDataInProject(Data.ParametricSectionItem itm)
        {
        }

        /// <summary>
        /// Soft delete: the caller's definition is marked Removed and saved together with its
        /// properties.
        /// </summary>
        public void DeleteItemDataInDatabase(Data.ParametricSectionItem itm)
        {
            // The status is set only when a database exists, so without one the caller's
            // definition is left unchanged and nothing is saved.
            if (this.Database != null)
            {
                itm.Definition.Status = DatabaseStatus.Removed;

                this.Database.SaveParametricSection(itm.Definition, itm.Properties);
            }
        }

        public void DeleteItemDataInProgram(Data.ParametricSectionItem itm)
        {
        }

        public void DeleteItemDataInProject(Data.ParametricSectionItem itm)
        {
        }

        /// <summary>
        /// result starts as NotFound. It becomes Success when the section exists, UpdateInProgress
        /// when it is missing and IsDatabaseComplete is false, and NoDatabase when Database is
        /// null. A found section is returned whatever its Status.
        /// </summary>
        public Data.ParametricSectionItem GetDatabaseItemData(Guid id, out DatabaseResult result)
        {
            result = DatabaseResult.NotFound;
            Data.ParametricSectionItem itm = null;

            if (this.Database != null)
            {
                ParametricSection section = this.Database.GetParametricSection(id);
                if (section != null)
                {
                    // Properties are fetched separately and may be null; the item still counts as
                    // Success.
                    SectionProperties prop = this.Database.GetSectionProperties(id);
                    itm = new Data.ParametricSectionItem { Definition = section, Properties = prop == null ? null : prop };
                    result = DatabaseResult.Success;
                }
                else
                {
                    if (!this.Database.IsDatabaseComplete() )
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

        public void SaveItemDataInDatabase(List<Data.ParametricSectionItem> itm)
        {
            if (this.Database != null)
            {
                // The lists are filled in step, so propList[i] belongs to sectionList[i], with a
                // null Properties value kept in its place. An empty input still calls
                // SaveParametricSections with two empty lists.
                List<ParametricSection> sectionList = new List<ParametricSection>();
                List<SectionProperties> propList = new List<SectionProperties>();
                foreach (Data.ParametricSectionItem item in itm)
                {
                    sectionList.Add(item.Definition);
                    propList.Add(item.Properties);
                }

                this.Database.SaveParametricSections(sectionList, propList);
            }
        }

        public void SaveItemDataInProgram(List<Data.ParametricSectionItem> itm)
        {
            throw new NotImplementedException();
        }

        public void SaveItemDataInProject(List<Data.ParametricSectionItem> itm)
        {
            throw new NotImplementedException();
        }
    }
}
