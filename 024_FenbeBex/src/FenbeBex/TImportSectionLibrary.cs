/*
 * Loads sections, materials and groups from a file for import, returning the sections and handing
 * back materials and groups through the ref parameters. A ".xml" file is read through TUBSMIO and
 * its sections are then passed through LoadCustomSections. Any other existing file is parsed as an
 * XML document: each child of its "Models" node that has a "structure" node is read by
 * TSectionLibraryOperations.ReadSections, and that model's materials and groups are appended to
 * the totals. A missing file yields three empty lists.
 */
using GalreTia;
using GalreTia.UBSM;
using System;
using System.Collections;
using Borland.Delphi;

using Borland.Vcl;
using Galretia.Units;
using Borland.Vcl.Units;

namespace FenbeBex
{
    [TUnitName("FenbeBex.ImportSectionLibrary")]
    public partial class TImportSectionLibrary
    {
        public static ArrayList GetFromFile(string path, ref ArrayList materials, ref ArrayList groups)
        {
            TUBSMIO tubsmio;
            TXMLDocument document;
            IXMLNode xMLChildObject;
            IXMLNode xMLChildObjectWithIndex;
            IXMLNode xMLNode;
            bool found = false;
            ArrayList list = null;
            ArrayList list2 = null;
            // Both ref lists are replaced up front, so whatever the caller passed in is discarded
            // even when the file does not exist.
            materials = new ArrayList();
            groups = new ArrayList();
            ArrayList result = new ArrayList();
            if (SysUtils.@FileExists(path))
            {
                // String.Compare here is case-sensitive, so a file ending in ".XML" takes the
                // XML-document branch below instead.
                if (String.Compare(SysUtils.@ExtractFileExt(path), ".xml") == 0)
                {
                    tubsmio = new TUBSMIO(path);
                    result = tubsmio.ReadSections();
                    materials = tubsmio.ReadMaterials();
                    groups = tubsmio.ReadGroups();
                    // The sections read above are replaced by the list LoadCustomSections returns.
                    result = TUBSMIO.LoadCustomSections(TUBSMIO.hr.Instance, result);
                }
                else
                {
                    document = new TXMLDocument(path);
                    xMLChildObject = GeneralTools.@GetXMLChildObject(document.DocumentElement, "Models", ref found);
                    if (found)
                    {
                        int index = 0;
                        // With an empty "Models" node, stop is -1 and the loop body never runs.
                        int stop = (xMLChildObject.GetChildNodes().GetCount() - 1);
                        for (int index2 = index; index2 <= stop; index2++)
                        {
                            // found is reused for each lookup; a model with no structure node is
                            // skipped, not treated as an error.
                            xMLChildObjectWithIndex = GeneralTools.@GetXMLChildObjectWithIndex(xMLChildObject, index2, ref found);
                            if (found)
                            {
                                xMLNode = GeneralTools.@GetXMLChildObject(xMLChildObjectWithIndex, "structure", ref found);
                                if (found)
                                {
                                    // result is passed by ref, so each model's call receives the
                                    // list built from the models before it; list and list2 carry
                                    // back only this model's materials and groups.
                                    TSectionLibraryOperations.ReadSections(TSectionLibraryOperations.ic.Instance, xMLNode, ref result, ref list, ref list2);
                                    materials.AddRange(list);
                                    groups.AddRange(list2);
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}
