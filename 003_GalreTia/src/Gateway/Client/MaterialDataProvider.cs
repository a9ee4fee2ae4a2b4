/*
 * Adapts the gateway Database to the generic item-provider contract for materials. It turns stored
 * Material definitions and their MaterialProperties into MaterialItem data, and into
 * MaterialOverviewItem entries that carry version history. Database access is guarded by null
 * checks on the Database property, so an unset database gives empty lists, null items or writes
 * that do nothing. Current-version lookups go through GetDatabaseItemData(Guid, out
 * DatabaseResult); the plain overload turns an update in progress into an exception, and
 * GetDatabaseItem builds on that. Deletion marks the definition Removed and saves it, and both
 * read paths that build overview items hide such materials.
 */
namespace GalreTia.Gateway.Client
{
    using System;
    using System.Collections.Generic;

    using GalreTia.Gateway.Client.Data;
    using GalreTia.Gateway.Client.Services;
    using GalreTia.UBSM.General;
    using GalreTia.UBSM.Physical;
    using Material = GalreTia.UBSM.Physical.Material;

    public class MaterialDataProvider : IDataProvider<MaterialOverviewItem, Data.MaterialItem>
    {
        /// <summary>
        /// Read on every call; while null, reads return empty lists or null and saves and deletes
        /// do nothing.
        /// </summary>
        public Database Database { get; set; }

        /// <summary>
        /// Lists every material not marked Removed, each with its version history attached. Returns
        /// an empty list when there is no database or the database returns null.
        /// </summary>
        public List<MaterialOverviewItem> GetDatabaseItems()
        {
            List<MaterialOverviewItem> baseitems = new List<MaterialOverviewItem>();

            if (this.Database != null)
            {
                List<Material> mats = this.Database.GetAllMaterials();

                if (mats == null)
                    return baseitems;

                foreach (Material m in mats)
                {
                    // Removed materials stay stored and are only hidden here, because deletion
                    // just sets the status.
                    if (m.Status != DatabaseStatus.Removed)
                    {
                        // Listed entries are always tagged Location Database and State Existing,
                        // unlike CreateItem, where the caller chooses both.
                        MaterialOverviewItem n = new MaterialOverviewItem() { Location = ItemLocation.Database, State = ItemState.Existing, Data = new MaterialDefinition() { Definition = m } };
                        baseitems.Add(n);
                    }
                }

                // History is fetched in a second pass, one GetMaterialVersionInformation call per
                // kept material, so 5 visible materials cost 6 database calls in all; Removed
                // materials get no history lookup.
                foreach (MaterialOverviewItem v in baseitems)
                {
                    List<VersionInformation> hist = this.Database.GetMaterialVersionInformation(v.ID);
                    foreach (VersionInformation vi in hist)
                    {
                        v.History.Add(vi);
                    }
                }
            }

            return baseitems;
        }

        /// <summary>
        /// Returns null both for an unknown id and for a material marked Removed. It throws while
        /// the database is still updating, through GetDatabaseItemData.
        /// </summary>
        public MaterialOverviewItem GetDatabaseItem(Guid ID)
        {
            Data.MaterialItem itemdata = this.GetDatabaseItemData(ID);

            if (itemdata != null)
            {
                // The status is checked here because GetDatabaseItemData returns Removed materials
                // as well.
                if (itemdata.Definition.Status != DatabaseStatus.Removed)
                {
                    var item = new MaterialOverviewItem
                    {
                        Location = ItemLocation.Database,
                        State = ItemState.Existing,
                        Data = new MaterialDefinition { Definition = itemdata.Definition }
                    };
                    // No null check is needed: itemdata is only non-null when the lookup ran
                    // against a non-null Database.
                    List<VersionInformation> versions = this.Database.GetMaterialVersionInformation(item.ID);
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

        /// <summary>
        /// Returns a new empty list on every call, so callers see no program materials; the project
        /// variant below behaves the same.
        /// </summary>
        public List<Data.MaterialItem> GetProgramItemDatas()
        {
            return new List<Data.MaterialItem>();
        }

        public List<Data.MaterialItem> GetProjectItemDatas()
        {
            return new List<Data.MaterialItem>();
        }

        /// <summary>
        /// Wraps the out overload. UpdateInProgress becomes an exception, while NotFound and
        /// NoDatabase both return null, so callers cannot tell those two apart.
        /// </summary>
        public Data.MaterialItem GetDatabaseItemData(Guid id)
        {
            DatabaseResult result;
            Data.MaterialItem data = this.GetDatabaseItemData(id, out result);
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
        /// Fetches one stored version as a ready MaterialItem. A null result throws only when the
        /// database reports itself incomplete; with a complete database, or with no database, null
        /// is returned.
        /// </summary>
        public Data.MaterialItem GetDatabaseItemData(Guid id, int version)
        {
            Data.MaterialItem data = null;

            if (this.Database != null)
            {
                data = this.Database.GetMaterialItem(id, version);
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
                return this.Database.GetMaterialVersionInformation(id);
            }

            return new List<VersionInformation>();
        }

        /// <summary>
        /// The overview item holds the result of Definition.Clone() cast with as, not
        /// data.Definition itself. If Clone returns something other than a Material, Definition
        /// becomes null. data.Properties is not carried over.
        /// </summary>
        public MaterialOverviewItem CreateItem(Data.MaterialItem data, ItemLocation loc, ItemState itmstate)
        {
            return new MaterialOverviewItem
            {
                Data = new MaterialDefinition { Definition = data.Definition.Clone() as Material },
                Location = loc,
                State = itmstate
            };
        }

        /// <summary>
        /// Both parts start non-null, so a new item can go straight to SaveMaterial.
        /// </summary>
        public Data.MaterialItem CreateNewData()
        {
            Data.MaterialItem itmData = new Data.MaterialItem();
            itmData.Definition = new Material();
            itmData.Properties = new UBSM.Analysis.MaterialProperties();
            return itmData;
        }

        public bool TryResolveContentClash(Data.MaterialItem referencedata, Data.MaterialItem newdata, out Data.MaterialItem proposedresolution)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Definition and Properties are saved in a single SaveMaterial call; without a database
        /// nothing is saved and nothing reports it.
        /// </summary>
        public void SaveItemDataInDatabase(Data.MaterialItem itm)
        {
            if (this.Database != null)
            {
                this.Database.SaveMaterial(itm.Definition, itm.Properties);
            }
        }

        public void SaveItemDataInProgram(Data.MaterialItem itm)
        {
        }

        public void SaveItemDataInProject(Data.MaterialItem itm)
        {
        }

        /// <summary>
        /// The status is set on the caller's own Definition before saving, so the caller's object
        /// reads Removed afterwards. Without a database the object is left unchanged.
        /// </summary>
        public void DeleteItemDataInDatabase(Data.MaterialItem itm)
        {
            if (this.Database != null)
            {
                itm.Definition.Status = DatabaseStatus.Removed;
                this.Database.SaveMaterial(itm.Definition, itm.Properties);
            }
        }

        public void DeleteItemDataInProgram(Data.MaterialItem itm)
        {
        }

        public void DeleteItemDataInProject(Data.MaterialItem itm)
        {
        }

        /// <summary>
        /// result starts as NotFound. It becomes Success when the material exists, UpdateInProgress
        /// when the material is missing and IsDatabaseComplete is false, and NoDatabase when
        /// Database is null. A found material is returned whatever its Status.
        /// </summary>
        public Data.MaterialItem GetDatabaseItemData(Guid id, out DatabaseResult result)
        {
            result = DatabaseResult.NotFound;
            Data.MaterialItem itm = null;

            if (this.Database != null)
            {
                Material mat = this.Database.GetMaterial(id);
                if (mat != null)
                {
                    // Properties are looked up separately and may be null; the item is still
                    // returned with Success.
                    UBSM.Analysis.MaterialProperties matprop = this.Database.GetMaterialProperties(id);
                    itm = new Data.MaterialItem { Definition = mat, Properties = matprop == null ? null : matprop };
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

        public void SaveItemDataInDatabase(List<Data.MaterialItem> itmList)
        {
            if (this.Database != null)
            {
                // Both lists are filled in step, so propList[i] belongs to matList[i]. A null
                // Properties value is added as is to keep that pairing. An empty input still calls
                // SaveMaterials with two empty lists.
                List<Material> matList = new List<Material>();
                List<UBSM.Analysis.MaterialProperties> propList = new List<UBSM.Analysis.MaterialProperties>();
                foreach (Data.MaterialItem itm in itmList)
                {
                    matList.Add(itm.Definition);
                    propList.Add(itm.Properties);
                }

                this.Database.SaveMaterials(matList, propList);
            }
        }

        public void SaveItemDataInProgram(List<Data.MaterialItem> itm)
        {
            if (this.Database != null)
            {
                List<Material> matList = new List<Material>();
                List<UBSM.Analysis.MaterialProperties> propList = new List<UBSM.Analysis.MaterialProperties>();
                foreach (Data.MaterialItem beam in itm)
                {
                    matList.Add(beam.Definition);
                    propList.Add(beam.Properties);
                }

                this.Database.SaveMaterials(matList, propList);
            }
        }

        public void SaveItemDataInProject(List<Data.MaterialItem> itm)
        {
            throw new NotImplementedException();
        }
    }
}
