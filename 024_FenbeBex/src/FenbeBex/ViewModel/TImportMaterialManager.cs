/*
 * Connects the generic database-item import flow to the model's material database. A chosen path
 * is turned into a material list according to its extension, and Import adds that list's TMaterial
 * entries to the database. GetConflicts and SolveConflicts then read and settle the conflicts the
 * database reports as unresolved. All database calls go through the model given to the
 * constructor.
 */
using System;
using System.Collections;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.Delphi;
using FenbeBex.ViewModel.Units;
using Model = GalreTia.Gateway.Client.Delphi.Model;


namespace FenbeBex.ViewModel {
    [TUnitName("FenbeBex.ViewModel.ImportDatabaseItems")]
    public partial class TImportMaterialManager : IImportDatabaseItems {
        public TImportMaterialManager(Model model) {
            this.model = model;
        }
        public string GetInitialDirectory() {
            return "";
        }
        /// <summary>
        /// Each map entry pairs a caption with either a list of extensions or a single extension,
        /// and ImportDatabaseItems.ToFilter turns the map into the filter string. The first entry
        /// covers all three formats.
        /// </summary>
        public string GetFileFilter() {
            TStringList map = new TStringList();
            TStringList exts;
            exts = new TStringList();
            exts.Add("bml");
            exts.Add("bsf");
            exts.Add("xml");
            map.AddObject("All GalreTia files", exts);
            map.AddObject("bml files", "bml");
            map.AddObject("bsf files", "bsf");
            map.AddObject("xml files", "xml");
            return ImportDatabaseItems.ToFilter(map);
        }
        public ArrayList GetItemTree(string path) {
            // Extensions are compared upper-cased, so ".BML" and ".bml" both reach the library
            // reader. Any extension other than .bml, .bsf or .xml gives an empty list rather than
            // an error.
            String ext = SysUtils.ExtractFileExt(path);
            if (((((System.String.Compare(ext.ToUpper(), ".bml".ToUpper()) == 0))))) {
                return ImportLibrary.TImportLibrary.GetFromLibrary(ImportLibrary.TImportLibrary.bv.kb, path);
            }
            else if (((((System.String.Compare(ext.ToUpper(), ".bsf".ToUpper()) == 0) || System.String.Compare(ext.ToUpper(), ".xml".ToUpper()) == 0)))) {
                return ImportLibrary.TImportLibrary.GetFromFile(ImportLibrary.TImportLibrary.bv.kb, path);
            }
            else {
                return new ArrayList();
            }
        }
        /// <summary>
        /// A string is its own name and a material gives DefaultName; any other value, null
        /// included, gives null.
        /// </summary>
        public string GetName(object value) {
            string name = default;
            if (((value is string))) {
                name = (string)(value);
            }
            else if (((value is Galretia.TMaterial))) {
                name = (value as Galretia.TMaterial).DefaultName;
            }
            return name;
        }
        /// <summary>
        /// Only TMaterial entries are added, each through its MaterialItem with the flag true and
        /// the caller's location. Other entries are skipped, and a null list adds nothing.
        /// </summary>
        public void Import(ArrayList items, ItemLocation location) {
            Int32 i;
            {
                Int32 b__1 = 0;
                Int32 b__2 = (items == null ? 0 : items.Count) - 1;
        
                if (b__1 <= b__2){
                    i = b__1;
                    b__2++;
                    do {
                        if (((items[i] is Galretia.TMaterial))) {
                            model.MaterialDatabase.AddItem((items[i] as Galretia.TMaterial).MaterialItem, true, location);
                        }
                        i++;
                    } while (!(i == b__2));
                }
        
            }
        }
        /// <summary>
        /// Each unresolved conflict is wrapped through TImportManager.GetConflictItem, and a null
        /// conflict list yields an empty result.
        /// </summary>
        public ArrayList GetConflicts() {
            Int32 i;
            ArrayList items = new ArrayList();
            {
                Int32 b__1 = 0;
                Int32 b__2 = (model.MaterialDatabase.UnresolvedConflicts == null ? 0 : model.MaterialDatabase.UnresolvedConflicts.Count) - 1;
        
                if (b__1 <= b__2){
                    i = b__1;
                    b__2++;
                    do {
                        items.Add(GalreTia.TImportManager.GetConflictItem(GalreTia.TImportManager.__n788059eff23e8d3926b80c84.__nb235c1e93c71e7796b98d39c, model.MaterialDatabase.UnresolvedConflicts[i]));
                        i++;
                    } while (!(i == b__2));
                }
        
            }
            return items;
        }
        /// <summary>
        /// Every item must be an RConflict, because the cast throws otherwise. Each conflict and
        /// its chosen solution go to ResolveConflict in list order, and the result is always true.
        /// </summary>
        public bool SolveConflicts(ArrayList items) {
            Int32 i;
            {
                Int32 b__1 = 0;
                Int32 b__2 = (items == null ? 0 : items.Count) - 1;
        
                if (b__1 <= b__2){
                    i = b__1;
                    b__2++;
                    do {
                        Galretia.RConflict conflict = (Galretia.RConflict)(items[i]);
                        model.MaterialDatabase.ResolveConflict((GalreTia.Gateway.Client.MaterialDataContainer.ContainerConflict)conflict.conflict, conflict.solution);
                        i++;
                    } while (!(i == b__2));
                }
        
            }
            return true;
        }
        public Model model;
    }
}
