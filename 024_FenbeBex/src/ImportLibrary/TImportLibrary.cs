/*
 * Reads materials from disk and hands them to the import manager for one model. ImportFile and
 * ImportLibrary pick a reader, GetFromFile for single files or GetFromLibrary for libraries, and
 * pass the result to Import. The static readers need no model and return an empty list when the
 * path does not exist, so Import then does nothing.
 */
using System;
using System.Collections;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using GalreTia.UBSM;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.Delphi;
using Galretia.Units;
using Model = GalreTia.Gateway.Client.Delphi.Model;


namespace ImportLibrary {
    [TUnitName("ImportLibrary")]
    public partial class TImportLibrary {
        public TImportLibrary(Model model) {
            this.model = model;
        }
        public void ImportFile(string path) {
            ArrayList advMaterials = GetFromFile(bv.kb, path);
            Import(advMaterials);
        }
        public void ImportLibrary(string path) {
            ArrayList advMaterials = GetFromLibrary(bv.kb, path);
            Import(advMaterials);
        }
        public void Import(ArrayList advMaterials) {
            // An empty list skips the import call, and any imported materials are placed at
            // ItemLocation.Program.
            if (((((advMaterials.Count > 0))))) {
                GalreTia.TImportManager.ImportMaterials(GalreTia.TImportManager.__n788059eff23e8d3926b80c84.__nb235c1e93c71e7796b98d39c, advMaterials, model, ItemLocation.Program);
            }
        }
        public static ArrayList GetFromFile(bv Self, string path) {
            Int32 i;
            TXMLDocument document;
            TUBSMIO fileIO;
            ArrayList advMaterials = new ArrayList();
            IXMLNode node;
            IXMLNode matNode;
            IXMLNode childNode;
            Boolean found = false;
            if (((((SysUtils.FileExists(path))))))
            {
                // This extension check is case-sensitive. Only ".xml" goes to TUBSMIO, while
                // ".XML" or any other extension is parsed as a document with a "Models" element.
                if (((((System.String.Compare(SysUtils.ExtractFileExt(path), ".xml") == 0))))) {
                    fileIO = new TUBSMIO(path);
                    // ReadMaterials returns a list that replaces the empty one created above.
                    advMaterials = fileIO.ReadMaterials();
                }
                else {
                    document = new TXMLDocument(path);
                    // found is reused by each lookup below. A missing "Models" element leaves the
                    // list empty, and a child without a "structure" element is skipped.
                    node = GeneralTools.GetXMLChildObject(document.DocumentElement, "Models", ref found);
                    if (((((found))))) {
                        {
                            Int32 b__1 = 0;
                            Int32 b__2 = node.GetChildNodes().GetCount() - 1;
                    
                            if (b__1 <= b__2){
                                i = b__1;
                                b__2++;
                                do {
                                    matNode = GeneralTools.GetXMLChildObjectWithIndex(node, i, ref found);
                                    if (((((found))))) {
                                        childNode = GeneralTools.GetXMLChildObject(matNode, "structure", ref found);
                                        if (((((found))))) {
                                            // The same list is passed by ref for every model
                                            // child, so all of them work on one result list.
                                            GalreTia.TXMLMaterialOp.__na6a59dc08867fc45c5c3b033.__nb235c1e93c71e7796b98d39c.ReadMaterials(childNode, ref advMaterials);
                                        }
                                    }
                                    i++;
                                } while (!(i == b__2));
                            }
                    
                        }
                    }
                }
            }
            return advMaterials;
        }
        public static ArrayList GetFromLibrary(bv Self, string path) {
            ArrayList advMaterials = new ArrayList();
            if (((((SysUtils.FileExists(path))))))
            {
                GalreTia.TXMLMaterialOp.__na6a59dc08867fc45c5c3b033.__nb235c1e93c71e7796b98d39c.GiveAllMaterialsFromLibrary(path, ref advMaterials);
            }
            return advMaterials;
        }
        internal Model model;
    }
}
