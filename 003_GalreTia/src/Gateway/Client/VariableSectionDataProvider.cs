namespace GalreTia.Gateway.Client
{
    using System;
    using System.Collections.Generic;


    using GalreTia.Gateway.Client.Data;
    using GalreTia.Gateway.Client.Services;
    using GalreTia.UBSM.General;
    using GalreTia.UBSM.Physical;

    /// <summary>
    /// Reads, saves and soft-deletes variable sections in the shared database. Only the definition
    /// is stored.
    /// </summary>
    public class VariableSectionDataProvider : IDataProvider<VariableSectionOverviewItem, VariableSectionItem>
    {
        public Database Database { get; set; }

        /// <summary>
        /// Lists every variable section not marked Deleted, each with its history. Returns an empty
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
                    // Deleted sections remain stored and are filtered out here.
                    if (m.Status != DatabaseStatus.Deleted)
                    {
                        VariableSectionOverviewItem n = new VariableSectionOverviewItem() { Location = ItemLocation.Database, State = ItemState.Existing, Data = new VariableSectionDefinition() { Definition = m } };
                        baseitems.Add(n);
                    }
                }

                // History is fetched only for the kept sections. A null history list would throw.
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
        /// Returns null for a missing or Deleted section. It throws while the database is updating.
        /// </summary>
        public VariableSectionOverviewItem GetDatabaseItem(Guid ID)
        {
            VariableSectionItem itemdata = this.GetDatabaseItemData(ID);

            if (itemdata != null)
            {
                if (itemdata.Definition.Status != DatabaseStatus.Deleted)
                {
                    var item = new VariableSectionOverviewItem
                    {
                        Location = ItemLocation.Database,
                        State = ItemState.Existing,
                        Data = new VariableSectionDefinition { Definition = itemdata.Definition }
                    };
                    // Database is known to be set here because itemdata is non-null.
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

        public List<VariableSectionItem> GetProgramItemDatas()
        {
            return new List<VariableSectionItem>();
        }

        public List<VariableSectionItem> GetProjectItemDatas()
        {
            return new List<VariableSectionItem>();
        }

        /// <summary>
        /// Turns UpdateInProgress into an exception, so a null return means either not found or no
        /// database.
        /// </summary>
        public VariableSectionItem GetDatabaseItemData(Guid id)
        {
            DatabaseResult result;
            VariableSectionItem data = this.GetDatabaseItemData(id, out result);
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
        /// Fetches one version. A miss throws only while the database is incomplete; otherwise the
        /// result is null.
        /// </summary>
        public VariableSectionItem GetDatabaseItemData(Guid id, int version)
        {
            VariableSectionItem data = null;

            if (this.Database != null)
            {
                VariableSection sec = this.Database.GetVariableSection(id, version);
                if (sec != null)
                {
                    data = new VariableSectionItem { Definition = sec };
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
        /// Clones the definition, so the overview item does not share it with the caller.
        /// </summary>
        public VariableSectionOverviewItem CreateItem(VariableSectionItem data, ItemLocation loc, ItemState itmstate)
        {
            return new VariableSectionOverviewItem
            {
                Data = new VariableSectionDefinition { Definition = data.Definition.Clone() as VariableSection },
                Location = loc,
                State = itmstate
            };
        }

        public VariableSectionItem CreateNewData()
        {
            VariableSectionItem itmData = new VariableSectionItem();

            itmData.Definition = new VariableSection();

            return itmData;
        }

        public bool TryResolveContentClash(VariableSectionItem referencedata, VariableSectionItem newdata, out VariableSectionItem proposedresolution)
        {
            throw new NotImplementedException();
        }

        public void SaveItemDataInDatabase(VariableSectionItem itm)
        {
            if (this.Database != null)
            {
                this.Database.SaveVariableSection(itm.Definition);
            }
        }

        public void SaveItemDataInProgram(VariableSectionItem itm)
        {
        }

        public void SaveItemDataInProject(VariableSectionItem itm)
        {
        }

        /// <summary>
        /// Soft delete: the caller's object is marked Deleted and saved as a normal write.
        /// </summary>
        public void DeleteItemDataInDatabase(VariableSectionItem itm)
        {
            if (this.Database != null)
            {
                itm.Definition.Status = DatabaseStatus.Deleted;

                this.Database.SaveVariableSection(itm.Definition);
            }
        }

        public void DeleteItemDataInProgram(VariableSectionItem itm)
        {
        }

        public void DeleteItemDataInProject(VariableSectionItem itm)
        {
        }

        /// <summary>
        /// Sets result to Success, NotFound, UpdateInProgress or NoDatabase. A miss counts as
        /// UpdateInProgress only while the database is incomplete.
        /// </summary>
        public VariableSectionItem GetDatabaseItemData(Guid id, out DatabaseResult result)
        {
            result = DatabaseResult.NotFound;
            VariableSectionItem itm = null;

            if (this.Database != null)
            {
                VariableSection sec = this.Database.GetVariableSection(id);
                if (sec != null)
                {
                    itm = new VariableSectionItem { Definition = sec };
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

        /// <summary>
        /// Sends all definitions in a single call, in the order of the input list.
        /// </summary>
        public void SaveItemDataInDatabase(List<VariableSectionItem> itm)
        {
            if (this.Database != null)
            {
                List<VariableSection> sectionList = new List<VariableSection>();
                foreach (VariableSectionItem item in itm)
                {
                    sectionList.Add(item.Definition);
                }

                this.Database.SaveVariableSections(sectionList);
            }
        }

        public void SaveItemDataInProgram(List<VariableSectionItem> itm)
        {
            throw new NotImplementedException();
        }

        public void SaveItemDataInProject(List<VariableSectionItem> itm)
        {
            throw new NotImplementedException();
        }
    }
}
