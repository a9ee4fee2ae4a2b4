/*
 * Exposes variable sections stored in the gateway Database through the generic item-provider
 * contract. Each VariableSection is wrapped in a VariableSectionItem and, for listings, in a
 * VariableSectionOverviewItem with its version history. These items carry only a definition, so no
 * properties are read, saved or created. Current-version lookups go through
 * GetDatabaseItemData(Guid, out DatabaseResult); the plain overload turns an update in progress
 * into an exception. Both read paths that build overview items hide sections marked Removed, which
 * is how deletion is expressed.
 */
namespace GalreTia.Gateway.Client
{
    using System;
    using System.Collections.Generic;


    using GalreTia.Gateway.Client.Data;
    using GalreTia.Gateway.Client.Services;
    using GalreTia.UBSM.General;
    using GalreTia.UBSM.Physical;

    public class VariableSectionDataProvider : IDataProvider<VariableSectionOverviewItem, Data.VariableSectionItem>
    {
        /// <summary>
        /// Read on every call; while null, reads return empty lists or null and saves and deletes
        /// do nothing.
        /// </summary>
        public Database Database { get; set; }

        /// <summary>
        /// Lists every variable section not marked Removed, each with its history. Returns an empty
        /// list when there is no database or the database returns null.
        /// </summary>
        public List<VariableSectionOverviewItem> GetDatabaseItems()
        {
            List<VariableSectionOverviewItem> baseitems = new List<VariableSectionOverviewItem>();

            if (this.Database != null)
            {
                List<VariableSection> itms = this.Database.GetAllVariableSections();

                if (itms == null)
                    return baseitems;

                foreach (VariableSection m in itms)
                {
                    // Removed sections remain stored and are filtered out here.
                    if (m.Status != DatabaseStatus.Removed)
                    {
                        // Listed entries are always tagged Location Database and State Existing;
                        // CreateItem instead takes both from its caller.
                        VariableSectionOverviewItem n = new VariableSectionOverviewItem() { Location = ItemLocation.Database, State = ItemState.Existing, Data = new VariableSectionDefinition() { Definition = m } };
                        baseitems.Add(n);
                    }
                }

                // One GetVariableSectionVersionInformation call per kept section, in a second
                // pass, so 2 visible sections mean 3 database calls.
                foreach (VariableSectionOverviewItem v in baseitems)
                {
                    List<VersionInformation> hist = this.Database.GetVariableSectionVersionInformation(v.ID);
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
        public VariableSectionOverviewItem GetDatabaseItem(Guid ID)
        {
            Data.VariableSectionItem itemdata = this.GetDatabaseItemData(ID);

            if (itemdata != null)
            {
                // Needed because GetDatabaseItemData also returns Removed sections.
                if (itemdata.Definition.Status != DatabaseStatus.Removed)
                {
                    var item = new VariableSectionOverviewItem
                    {
                        Location = ItemLocation.Database,
                        State = ItemState.Existing,
                        Data = new VariableSectionDefinition { Definition = itemdata.Definition }
                    };
                    // Database is not checked here: a non-null itemdata can only come from a
                    // lookup through a non-null Database.
                    List<VersionInformation> versions = this.Database.GetVariableSectionVersionInformation(item.ID);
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

        public List<Data.VariableSectionItem> GetProgramItemDatas()
        {
            return new List<Data.VariableSectionItem>();
        }

        public List<Data.VariableSectionItem> GetProjectItemDatas()
        {
            return new List<Data.VariableSectionItem>();
        }

        /// <summary>
        /// UpdateInProgress becomes an exception; NotFound and NoDatabase both yield null.
        /// </summary>
        public Data.VariableSectionItem GetDatabaseItemData(Guid id)
        {
            DatabaseResult result;
            Data.VariableSectionItem data = this.GetDatabaseItemData(id, out result);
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
        /// Builds the item here from GetVariableSection(id, version). A missing section throws only
        /// when the database is incomplete; with no database, null is returned without any check.
        /// </summary>
        public Data.VariableSectionItem GetDatabaseItemData(Guid id, int version)
        {
            Data.VariableSectionItem data = null;

            if (this.Database != null)
            {
                VariableSection sec = this.Database.GetVariableSection(id, version);
                if (sec != null)
                {
                    data = new Data.VariableSectionItem { Definition = sec };
                }

                if (sec == null && !this.Database.IsDatabaseComplete())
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
                return this.Database.GetVariableSectionVersionInformation(id);
            }

            return new List<VersionInformation>();
        }

        /// <summary>
        /// The overview item gets the result of Definition.Clone() cast with as rather than
        /// data.Definition; a clone of another type becomes null.
        /// </summary>
        public VariableSectionOverviewItem CreateItem(Data.VariableSectionItem data, ItemLocation loc, ItemState itmstate)
        {
            return new VariableSectionOverviewItem
            {
                Data = new VariableSectionDefinition { Definition = data.Definition.Clone() as VariableSection },
                Location = loc,
                State = itmstate
            };
        }

        /// <summary>
        /// Only a definition is created, since VariableSectionItem is used here without properties.
        /// </summary>
        public Data.VariableSectionItem CreateNewData()
        {
            Data.VariableSectionItem itmData = new Data.VariableSectionItem();

            itmData.Definition = new VariableSection();

            return itmData;
        }

        public bool TryResolveContentClash(Data.VariableSectionItem referencedata, Data.VariableSectionItem newdata, out Data.VariableSectionItem proposedresolution)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Only the definition is saved; without a database the call does nothing and nothing
        /// reports it.
        /// </summary>
        public void SaveItemDataInDatabase(Data.VariableSectionItem itm)
        {
            if (this.Database != null)
            {
                this.Database.SaveVariableSection(itm.Definition);
            }
        }

        public void SaveItemDataInProgram(Data.VariableSectionItem itm)
        {
        }

        public void SaveItemDataInProject(Data.VariableSectionItem itm)
        {
        }

        /// <summary>
        /// Soft delete: the caller's object is marked Removed and saved as a normal write.
        /// </summary>
        public void DeleteItemDataInDatabase(Data.VariableSectionItem itm)
        {
            // The Removed status is set only when a database exists; without one, the caller's
            // object keeps its status and nothing is saved.
            if (this.Database != null)
            {
                itm.Definition.Status = DatabaseStatus.Removed;

                this.Database.SaveVariableSection(itm.Definition);
            }
        }

        public void DeleteItemDataInProgram(Data.VariableSectionItem itm)
        {
        }

        public void DeleteItemDataInProject(Data.VariableSectionItem itm)
        {
        }

        /// <summary>
        /// result starts as NotFound. It becomes Success when the section is found,
        /// UpdateInProgress when it is missing and the database is incomplete, and NoDatabase when
        /// Database is null. The section is returned regardless of its Status.
        /// </summary>
        public Data.VariableSectionItem GetDatabaseItemData(Guid id, out DatabaseResult result)
        {
            result = DatabaseResult.NotFound;
            Data.VariableSectionItem itm = null;

            if (this.Database != null)
            {
                VariableSection sec = this.Database.GetVariableSection(id);
                if (sec != null)
                {
                    itm = new Data.VariableSectionItem { Definition = sec };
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

        public void SaveItemDataInDatabase(List<Data.VariableSectionItem> itm)
        {
            if (this.Database != null)
            {
                // Only definitions are collected, in input order. An empty input still calls
                // SaveVariableSections with an empty list.
                List<VariableSection> sectionList = new List<VariableSection>();
                foreach (Data.VariableSectionItem item in itm)
                {
                    sectionList.Add(item.Definition);
                }

                this.Database.SaveVariableSections(sectionList);
            }
        }

        public void SaveItemDataInProgram(List<Data.VariableSectionItem> itm)
        {
            throw new NotImplementedException();
        }

        public void SaveItemDataInProject(List<Data.VariableSectionItem> itm)
        {
            throw new NotImplementedException();
        }
    }
}
