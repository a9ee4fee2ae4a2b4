// Stand-in for Borland.Vcl.XMLIntf / Borland.Vcl.XMLDoc (the VCL's DOM interfaces and TXMLDocument),
// over System.Xml: nodes, node lists and attributes that 021 and its callers use.
using System;
using System.Xml;

namespace Borland.Vcl
{
	public enum TNodeType { ntReserved, ntElement, ntAttribute, ntText, ntCData, ntEntityRef, ntEntity, ntProcessingInstr, ntComment, ntDocument, ntDocType, ntDocFragment, ntNotation }

	public partial interface IXMLNode
	{
		string GetNodeName();
		TNodeType GetNodeType();
		string GetText();
		void SetText(string Value);
		object GetNodeValue();
		void SetNodeValue(object Value);
		IXMLNodeList GetChildNodes();
		IXMLNodeList GetAttributeNodes();
		object GetAttribute(string AttrName);
		void SetAttribute(string AttrName, object Value);
		bool HasAttribute(string Name);
		bool GetHasChildNodes();
		bool GetIsTextElement();
		IXMLNode AddChild(string TagName);
		IXMLNode AddChild(string TagName, int Index);
		IXMLNode GetParentNode();
		IXMLDocument GetOwnerDocument();
		string GetXML();
	}

	public partial interface IXMLNodeList
	{
		int GetCount();
		IXMLNode Get(int Index);
		IXMLNode GetNode(int Index);
		IXMLNode FindNode(string NodeName);
		int IndexOf(IXMLNode Node);
		int Delete(int Index);
		int Remove(IXMLNode Node);
		int Add(IXMLNode Node);
		void Clear();
		IXMLNode First();
		IXMLNode Last();
	}

	public partial interface IXMLDocument
	{
		IXMLNode GetDocumentElement();
		IXMLNode DocumentElement { get; }
		void SetActive(bool Value);
		void SetVersion(string Value);
		void SetEncoding(string Value);
		IXMLNode AddChild(string TagName, string NamespaceURI);
		void SaveToFile(string FileName);
		void LoadFromFile(string FileName);
		string GetXML();
	}

	/// <summary>A DOM node over a System.Xml node (element, attribute or text).</summary>
	public partial class TXMLNode : IXMLNode
	{
		internal readonly XmlNode Node;
		internal readonly TXMLDocument Document;
		public TXMLNode(XmlNode Node, TXMLDocument Document) { this.Node = Node; this.Document = Document; }

		internal static IXMLNode Wrap(XmlNode N, TXMLDocument D) => N == null ? null : new TXMLNode(N, D);
		public string GetNodeName() => Node.Name;
		public TNodeType GetNodeType() => Node.NodeType switch
		{
			XmlNodeType.Element => TNodeType.ntElement, XmlNodeType.Attribute => TNodeType.ntAttribute,
			XmlNodeType.Text => TNodeType.ntText, XmlNodeType.CDATA => TNodeType.ntCData,
			XmlNodeType.Comment => TNodeType.ntComment, XmlNodeType.Document => TNodeType.ntDocument,
			_ => TNodeType.ntReserved,
		};
		public string GetText() => Node.InnerText;
		public void SetText(string Value) { Node.InnerText = Value ?? ""; }
		public object GetNodeValue() => Node is XmlElement ? Node.InnerText : Node.Value;
		public void SetNodeValue(object Value) { var s = Value == null ? "" : Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture); if (Node is XmlElement) Node.InnerText = s; else Node.Value = s; }
		public IXMLNodeList GetChildNodes() => new TXMLNodeList(this, false);
		public IXMLNodeList GetAttributeNodes() => new TXMLNodeList(this, true);
		public object GetAttribute(string AttrName) => (Node as XmlElement)?.GetAttributeNode(AttrName)?.Value;
		public void SetAttribute(string AttrName, object Value) =>
			((XmlElement)Node).SetAttribute(AttrName, Value == null ? "" : Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture));
		public bool HasAttribute(string Name) => (Node as XmlElement)?.HasAttribute(Name) ?? false;
		public bool GetHasChildNodes() => Node.HasChildNodes;
		public bool GetIsTextElement() => Node.ChildNodes.Count == 1 && Node.FirstChild is XmlText;
		public IXMLNode AddChild(string TagName) => AddChild(TagName, -1);
		public IXMLNode AddChild(string TagName, int Index)
		{
			var e = Node.OwnerDocument.CreateElement(TagName);
			var elements = new TXMLNodeList(this, false);
			if (Index < 0 || Index >= elements.GetCount()) Node.AppendChild(e);
			else Node.InsertBefore(e, ((TXMLNode)elements.Get(Index)).Node);
			return new TXMLNode(e, Document);
		}
		public IXMLNode GetParentNode() => Wrap(Node.ParentNode is XmlDocument ? null : Node.ParentNode, Document);
		public IXMLDocument GetOwnerDocument() => Document;
		public string GetXML() => Node.OuterXml;
		public override bool Equals(object o) => o is TXMLNode n && n.Node == Node;
		public override int GetHashCode() => Node.GetHashCode();
	}

	/// <summary>The element children (or the attributes) of a node.</summary>
	public partial class TXMLNodeList : IXMLNodeList
	{
		readonly TXMLNode Owner; readonly bool Attributes;
		public TXMLNodeList(TXMLNode Owner, bool Attributes) { this.Owner = Owner; this.Attributes = Attributes; }

		System.Collections.Generic.List<XmlNode> Items()
		{
			var l = new System.Collections.Generic.List<XmlNode>();
			if (Attributes) { if (Owner.Node.Attributes != null) foreach (XmlNode a in Owner.Node.Attributes) l.Add(a); }
			else foreach (XmlNode c in Owner.Node.ChildNodes) if (c is XmlElement) l.Add(c);
			return l;
		}
		public int Count => GetCount();
		public int GetCount() => Items().Count;
		public IXMLNode Get(int Index)
		{
			var l = Items();
			if (Index < 0 || Index >= l.Count) throw new ArgumentOutOfRangeException(nameof(Index), "List index out of bounds (" + Index + ")");
			return new TXMLNode(l[Index], Owner.Document);
		}
		public IXMLNode GetNode(int Index) => Get(Index);
		public IXMLNode this[int Index] => Get(Index);
		public IXMLNode FindNode(string NodeName) => TXMLNode.Wrap(Items().Find(n => n.Name == NodeName), Owner.Document);
		public int IndexOf(IXMLNode Node) => Items().IndexOf((Node as TXMLNode)?.Node);
		public int Delete(int Index) { var l = Items(); if (Index < 0 || Index >= l.Count) return -1; Remove(l[Index]); return Index; }
		public int Remove(IXMLNode Node) { int i = IndexOf(Node); if (i >= 0) Remove(((TXMLNode)Node).Node); return i; }
		void Remove(XmlNode n) { if (n is XmlAttribute a) Owner.Node.Attributes.Remove(a); else Owner.Node.RemoveChild(n); }
		public int Add(IXMLNode Node) { Owner.Node.AppendChild(Owner.Node.OwnerDocument.ImportNode(((TXMLNode)Node).Node, true)); return GetCount() - 1; }
		public void Clear() { foreach (var n in Items()) Remove(n); }
		public IXMLNode First() => GetCount() == 0 ? null : Get(0);
		public IXMLNode Last() => GetCount() == 0 ? null : Get(GetCount() - 1);
	}

	/// <summary>TXMLDocument: an XML document read from and saved to a file.</summary>
	public partial class TXMLDocument : System.ComponentModel.Component, IXMLDocument
	{
		internal XmlDocument Doc = new XmlDocument();
		string version = "1.0", encoding = "UTF-8";
		public string FileName;

		public TXMLDocument(System.ComponentModel.Component AOwner) { }
		/// <summary>Opens the document in the file (as the VCL's constructor with a file name does).</summary>
		public TXMLDocument(string FileName) { this.FileName = FileName; LoadFromFile(FileName); }

		public IXMLNode DocumentElement => TXMLNode.Wrap(Doc.DocumentElement, this);
		public IXMLNode GetDocumentElement() => DocumentElement;
		public bool Active { get; set; }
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
		public IXMLNode AddChild(string TagName) => AddChild(TagName, "");
		public void SaveToFile(string FileName)
		{
			if (!(Doc.FirstChild is XmlDeclaration)) Doc.InsertBefore(Doc.CreateXmlDeclaration(version, encoding, null), Doc.FirstChild);
			Doc.Save(FileName);
		}
		public void LoadFromFile(string FileName) { Doc = new XmlDocument(); Doc.Load(FileName); Active = true; }
		public string GetXML() => Doc.OuterXml;
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class XmlIntf { }
	public sealed partial class XmlDoc { }
}
