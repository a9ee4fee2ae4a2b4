using System;
using System.Collections.Generic;
using GalreTia.Gateway.Client.Data;
using GalreTia.UBSM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.Physical;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Provides custom cross-sections. Unlike bolts, each item carries section properties beside
    /// its definition, and both travel together on every save.
    /// </summary>
    public class CustomSectionDataProvider : IDataProvider<CustomSectionOverviewItem, Data.CustomSectionItem>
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
        public List<CustomSectionOverviewItem> GetDatabaseItems()
        {
            List<CustomSectionOverviewItem> result = new List<CustomSectionOverviewItem>();
            if (Database != null)
            {
                List<CustomSection> dbresult = Database.GetAllCustomSections();
                // A null list from the database gives an empty overview rather than an exception.
                if (dbresult == null)
                    return result;
                CustomSectionOverviewItem item;
                foreach (CustomSection d in dbresult)
                {
                    // Removed rows still come back from the database and are kept out of the
                    // overview here.
                    if (d.Status != DatabaseStatus.Removed)
                    {
                        item = new CustomSectionOverviewItem()
                        {
                            Location = ItemLocation.Database,
                            State = ItemState.Existing,
                            Data = new CustomSectionDefinition()
                            {
                                Definition = d
                            }
                        };
                        result.Add(item);
                    }
                }
                List<VersionInformation> hist;
                foreach (CustomSectionOverviewItem i in result)
                {
                    // History is fetched per item in a second pass, one remote call per listed
                    // item.
                    hist = Database.GetCustomSectionVersionInformation(i.ID);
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
        public CustomSectionOverviewItem GetDatabaseItem(Guid ID)
        {
            // This overload throws while the database is still updating, so that case never
            // reaches the null checks below.
            Data.CustomSectionItem dataitem = GetDatabaseItemData(ID);
            if (dataitem != null)
            {
                // An item found but marked Removed is reported as absent, the same as a missing
                // one.
                if (dataitem.Definition.Status != DatabaseStatus.Removed)
                {
                    CustomSectionOverviewItem result = new CustomSectionOverviewItem()
                    {
                        Location = ItemLocation.Database,
                        State = ItemState.Existing,
                        Data = new CustomSectionDefinition()
                        {
                            Definition = dataitem.Definition
                        }
                    };
                    List<VersionInformation> hist = Database.GetCustomSectionVersionInformation(result.ID);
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
        public List<Data.CustomSectionItem> GetProgramItemDatas()
        {
            // No program-level sections exist, so this is always empty.
            return new List<Data.CustomSectionItem>();
        }

        /// <summary>
        /// Gets the project items.  This represents the inital items that should be loaded in the project at start up.  The user can always remove or edit items.  This method is not used for editing.
        /// </summary>
        /// <returns></returns>
        public List<Data.CustomSectionItem> GetProjectItemDatas()
        {
            // No project-level sections are loaded at start up, so this is always empty.
            return new List<Data.CustomSectionItem>();
        }

        /// <summary>
        /// Gets the database item data.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public Data.CustomSectionItem GetDatabaseItemData(Guid id)
        {
            DatabaseResult result;
            Data.CustomSectionItem i = GetDatabaseItemData(id, out result);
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
        public Data.CustomSectionItem GetDatabaseItemData(Guid id, int version)
        {
            Data.CustomSectionItem result = null;
            if (Database != null)
            {
                // The database returns the whole item, definition and properties, for the
                // requested version.
                result = Database.GetCustomSectionItem(id, version);
            }
            // A missing version only throws when a database exists and is not yet complete;
            // otherwise null is returned.
            if (result == null && Database != null && !Database.IsDatabaseComplete())
                throw new Exception("Data currently not found on Gateway: Gateway database is updating");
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
                return Database.GetCustomSectionVersionInformation(id);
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
        public CustomSectionOverviewItem CreateItem(Data.CustomSectionItem data, ItemLocation loc, ItemState itmstate)
        {
            return new CustomSectionOverviewItem()
            {
                Data = new CustomSectionDefinition() { Definition = data.Definition.Clone() as CustomSection },
                Location = loc,
                State = itmstate
            };
        }

        /// <summary>
        /// Creates the new data item.  This is a new data item with default values.
        /// </summary>
        /// <returns></returns>
        public Data.CustomSectionItem CreateNewData()
        {
            // Properties are created as well, so a new section is saved with both parts present.
            return new Data.CustomSectionItem() 
            { 
                Definition = new CustomSection(), 
                Properties = new SectionProperties() 
            };
        }

        /// <summary>
        /// Saves the item data in database.
        /// </summary>
        /// <param name="itm">The itm.</param>
        public void SaveItemDataInDatabase(Data.CustomSectionItem itm)
        {
            if (Database != null)
            {
                // Definition and properties are saved together in one call.
                Database.SaveCustomSection(itm.Definition, itm.Properties);
            }
        }

        /// <summary>
        /// Saves the item data in program.
        /// </summary>
        /// <param name="itm">The itm.</param>
        public void SaveItemDataInProgram(Data.CustomSectionItem itm)
        {
            //// Not supported
        }

        /// <summary>
        /// Saves the item data in project.  Can also be used to save the current selection of the items in the project.
        /// </summary>
        /// <param name="itm">The itm.</param>
        public void SaveItemDataInProject(Data.CustomSectionItem itm)
        {
        }

        /// <summary>
        /// Retires rather than deletes: the caller's definition is changed to Removed in place and
        /// saved with its properties.
        /// </summary>
        public void DeleteItemDataInDatabase(Data.CustomSectionItem itm)
        {
            if (Database != null)
            {
                itm.Definition.Status = DatabaseStatus.Removed;
                Database.SaveCustomSection(itm.Definition, itm.Properties);
            }
        }

        public void DeleteItemDataInProgram(Data.CustomSectionItem itm)
        {
            //// Not supported
        }

        public void DeleteItemDataInProject(Data.CustomSectionItem itm)
        {
        }

        /// <summary>
        /// Gets the database item data, with additional result.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        public Data.CustomSectionItem GetDatabaseItemData(Guid id, out DatabaseResult result)
        {
            // NotFound is the default; it stays when the section is absent and the database is
            // complete.
            result = DatabaseResult.NotFound;
            Data.CustomSectionItem data = null;
            if (Database != null)
            {
                CustomSection itm = Database.GetCustomSection(id);
                if (itm != null)
                {
                    // Properties are read in a second call only once the section exists; they may
                    // still be null.
                    SectionProperties prop = Database.GetSectionProperties(id);
                    data = new Data.CustomSectionItem()
                    {
                        Definition = itm,
                        Properties = prop == null ? null : prop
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
        public void SaveItemDataInDatabase(List<Data.CustomSectionItem> itm)
        {
            if (Database != null)
            {
                List<CustomSection> sections = new List<CustomSection>();
                List<SectionProperties> props = new List<SectionProperties>();
                // The two lists are filled in step, so index n of the properties always belongs to
                // index n of the sections, including null properties.
                foreach (var i in itm)
                {
                    sections.Add(i.Definition);
                    props.Add(i.Properties);
                }
                Database.SaveCustomSections(sections, props);
            }
        }
    }
}
