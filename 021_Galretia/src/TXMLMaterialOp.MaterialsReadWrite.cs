/*
 * Turns material lists into Materials XML and back, for both node types. WriteMaterials puts each
 * material's definition on its own Material element and its properties on a MaterialProperties
 * child. ReadMaterial uses that child's presence to tell this layout from the older one that
 * TMaterialIO reads. The TXmlNode reader reloads the element into a VCL document and goes through
 * the IXMLNode reader.
 */
using System.Collections;
using Borland.Vcl;
using Galretia;
using Galretia.Units;
using GalreTia.UBSM;

namespace GalreTia
{
    /// <summary>
    /// The writer that 033's node files call: each material under the Materials node as its UBSM
    /// definition and properties (TUBSMXMLGenerator's layout); the readers take that layout back.
    /// </summary>
    public partial class TXMLMaterialOp
    {
        static TMaterial ReadMaterial(IXMLNode node)
        {
            bool found = false;
            var properties = GeneralTools.GetXMLChildObject(node, "MaterialProperties", ref found);
            var material = new TMaterial();
            if (!found)
                TMaterialIO.ReadFromXMLDocument(TMaterialIO.hf.Instance, node, ref material);
            else
            {
                // Definition and Properties are filled in place inside the new material's item;
                // the definition is read from the Material element itself, not from a child.
                TUBSMXMLGenerator.ReadMaterialFromXMLFile(TUBSMXMLGenerator.ha.tk, material.MaterialItem.Definition, node);
                TUBSMXMLGenerator.ReadMaterialPropertiesFromXMLFile(TUBSMXMLGenerator.ha.tk, material.MaterialItem.Properties, properties);
            }
            return material;
        }

        static TMaterial ReadMaterial(TXmlNode node)
        {
            bool found = false;
            GeneralTools.GetXMLChild(node, "MaterialProperties", ref found);
            var material = new TMaterial();
            if (found)
            {
                // The element's outer XML is copied into a fresh document so that the IXMLNode
                // reader, which ReadMaterialPropertiesFromXMLFile takes, can read it.
                var doc = new TXMLDocument((System.ComponentModel.Component)null);
                doc.LoadFromXML(node.Element.OuterXml);
                return ReadMaterial(doc.DocumentElement);
            }
            TMaterialIO.ReadFromXMLDoc(TMaterialIO.hf.Instance, node, ref material);
            return material;
        }

        public void WriteMaterials(TXmlNode parent, ref ArrayList materials)
        {
            // Index -1 reuses an existing Materials child. Each Material index of 0 or more
            // appends, so writing twice into the same parent keeps the first list and puts the
            // second after it.
            var list = GeneralTools.SetXMLChild(parent, MATERIALSNODE, -1);
            for (int i = 0; i < materials.Count; i++)
            {
                var node = GeneralTools.SetXMLChild(list, "Material", i);
                var item = ((TMaterial)materials[i]).MaterialItem;
                TUBSMXMLGenerator.WriteMaterialInXMLFile(TUBSMXMLGenerator.ha.tk, item.Definition, node);
                TUBSMXMLGenerator.WriteMaterialPropertiesInXMLFile(TUBSMXMLGenerator.ha.tk, item.Properties, GeneralTools.SetXMLChild(node, "MaterialProperties", -1));
            }
        }

        public void WriteMaterials(IXMLNode parent, ref ArrayList materials)
        {
            var list = GeneralTools.SetXMLChildObject(parent, MATERIALSNODE, -1);
            for (int i = 0; i < materials.Count; i++)
            {
                var node = GeneralTools.SetXMLChildObject(list, "Material", i);
                var item = ((TMaterial)materials[i]).MaterialItem;
                TUBSMXMLGenerator.WriteMaterialInXMLFile(TUBSMXMLGenerator.ha.tk, item.Definition, node);
                TUBSMXMLGenerator.WriteMaterialPropertiesInXMLFile(TUBSMXMLGenerator.ha.tk, item.Properties, GeneralTools.SetXMLChildObject(node, "MaterialProperties", -1));
            }
        }
    }
}
