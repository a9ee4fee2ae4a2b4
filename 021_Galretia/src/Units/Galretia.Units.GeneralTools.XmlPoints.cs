/*
 * Stores two- and three-component points as an element with X, Y and Z children, for both node
 * types. The writers find or add the point element with Set and give each value a child named
 * after its position. The readers look the element up again for each axis and fall back to the
 * caller's value per axis, so a missing element and a missing axis both give that axis's default.
 */
using System.Xml;
using Borland.Vcl;
using GalreTia;

namespace Galretia.Units
{
	/// <summary>
	/// The point pairs of the XML helpers that 033 calls: a doublexy or doublexyz as a child element
	/// holding X, Y (and Z); and SetXMLChild with the index left out (-1, as in Delphi).
	/// </summary>
	public sealed partial class GeneralTools
	{
		public static TXmlNode SetXMLChild(TXmlNode parent, string name) => SetXMLChild(parent, name, -1);

		/// <summary>
		/// Value i goes under the i-th letter of "XYZ": two values write X and Y, and three add Z.
		/// An axis child that already exists is overwritten, not duplicated.
		/// </summary>
		static void WritePoint(XmlElement node, params double[] values)
		{
			for (int i = 0; i < values.Length; i++)
				WriteText(node, "XYZ".Substring(i, 1), Format(values[i]), -1);
		}

		static double ReadPoint(XmlNode parent, string name, int index, string axis, double def) =>
			ToDouble(ReadText(Find(parent, name, index), axis, -1), def);

		public static void WriteDoublexyInXML(TXmlNode parent, string name, doublexy value, int index = -1) => WritePoint(Set(N(parent), name, index), value.x, value.y);
		public static void WriteDoublexyzInXML(TXmlNode parent, string name, doublexyz value, int index = -1) => WritePoint(Set(N(parent), name, index), value.x, value.y, value.z);
		public static void WriteDoublexyInXMLFile(IXMLNode parent, string name, doublexy value, int index = -1) => WritePoint(Set(N(parent), name, index), value.x, value.y);
		public static void WriteDoublexyzInXMLFile(IXMLNode parent, string name, doublexyz value, int index = -1) => WritePoint(Set(N(parent), name, index), value.x, value.y, value.z);

		public static doublexy ReadDoublexyInXML(TXmlNode parent, string name, double x, double y, int index = -1) =>
			new doublexy { x = ReadPoint(N(parent), name, index, "X", x), y = ReadPoint(N(parent), name, index, "Y", y) };
		/// <summary>
		/// Reading a doublexyz from an element written as a doublexy finds no Z child and gives z
		/// the caller's default.
		/// </summary>
		public static doublexyz ReadDoublexyzInXML(TXmlNode parent, string name, double x, double y, double z, int index = -1) =>
			new doublexyz { x = ReadPoint(N(parent), name, index, "X", x), y = ReadPoint(N(parent), name, index, "Y", y), z = ReadPoint(N(parent), name, index, "Z", z) };
		public static doublexy ReadDoublexyInXMLFile(IXMLNode parent, string name, double x, double y, int index = -1) =>
			new doublexy { x = ReadPoint(N(parent), name, index, "X", x), y = ReadPoint(N(parent), name, index, "Y", y) };
		public static doublexyz ReadDoublexyzInXMLFile(IXMLNode parent, string name, double x, double y, double z, int index = -1) =>
			new doublexyz { x = ReadPoint(N(parent), name, index, "X", x), y = ReadPoint(N(parent), name, index, "Y", y), z = ReadPoint(N(parent), name, index, "Z", z) };
	}
}
