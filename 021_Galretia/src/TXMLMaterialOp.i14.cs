using System.Collections;
using Borland.Vcl;
using Galretia;
using Galretia.Units;
using GalreTia.UBSM;

namespace GalreTia
{
    /// <summary>
    /// The writer that 033's node files call: each material under the Materials node as its UBSM
    /// definition and properties (TUBSMXMLGenerator's layout).
    /// </summary>
    public partial class TXMLMaterialOp
    {
        public void WriteMaterials(TXmlNode parent, ref ArrayList materials)
        {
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
