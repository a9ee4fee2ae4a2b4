// Stand-in for NativeXml (TNativeXml, TXmlNode), which is not served: a small working replacement over
// System.Xml with the members 021 and its callers use.
using System;
using System.Xml;

namespace GalreTia
{
	public enum TRootEncoding { eUTF8, eUTF16, eAnsi }

	/// <summary>An element of a TNativeXml document.</summary>
	public class TXmlNode
	{
		/// <summary>The System.Xml element this node is.</summary>
		public readonly XmlElement Element;
		public TXmlNode(XmlElement Element) { this.Element = Element; }

		internal static TXmlNode Wrap(XmlNode N) => N is XmlElement e ? new TXmlNode(e) : null;

		public string Name { get => Element.Name; }
		/// <summary>The node written as XML text.</summary>
		public string WriteToString() => Element.OuterXml;
		public int NodeCount
		{
			get { int n = 0; foreach (XmlNode c in Element.ChildNodes) if (c is XmlElement) n++; return n; }
		}
		public override bool Equals(object o) => o is TXmlNode n && n.Element == Element;
		public override int GetHashCode() => Element.GetHashCode();
	}

	/// <summary>An XML document with one root element, loaded from and saved to files.</summary>
	public class TNativeXml : IDisposable
	{
		XmlDocument Doc = new XmlDocument();
		public TNativeXml() : this("root", TRootEncoding.eUTF8) { }
		public TNativeXml(string RootName, TRootEncoding Encoding)
		{
			Doc.AppendChild(Doc.CreateXmlDeclaration(Units.NativeXml.cDefaultVersionString, Units.NativeXml.cDefaultEncodingString, null));
			Doc.AppendChild(Doc.CreateElement(RootName));
		}
		public TXmlNode Root => TXmlNode.Wrap(Doc.DocumentElement);
		public void LoadFromFile(string FileName) { Doc = new XmlDocument(); Doc.Load(FileName); }
		public void SaveToFile(string FileName) => Doc.Save(FileName);
		public void Dispose() { }
	}
}

namespace GalreTia.Units
{
	/// <summary>The unit NativeXml: its constants.</summary>
	public sealed class NativeXml
	{
		public const string cDefaultVersionString = "1.0";
		public const string cDefaultEncodingString = "UTF-8";
	}
}
