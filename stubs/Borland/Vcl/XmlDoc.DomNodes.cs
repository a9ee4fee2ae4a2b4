// Stand-in for Borland.Vcl.XMLIntf / Borland.Vcl.XMLDoc (the VCL's DOM interfaces and TXMLDocument),
// over System.Xml: the nodes and node lists that 021 and its callers use.
using System;
using System.Xml;

namespace Borland.Vcl
{
	public partial interface IXMLNode
	{
		string GetNodeName();
		string GetText();
		IXMLNodeList GetChildNodes();
		IXMLNode AddChild(string TagName);
	}

	public partial interface IXMLNodeList
	{
		int GetCount();
	}

	public partial interface IXMLDocument
	{
		void SetActive(bool Value);
		void SetVersion(string Value);
		void SetEncoding(string Value);
		IXMLNode AddChild(string TagName, string NamespaceURI);
		void SaveToFile(string FileName);
	}

	/// <summary>A DOM node over a System.Xml node (element, attribute or text).</summary>
	public partial class TXMLNode : IXMLNode
	{
		internal readonly XmlNode Node;
		internal readonly TXMLDocument Document;
		public TXMLNode(XmlNode Node, TXMLDocument Document) { this.Node = Node; this.Document = Document; }

		internal static IXMLNode Wrap(XmlNode N, TXMLDocument D) => N == null ? null : new TXMLNode(N, D);
		public string GetNodeName() => Node.Name;
		/// <summary>
		/// InnerText joins all descendant text; the VCL's Text raises an error for an element that
		/// is not a single text node, which this stub does not.
		/// </summary>
		public string GetText() => Node.InnerText;
		public IXMLNodeList GetChildNodes() => new TXMLNodeList(this);
		public IXMLNode AddChild(string TagName) => AddChild(TagName, -1);
		public IXMLNode AddChild(string TagName, int Index)
		{
			var e = Node.OwnerDocument.CreateElement(TagName);
			var elements = new TXMLNodeList(this);
			if (Index < 0 || Index >= elements.GetCount()) Node.AppendChild(e);
			else Node.InsertBefore(e, ((TXMLNode)elements.Get(Index)).Node);
			return new TXMLNode(e, Document);
		}
		public override bool Equals(object o) => o is TXMLNode n && n.Node == Node;
		public override int GetHashCode() => Node.GetHashCode();
	}

	/// <summary>The element children of a node.</summary>
	public partial class TXMLNodeList : IXMLNodeList
	{
		readonly TXMLNode Owner;
		public TXMLNodeList(TXMLNode Owner) { this.Owner = Owner; }

		System.Collections.Generic.List<XmlNode> Items()
		{
			var l = new System.Collections.Generic.List<XmlNode>();
			foreach (XmlNode c in Owner.Node.ChildNodes) if (c is XmlElement) l.Add(c);
			return l;
		}
		public int GetCount() => Items().Count;
		public IXMLNode Get(int Index)
		{
			var l = Items();
			if (Index < 0 || Index >= l.Count) throw new ArgumentOutOfRangeException(nameof(Index), "List index out of bounds (" + Index + ")");
			return new TXMLNode(l[Index], Owner.Document);
		}
	}

	/// <summary>TXMLDocument: an XML document read from and saved to a file.</summary>
	public partial class TXMLDocument : System.ComponentModel.Component, IXMLDocument
	{
		internal XmlDocument Doc = new XmlDocument();
		string version = "1.0", encoding = "UTF-8";
		public string FileName;

		/// <summary>
		/// The owner is ignored, unlike the VCL, where an owner frees the component it owns.
		/// </summary>
		public TXMLDocument(System.ComponentModel.Component AOwner) { }
		/// <summary>Opens the document in the file (as the VCL's constructor with a file name does).</summary>
		public TXMLDocument(string FileName) { this.FileName = FileName; LoadFromFile(FileName); }

		public IXMLNode DocumentElement => TXMLNode.Wrap(Doc.DocumentElement, this);
		public bool Active { get; set; }
		/// <summary>
		/// Only the flag changes here; in the VCL, setting Active false releases the DOM.
		/// </summary>
		public void SetActive(bool Value) { Active = Value; }
		public void SetVersion(string Value) { version = Value; }
		public void SetEncoding(string Value) { encoding = Value; }
		public IXMLNode AddChild(string TagName, string NamespaceURI)
		{
			var e = string.IsNullOrEmpty(NamespaceURI) ? Doc.CreateElement(TagName) : Doc.CreateElement(TagName, NamespaceURI);
			if (Doc.DocumentElement != null) Doc.RemoveChild(Doc.DocumentElement);
			Doc.AppendChild(e);
			return new TXMLNode(e, this);
		}
		public void SaveToFile(string FileName)
		{
			if (!(Doc.FirstChild is XmlDeclaration)) Doc.InsertBefore(Doc.CreateXmlDeclaration(version, encoding, null), Doc.FirstChild);
			Doc.Save(FileName);
		}
		public void LoadFromFile(string FileName) { Doc = new XmlDocument(); Doc.Load(FileName); Active = true; }
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class XmlIntf { }
	public sealed partial class XmlDoc { }
}
