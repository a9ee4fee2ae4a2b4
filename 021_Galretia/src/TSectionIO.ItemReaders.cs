using System.Collections;
using Borland.Vcl;
using Galretia;

namespace GalreTia
{
    /// <summary>
    /// The forms 033's converter calls: the class reference under the name Section, and the readers
    /// with the item alone (old section nodes carry no materials; their group name is not kept).
    /// </summary>
    public partial class TSectionIO
    {
        public static hw Section => hw.Instance;

        public static void ReadFromXMLDocument(hw Self, IXMLNode node, ref IDatabaseItem item)
        {
            ArrayList materials = null;
            string groupName = null;
            ReadFromXMLDocument(Self, node, ref item, ref materials, ref groupName);
        }

        public static void ReadFromXMLDoc(hw Self, TXmlNode node, ref IDatabaseItem item)
        {
            ArrayList materials = null;
            string groupName = null;
            ReadFromXMLDoc(Self, node, ref item, ref materials, ref groupName);
        }
    }
}
