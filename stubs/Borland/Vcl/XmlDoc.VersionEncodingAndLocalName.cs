// Stand-in for the Borland VCL XmlDoc unit of Delphi for .NET: TXMLDocument's Version and Encoding
// properties, as 021 (Galretia) sets them (they go into the XML declaration on save), LoadFromXML, and IXMLNode.GetLocalName.
namespace Borland.Vcl
{
	public partial class TXMLDocument
	{
		public string Version { get => version; set => SetVersion(value); }
		public string Encoding { get => encoding; set => SetEncoding(value); }
		public void LoadFromXML(string XML) { Doc = new System.Xml.XmlDocument(); Doc.LoadXml(XML); Active = true; }
	}

	public partial interface IXMLNode
	{
		/// <summary>The node's name without its namespace prefix.</summary>
		string GetLocalName();
	}

	public partial class TXMLNode
	{
		public string GetLocalName() => Node.LocalName;
	}
}
