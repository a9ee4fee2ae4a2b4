using System;
using System.Collections;
using Borland.Vcl;
using Galretia;
using Galretia.Units;

namespace GalreTia
{
    /// <summary>
    /// Reads sections of the old library format (before UBSM): an old section node is read into a
    /// TOldSection and turned into a UBSM database item; its group name comes with it. Old
    /// section nodes carry no materials of their own.
    /// </summary>
    [Borland.Delphi.TUnitName("GalreTia.SectionIO")]
    public partial class TSectionIO
    {
        public partial class hw : Borland.Delphi.TMetaclass
        {
            public hw() { FInstanceTypeHandle = typeof(TSectionIO).TypeHandle; }
            public static readonly hw Instance = new hw();
            public static hw uk => Instance;
        }

        [Borland.Delphi.TMethod(4u)]
        public static bool IsOldSectionNode(hw Self, IXMLNode node) => TOldSection.IsOldSectionNode(TOldSection.MetaClass.Instance, node);

        [Borland.Delphi.TMethod(4u)]
        public static bool IsOldSectionNode(hw Self, TXmlNode node) => TOldSection.IsOldSectionNode(TOldSection.MetaClass.Instance, node);

        [Borland.Delphi.TMethod(4u)]
        public static void ReadFromXMLDocument(hw Self, IXMLNode node, ref IDatabaseItem item, ref ArrayList materials, ref string groupName)
        {
            var old = new TOldSection();
            old.Read(node);
            item = old.ToUBSM();
            materials = new ArrayList();
            groupName = old.FGroupName;
        }

        /// <summary>The NativeXml form: the node is read through its System.Xml element.</summary>
        [Borland.Delphi.TMethod(4u)]
        public static void ReadFromXMLDoc(hw Self, TXmlNode node, ref IDatabaseItem item, ref ArrayList materials, ref string groupName)
        {
            var doc = new TXMLDocument((System.ComponentModel.Component)null);
            doc.LoadFromXML(node.Element.OuterXml);
            ReadFromXMLDocument(Self, doc.DocumentElement, ref item, ref materials, ref groupName);
        }
    }
}
