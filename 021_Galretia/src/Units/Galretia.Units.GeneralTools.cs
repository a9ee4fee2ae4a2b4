using System;
using System.Globalization;
using System.Xml;
using Borland.Vcl;
using GalreTia;

namespace Galretia.Units
{
	/// <summary>
	/// The unit Galretia.GeneralTools: number and string helpers, and the XML helpers in pairs, one for
	/// NativeXml's TXmlNode (names without suffix) and one for the VCL's IXMLNode (the -Object and
	/// -File names). Element names are written and looked up in upper case while ConvertNamesToUpper is
	/// set. An index of -1 names the first child of that name (created on write when missing); an index
	/// of 0 or more names that occurrence on read and adds a new child on write (list items).
	/// </summary>
	public sealed partial class GeneralTools
	{
		/// <summary>
		/// This setting is global and read at every lookup and write, so it must have the same
		/// value when a file is read as when it was written. "RADIUS", written while it is set, is
		/// not found as "Radius" once it is cleared, and that read gives the default. Attribute
		/// names are never converted.
		/// </summary>
		public static bool ConvertNamesToUpper = true;

		/// <summary>
		/// Sets up TBDTaalBox's lock object when GeneralTools is first used.
		/// </summary>
		static GeneralTools()
		{
			TBDTaalBox._lock = new object();
		}

		// ---- numbers and strings

		/// <summary>True when a and b differ by no more than precision.</summary>
		public static bool CompareReal(double a, double b, double precision = 1E-6) => System.Math.Abs(a - b) <= precision;

		/// <summary>True when a exceeds b by more than precision.</summary>
		public static bool IsGreaterThan(double a, double b, double precision = 1E-6) => a - b > precision;

		/// <summary>
		/// Each coordinate must lie within precision, bound included: (1, 2) and (1.0000005, 2)
		/// match at 1E-6.
		/// </summary>
		public static bool CompareDoubleXY(doublexy a, doublexy b, double precision) => CompareReal(a.x, b.x, precision) && CompareReal(a.y, b.y, precision);

		public static bool CompareDoubleXYZ(doublexyz a, doublexyz b, double precision) =>
			CompareReal(a.x, b.x, precision) && CompareReal(a.y, b.y, precision) && CompareReal(a.z, b.z, precision);

		/// <summary>Reads a number written with a point or a comma as decimal separator.</summary>
		public static double StringToFloat(string value) =>
			double.Parse((value ?? "").Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);

		/// <summary>True when value is a number; with AcceptBothSeparators a comma may stand for the point.</summary>
		public static bool IsDouble(string value, bool AcceptBothSeparators)
		{
			var s = (value ?? "").Trim();
			// Without AcceptBothSeparators, "1,5" is rejected because NumberStyles.Float allows no
			// thousands separator; with it, the text reads as 1.5.
			if (AcceptBothSeparators) s = s.Replace(',', '.');
			return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _);
		}

		public static bool IsInteger(string value) => int.TryParse((value ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out _);

		public static string ToUpperCase(string value) => (value ?? "").ToUpperInvariant();

		/// <summary>The parts of value between the separators, empty parts kept.</summary>
		public static TStringList SplitString(string value, char separator)
		{
			// A null value gives one empty part; "a,,b" gives a, an empty part and b.
			var result = new TStringList();
			foreach (var part in (value ?? "").Split(separator)) result.Add(part);
			return result;
		}

		/// <summary>
		/// The enum value is used as the character code and is upper-cased invariantly when
		/// upperCase is set.
		/// </summary>
		public static char GreekChar(EGreekLetters letter, bool upperCase) =>
			upperCase ? char.ToUpperInvariant((char)letter) : (char)letter;

		/// <summary>
		/// Day first, with a four-digit year and a 24-hour clock; the invariant culture keeps / and
		/// : as separators whatever the system settings.
		/// </summary>
		public static string DateTimeToString(DateTime value) => value.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);

		/// <summary>Starts the program with the command line and waits for it to end; exitCode is its exit code.</summary>
		public static bool RunAppAndWait(string fileName, string commandLine, ref int exitCode)
		{
			// Any exception while starting or waiting, such as for a missing file, returns false
			// and leaves exitCode unchanged. The call blocks until the program ends.
			try
			{
				using (var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(fileName, commandLine ?? "") { UseShellExecute = false }))
				{
					p.WaitForExit();
					exitCode = p.ExitCode;
					return true;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		// ---- XML: names and nodes

		static string XName(string name) => ConvertNamesToUpper ? name.ToUpperInvariant() : name;

		/// <summary>
		/// With index -1 the first element of that name is returned. Otherwise k counts only
		/// elements of that name, so children A, B, A with index 1 give the second A. A null parent
		/// gives null, which makes every reader fall back to its default.
		/// </summary>
		static XmlElement Find(XmlNode parent, string name, int index)
		{
			if (parent == null) return null;
			string n = XName(name);
			int k = 0;
			foreach (XmlNode c in parent.ChildNodes)
				if (c is XmlElement e && e.Name == n && (index < 0 || k++ == index)) return e;
			return null;
		}

		/// <summary>
		/// Counts element children of any name, skipping text and comments, so index 2 of A, B, C
		/// returns C.
		/// </summary>
		static XmlElement Child(XmlNode parent, int index)
		{
			int k = 0;
			foreach (XmlNode c in parent.ChildNodes)
				if (c is XmlElement e && k++ == index) return e;
			return null;
		}

		/// <summary>
		/// Index -1 reuses the first child of that name and appends only when there is none; an
		/// index of 0 or more always appends. The parent must be non-null and belong to a document,
		/// because the new element comes from its OwnerDocument.
		/// </summary>
		static XmlElement Set(XmlNode parent, string name, int index)
		{
			var e = index < 0 ? Find(parent, name, -1) : null;
			return e ?? (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(XName(name)));
		}

		/// <summary>
		/// Null means there is no such element. An element that is present but empty gives "",
		/// which the string readers return instead of their default.
		/// </summary>
		static string ReadText(XmlNode parent, string name, int index) => Find(parent, name, index)?.InnerText;

		static void WriteText(XmlNode parent, string name, string value, int index) => Set(parent, name, index).InnerText = value ?? "";

		/// <summary>
		/// A missing attribute or a non-element node gives null, so the attribute readers return
		/// their default.
		/// </summary>
		static string Attr(XmlNode node, string name) => (node as XmlElement)?.GetAttributeNode(name)?.Value;

		/// <summary>
		/// Doubles use the round-trip "R" form, so 0.1 is written as 0.1 and reads back as the same
		/// double; booleans become True or False.
		/// </summary>
		static string Format(object value) => value is double d ? d.ToString("R", CultureInfo.InvariantCulture)
			: value is bool b ? (b ? "True" : "False") : System.Convert.ToString(value, CultureInfo.InvariantCulture);

		/// <summary>
		/// A comma is taken as the decimal point; null, or text that is not a number such as "abc",
		/// gives def.
		/// </summary>
		static double ToDouble(string s, double def) =>
			s != null && double.TryParse(s.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : def;

		static int ToInteger(string s, int def) => s != null && int.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : def;

		/// <summary>
		/// Case and surrounding spaces are ignored, and -1 also counts as true; any other text,
		/// such as "yes", gives def.
		/// </summary>
		static bool ToBoolean(string s, bool def)
		{
			switch ((s ?? "").Trim().ToUpperInvariant())
			{
				case "TRUE": case "-1": case "1": return true;
				case "FALSE": case "0": return false;
				default: return def;
			}
		}

		static XmlNode N(TXmlNode node) => node?.Element;
		/// <summary>
		/// An IXMLNode that is not a TXMLNode unwraps to null, so reads through it give their
		/// defaults.
		/// </summary>
		static XmlNode N(IXMLNode node) => (node as TXMLNode)?.Node;
		static TXmlNode T(XmlElement e) => e == null ? null : new TXmlNode(e);
		/// <summary>
		/// The wrapper for a child shares the owner's document; a null element stays null.
		/// </summary>
		static IXMLNode I(XmlElement e, IXMLNode owner) => e == null ? null : new TXMLNode(e, (owner as TXMLNode)?.Document);

		// ---- XML: TXmlNode (NativeXml)

		public static TXmlNode SetXMLChild(TXmlNode parent, string name, int index) => T(Set(N(parent), name, index));

		/// <summary>
		/// Takes the first child of that name; found reports whether it exists, and the returned
		/// node is null when it does not.
		/// </summary>
		public static TXmlNode GetXMLChild(TXmlNode parent, string name, ref bool found)
		{
			var e = Find(N(parent), name, -1);
			found = e != null;
			return T(e);
		}

		/// <summary>
		/// The position counts element children of any name, as in Child; a null parent gives not
		/// found.
		/// </summary>
		public static TXmlNode GetXMLChildWithIndex(TXmlNode parent, int index, ref bool found)
		{
			var e = N(parent) == null ? null : Child(N(parent), index);
			found = e != null;
			return T(e);
		}

		public static double ReadDoubleInXML(TXmlNode parent, string name, double def = 0, int index = -1) => ToDouble(ReadText(N(parent), name, index), def);
		public static int ReadIntegerInXML(TXmlNode parent, string name, int def = 0, int index = -1) => ToInteger(ReadText(N(parent), name, index), def);
		public static string ReadStringInXML(TXmlNode parent, string name, string def = "", int index = -1) => ReadText(N(parent), name, index) ?? def;
		public static bool ReadBooleanInXML(TXmlNode parent, string name, bool def = false, int index = -1) => ToBoolean(ReadText(N(parent), name, index), def);
		public static void WriteDoubleInXML(TXmlNode parent, string name, double value, int index = -1) => WriteText(N(parent), name, Format(value), index);
		public static void WriteIntegerInXML(TXmlNode parent, string name, int value, int index = -1) => WriteText(N(parent), name, Format(value), index);
		public static void WriteStringInXML(TXmlNode parent, string name, string value, int index = -1) => WriteText(N(parent), name, value, index);
		public static void WriteBooleanInXML(TXmlNode parent, string name, bool value, int index = -1) => WriteText(N(parent), name, Format(value), index);

		public static void WriteAttributeInXML(TXmlNode node, string name, object value) => node.Element.SetAttribute(name, Format(value));
		public static int ReadIntegerAttributeInXML(TXmlNode node, string name, int def) => ToInteger(Attr(N(node), name), def);
		public static double ReadDoubleAttributeInXML(TXmlNode node, string name, double def) => ToDouble(Attr(N(node), name), def);
		public static string ReadStringAttributeInXML(TXmlNode node, string name, string def) => Attr(N(node), name) ?? def;
		/// <summary>
		/// A missing attribute, or text that is not a GUID, gives def.
		/// </summary>
		public static Guid ReadGuidAttributeInXML(TXmlNode node, string name, Guid def) => Guid.TryParse(Attr(N(node), name), out var g) ? g : def;

		// ---- XML: IXMLNode (VCL)

		public static IXMLNode SetXMLChildObject(IXMLNode parent, string name, int index = -1) => I(Set(N(parent), name, index), parent);

		public static IXMLNode GetXMLChildObject(IXMLNode parent, string name, ref bool found)
		{
			var e = Find(N(parent), name, -1);
			found = e != null;
			return I(e, parent);
		}

		public static IXMLNode GetXMLChildObjectWithIndex(IXMLNode parent, int index, ref bool found)
		{
			var e = N(parent) == null ? null : Child(N(parent), index);
			found = e != null;
			return I(e, parent);
		}

		public static double ReadDoubleInXMLFile(IXMLNode parent, string name, double def = 0, int index = -1) => ToDouble(ReadText(N(parent), name, index), def);
		public static int ReadIntegerInXMLFile(IXMLNode parent, string name, int def = 0, int index = -1) => ToInteger(ReadText(N(parent), name, index), def);
		public static string ReadStringInXMLFile(IXMLNode parent, string name, string def = "", int index = -1) => ReadText(N(parent), name, index) ?? def;
		public static bool ReadBooleanInXMLFile(IXMLNode parent, string name, bool def = false, int index = -1) => ToBoolean(ReadText(N(parent), name, index), def);
		public static void WriteDoubleInXMLFile(IXMLNode parent, string name, double value, int index = -1) => WriteText(N(parent), name, Format(value), index);
		public static void WriteIntegerInXMLFile(IXMLNode parent, string name, int value, int index = -1) => WriteText(N(parent), name, Format(value), index);
		public static void WriteStringInXMLFile(IXMLNode parent, string name, string value, int index = -1) => WriteText(N(parent), name, value, index);
		public static void WriteBooleanInXMLFile(IXMLNode parent, string name, bool value, int index = -1) => WriteText(N(parent), name, Format(value), index);

		public static void WriteAttributeInXMLFile(IXMLNode node, string name, object value) => ((XmlElement)N(node)).SetAttribute(name, Format(value));
		public static int ReadIntegerAttributeInXMLFile(IXMLNode node, string name, int def) => ToInteger(Attr(N(node), name), def);
		public static double ReadDoubleAttributeInXMLFile(IXMLNode node, string name, double def) => ToDouble(Attr(N(node), name), def);
		public static string ReadStringAttributeInXMLFile(IXMLNode node, string name, string def) => Attr(N(node), name) ?? def;
		public static Guid ReadGuidAttributeInXMLFile(IXMLNode node, string name, Guid def) => Guid.TryParse(Attr(N(node), name), out var g) ? g : def;
	}
}
