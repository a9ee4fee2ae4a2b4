using System;
using System.Collections;
using Borland.Vcl;
using Galretia;
using Galretia.Units;

namespace GalreTia
{
    /// <summary>
    /// Reads the materials that a library or project file holds in its Materials node, one
    /// child per material, through TMaterialIO (old layout) or TUBSMXMLGenerator (WriteMaterials' layout).
    /// </summary>
    [Borland.Delphi.TUnitName("GalreTia.MaterialIO")]
    public partial class TXMLMaterialOp
    {
        internal const string MATERIALSNODE = "Materials";

        public static readonly TXMLMaterialOp All = new TXMLMaterialOp();

        public class ib : Borland.Delphi.TMetaclass
        {
            public ib() { FInstanceTypeHandle = typeof(TXMLMaterialOp).TypeHandle; }
            public static TXMLMaterialOp us => All;
        }

        /// <summary>Adds the materials under parent's Materials node to materials (created when null).</summary>
        public void ReadMaterials(IXMLNode parent, ref ArrayList materials)
        {
            bool found = false;
            materials = materials ?? new ArrayList();
            var list = GeneralTools.GetXMLChildObject(parent, MATERIALSNODE, ref found);
            for (int i = 0; found && i < list.GetChildNodes().GetCount(); i++)
            {
                materials.Add(ReadMaterial(GeneralTools.GetXMLChildObjectWithIndex(list, i, ref found)));
            }
        }

        public void ReadMaterials(TXmlNode parent, ref ArrayList materials)
        {
            bool found = false;
            materials = materials ?? new ArrayList();
            var list = GeneralTools.GetXMLChild(parent, MATERIALSNODE, ref found);
            for (int i = 0; found && i < list.NodeCount; i++)
            {
                materials.Add(ReadMaterial(GeneralTools.GetXMLChildWithIndex(list, i, ref found)));
            }
        }
    }
}
