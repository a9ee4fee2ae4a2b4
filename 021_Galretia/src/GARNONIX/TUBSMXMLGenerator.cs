using System;
using GalreTia.Gateway.Client.Delphi;
using GalreTia.Gateway.Contracts.Remoting;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace GalreTia.UBSM
{
    [TUnitName("GalreTia.UBSM.XML")]	
    public partial class TUBSMXMLGenerator
	{
		[TMethod(0x0004)]
		public static void ReadGuidMapItemFromXMLFile(ha Self, GalreTia.UBSM.General.GuidMapItem itm, Borland.Vcl.IXMLNode ParentObject)
		{
			// A default instance is built only to supply fallback values for fields missing from
			// the node, which is how fields skipped by the writer for being equal to their
			// defaults come back on read.
			GalreTia.UBSM.General.GuidMapItem itmdefault = new GalreTia.UBSM.General.GuidMapItem();

			// new Guid throws on a string that is not in a Guid format, so a malformed BaseID or
			// ReplacedWith value aborts the read rather than falling back to the default. The
			// default is used only when the helper returns it, which the fallback argument
			// supplies from a freshly constructed item.
			itm.BaseID = new Guid(Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "BaseID", itmdefault.BaseID.ToString(), -1));
			itm.ReplacedWith = new Guid(Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "ReplacedWith", itmdefault.ReplacedWith.ToString(), -1));
		}

		/// <summary>
		/// Writes a SectionPropertyGroup to a TXmlNode. This overload and the IXMLNode one below
		/// must write identical names and structure, because either reader may load what either
		/// writer produced.
		/// </summary>
		[TMethod(0x0004)]
		public static void WriteSectionPropertyGroupInXMLFile(ha Self, GalreTia.UBSM.Analysis.SectionPropertyGroup itm, TXmlNode ParentObject)
		{
			int i;
			TXmlNode XMLChild;
			// Every field is compared against a freshly constructed default, and only differing
			// fields are written. The reader must use the same defaults, or values equal to the
			// default are restored wrongly.
			GalreTia.UBSM.Analysis.SectionPropertyGroup itmdefault = new GalreTia.UBSM.Analysis.SectionPropertyGroup();

			if (!AreEqual(Self, itm.ID, itmdefault.ID)) Galretia.Units.GeneralTools.WriteAttributeInXML(ParentObject, "ID", itm.ID);
			if (!AreEqual(Self, itm.Standard, itmdefault.Standard)) Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "Standard", TypInfo.GetEnumName(typeof(GalreTia.UBSM.General.Standards), (int)itm.Standard), -1);
			// A list that differs from the default but is empty writes nothing at all, so on read
			// it comes back empty, the same as a missing node. Both checks are needed: AreEqual
			// alone could let an empty list through and produce an empty container node.
			if (!AreEqual(Self, itm.MaterialOverrides, itmdefault.MaterialOverrides))
				if (itm.MaterialOverrides.Count > 0)
				{
					TXmlNode XMLChildList = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "MaterialOverrides", -1);
					// Each item is written under the list node with its position as index, so the
					// reader can walk the children in order and rebuild the list in the same
					// order.
					for (i = 0; i <= itm.MaterialOverrides.Count - 1; ++i)
					{
						XMLChild = Galretia.Units.GeneralTools.SetXMLChild(XMLChildList, "GuidMapItem", i);
						WriteGuidMapItemInXMLFile(Self, itm.MaterialOverrides[i], XMLChild);
					}
				}

			if (!AreEqual(Self, itm.Description, itmdefault.Description))
			{
				// The Description child is created before its content is written; the aliased
				// string writer fills that child rather than the parent.
				XMLChild = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Description", -1);
				WriteAliasedStringInXMLFile(Self, itm.Description, XMLChild);
			}

			if (!AreEqual(Self, itm.UserDefined, itmdefault.UserDefined)) Galretia.Units.GeneralTools.WriteBooleanInXML(ParentObject, "UserDefined", itm.UserDefined, -1);
			if (!AreEqual(Self, itm.Values, itmdefault.Values))
				if (itm.Values.Count > 0)
				{
					TXmlNode XMLChildList = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Values", -1);
					for (i = 0; i <= itm.Values.Count - 1; ++i)
					{
						XMLChild = Galretia.Units.GeneralTools.SetXMLChild(XMLChildList, "PropertyValue", i);
						WritePropertyValueInXMLFile(Self, itm.Values[i], XMLChild);
					}
				}

			if (!AreEqual(Self, itm.Flags, itmdefault.Flags))
				if (itm.Flags.Count > 0)
				{
					TXmlNode XMLChildList = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Flags", -1);
					for (i = 0; i <= itm.Flags.Count - 1; ++i)
					{
						XMLChild = Galretia.Units.GeneralTools.SetXMLChild(XMLChildList, "PropertyFlag", i);
						WritePropertyFlagInXMLFile(Self, itm.Flags[i], XMLChild);
					}
				}

			if (!AreEqual(Self, itm.Texts, itmdefault.Texts))
				if (itm.Texts.Count > 0)
				{
					TXmlNode XMLChildList = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Texts", -1);
					for (i = 0; i <= itm.Texts.Count - 1; ++i)
					{
						XMLChild = Galretia.Units.GeneralTools.SetXMLChild(XMLChildList, "PropertyText", i);
						WritePropertyTextInXMLFile(Self, itm.Texts[i], XMLChild);
					}
				}

			if (!AreEqual(Self, itm.Functions, itmdefault.Functions))
				if (itm.Functions.Count > 0)
				{
					TXmlNode XMLChildList = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Functions", -1);
					for (i = 0; i <= itm.Functions.Count - 1; ++i)
					{
						XMLChild = Galretia.Units.GeneralTools.SetXMLChild(XMLChildList, "PropertyFunction", i);
						WritePropertyFunctionInXMLFile(Self, itm.Functions[i], XMLChild);
					}
				}
		}

		/// <summary>
		/// IXMLNode counterpart of the writer above; element and attribute names must stay in step
		/// with it and with both readers.
		/// </summary>
		[TMethod(0x0004)]
		public static void WriteSectionPropertyGroupInXMLFile(ha Self, GalreTia.UBSM.Analysis.SectionPropertyGroup itm, Borland.Vcl.IXMLNode ParentObject)
		{
			int i;
			GalreTia.UBSM.Analysis.SectionPropertyGroup itmdefault = new GalreTia.UBSM.Analysis.SectionPropertyGroup();

			if (!AreEqual(Self, itm.ID, itmdefault.ID)) Galretia.Units.GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);
			if (!AreEqual(Self, itm.Standard, itmdefault.Standard)) Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "Standard", TypInfo.GetEnumName(typeof(GalreTia.UBSM.General.Standards), (int)itm.Standard), -1);
			if (!AreEqual(Self, itm.MaterialOverrides, itmdefault.MaterialOverrides))
				if (itm.MaterialOverrides.Count > 0)
				{
					Borland.Vcl.IXMLNode XMLChildList = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "MaterialOverrides", -1);
					for (i = 0; i <= itm.MaterialOverrides.Count - 1; ++i)
					{
						Borland.Vcl.IXMLNode XMLChild = Galretia.Units.GeneralTools.SetXMLChildObject(XMLChildList, "GuidMapItem", i);
						WriteGuidMapItemInXMLFile(Self, itm.MaterialOverrides[i], XMLChild);
					}
				}

			if (!AreEqual(Self, itm.Description, itmdefault.Description))
			{
				Borland.Vcl.IXMLNode XMLChild = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Description", -1);
				WriteAliasedStringInXMLFile(Self, itm.Description, XMLChild);
			}

			if (!AreEqual(Self, itm.UserDefined, itmdefault.UserDefined)) Galretia.Units.GeneralTools.WriteBooleanInXMLFile(ParentObject, "UserDefined", itm.UserDefined, -1);
			if (!AreEqual(Self, itm.Values, itmdefault.Values))
				if (itm.Values.Count > 0)
				{
					Borland.Vcl.IXMLNode XMLChildList = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Values", -1);
					for (i = 0; i <= itm.Values.Count - 1; ++i)
					{
						Borland.Vcl.IXMLNode XMLChild = Galretia.Units.GeneralTools.SetXMLChildObject(XMLChildList, "PropertyValue", i);
						WritePropertyValueInXMLFile(Self, itm.Values[i], XMLChild);
					}
				}

			if (!AreEqual(Self, itm.Flags, itmdefault.Flags))
				if (itm.Flags.Count > 0)
				{
					Borland.Vcl.IXMLNode XMLChildList = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Flags", -1);
					for (i = 0; i <= itm.Flags.Count - 1; ++i)
					{
						Borland.Vcl.IXMLNode XMLChild = Galretia.Units.GeneralTools.SetXMLChildObject(XMLChildList, "PropertyFlag", i);
						WritePropertyFlagInXMLFile(Self, itm.Flags[i], XMLChild);
					}
				}

			if (!AreEqual(Self, itm.Texts, itmdefault.Texts))
				if (itm.Texts.Count > 0)
				{
					Borland.Vcl.IXMLNode XMLChildList = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Texts", -1);
					for (i = 0; i <= itm.Texts.Count - 1; ++i)
					{
						Borland.Vcl.IXMLNode XMLChild = Galretia.Units.GeneralTools.SetXMLChildObject(XMLChildList, "PropertyText", i);
						WritePropertyTextInXMLFile(Self, itm.Texts[i], XMLChild);
					}
				}

			if (!AreEqual(Self, itm.Functions, itmdefault.Functions))
				if (itm.Functions.Count > 0)
				{
					Borland.Vcl.IXMLNode XMLChildList = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Functions", -1);
					for (i = 0; i <= itm.Functions.Count - 1; ++i)
					{
						Borland.Vcl.IXMLNode XMLChild = Galretia.Units.GeneralTools.SetXMLChildObject(XMLChildList, "PropertyFunction", i);
						WritePropertyFunctionInXMLFile(Self, itm.Functions[i], XMLChild);
					}
				}
		}

		/// <summary>
		/// Reads a SectionPropertyGroup from a TXmlNode. Scalars that are absent take the default
		/// instance's values, and absent list nodes leave the lists as they were.
		/// </summary>
		[TMethod(0x0004)]
		public static void ReadSectionPropertyGroupFromXMLFile(ha Self, GalreTia.UBSM.Analysis.SectionPropertyGroup itm, TXmlNode ParentObject)
		{
			int i;
			TXmlNode XMLChildList;
			object o;
			TXmlNode XMLChild;
			GalreTia.UBSM.Analysis.SectionPropertyGroup itmdefault = new GalreTia.UBSM.Analysis.SectionPropertyGroup();

			itm.ID = Galretia.Units.GeneralTools.ReadIntegerAttributeInXML(ParentObject, "ID", itmdefault.ID);
			bool found = default(bool);
			// The fallback is the enum name of the default Standard, which keeps Enum.Parse
			// working when the node is absent, because absence is what the writer produces for a
			// default value.
			string sValue = Galretia.Units.GeneralTools.ReadStringInXML(ParentObject, "Standard", TypInfo.GetEnumName(typeof(GalreTia.UBSM.General.Standards), (int)itmdefault.Standard), -1);
			// Enum.Parse throws if the stored name does not match a member of Standards, so
			// renaming an enum member breaks loading of files that were written with the old name.
			// The name is written through TypInfo.GetEnumName, so the write and read sides must
			// keep using names, not numeric values.
			itm.Standard = (GalreTia.UBSM.General.Standards)Enum.Parse(typeof(GalreTia.UBSM.General.Standards), sValue);
			XMLChildList = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "MaterialOverrides", ref found);
			if (found)
				for (i = 0; i <= XMLChildList.NodeCount - 1; ++i)
				{
					// Each child is fetched by position, so the element name written for list
					// items (GuidMapItem here) is not checked on read; any child node under the
					// list node is read as an item of this list type.
					XMLChild = Galretia.Units.GeneralTools.GetXMLChildWithIndex(XMLChildList, i, ref found);
					if (found)
					{
						o = new GalreTia.UBSM.General.GuidMapItem();
						ReadGuidMapItemFromXMLFile(Self, o as GalreTia.UBSM.General.GuidMapItem, XMLChild);
						// Items are appended, not replaced, so reading into an object whose lists
						// already hold entries leaves the old entries in place and adds the file's
						// entries after them. Callers are expected to pass a fresh or cleared
						// object.
						itm.MaterialOverrides.Add(o as GalreTia.UBSM.General.GuidMapItem);
					}
				}

			XMLChildList = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Description", ref found);
			if (found)
				ReadAliasedStringFromXMLFile(Self, itm.Description, XMLChildList);

			itm.UserDefined = Galretia.Units.GeneralTools.ReadBooleanInXML(ParentObject, "UserDefined", itmdefault.UserDefined, -1);
			XMLChildList = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Values", ref found);
			if (found)
				for (i = 0; i <= XMLChildList.NodeCount - 1; ++i)
				{
					XMLChild = Galretia.Units.GeneralTools.GetXMLChildWithIndex(XMLChildList, i, ref found);
					if (found)
					{
						o = new GalreTia.UBSM.Analysis.PropertyValue();
						ReadPropertyValueFromXMLFile(Self, o as GalreTia.UBSM.Analysis.PropertyValue, XMLChild);
						itm.Values.Add(o as GalreTia.UBSM.Analysis.PropertyValue);
					}
				}

			XMLChildList = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Flags", ref found);
			if (found)
				for (i = 0; i <= XMLChildList.NodeCount - 1; ++i)
				{
					XMLChild = Galretia.Units.GeneralTools.GetXMLChildWithIndex(XMLChildList, i, ref found);
					if (found)
					{
						o = new GalreTia.UBSM.Analysis.PropertyFlag();
						ReadPropertyFlagFromXMLFile(Self, o as GalreTia.UBSM.Analysis.PropertyFlag, XMLChild);
						itm.Flags.Add(o as GalreTia.UBSM.Analysis.PropertyFlag);
					}
				}

			XMLChildList = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Texts", ref found);
			if (found)
				for (i = 0; i <= XMLChildList.NodeCount - 1; ++i)
				{
					XMLChild = Galretia.Units.GeneralTools.GetXMLChildWithIndex(XMLChildList, i, ref found);
					if (found)
					{
						o = new GalreTia.UBSM.Analysis.PropertyText();
						ReadPropertyTextFromXMLFile(Self, o as GalreTia.UBSM.Analysis.PropertyText, XMLChild);
						itm.Texts.Add(o as GalreTia.UBSM.Analysis.PropertyText);
					}
				}

			XMLChildList = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Functions", ref found);
			if (found)
				for (i = 0; i <= XMLChildList.NodeCount - 1; ++i)
				{
					XMLChild = Galretia.Units.GeneralTools.GetXMLChildWithIndex(XMLChildList, i, ref found);
					if (found)
					{
						o = new GalreTia.UBSM.Analysis.PropertyFunction();
						ReadPropertyFunctionFromXMLFile(Self, o as GalreTia.UBSM.Analysis.PropertyFunction, XMLChild);
						itm.Functions.Add(o as GalreTia.UBSM.Analysis.PropertyFunction);
					}
				}
		}

		/// <summary>
		/// IXMLNode counterpart of the reader above. The child count comes from
		/// GetChildNodes().GetCount() instead of NodeCount, but the item handling is the same.
		/// </summary>
		[TMethod(0x0004)]
		public static void ReadSectionPropertyGroupFromXMLFile(ha Self, GalreTia.UBSM.Analysis.SectionPropertyGroup itm, Borland.Vcl.IXMLNode ParentObject)
		{
			int i;
			object o;
			// found is shared by every lookup below and is overwritten by each one, so each if
			// tests only the most recent lookup.
			bool found = default(bool);
			GalreTia.UBSM.Analysis.SectionPropertyGroup itmdefault = new GalreTia.UBSM.Analysis.SectionPropertyGroup();

			itm.ID = Galretia.Units.GeneralTools.ReadIntegerAttributeInXMLFile(ParentObject, "ID", itmdefault.ID);
			// Same rule as the other node API: the stored text must be a member name of Standards
			// or Enum.Parse throws.
			string sValue = Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "Standard", TypInfo.GetEnumName(typeof(GalreTia.UBSM.General.Standards), (int)itmdefault.Standard), -1);
			itm.Standard = (GalreTia.UBSM.General.Standards)Enum.Parse(typeof(GalreTia.UBSM.General.Standards), sValue);
			Borland.Vcl.IXMLNode XMLChildList = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "MaterialOverrides", ref found);
			if (found)
				for (i = 0; i <= XMLChildList.GetChildNodes().GetCount() - 1; ++i)
				{
					Borland.Vcl.IXMLNode XMLChild = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(XMLChildList, i, ref found);
					if (found)
					{
						o = new GalreTia.UBSM.General.GuidMapItem();
						ReadGuidMapItemFromXMLFile(Self, o as GalreTia.UBSM.General.GuidMapItem, XMLChild);
						itm.MaterialOverrides.Add(o as GalreTia.UBSM.General.GuidMapItem);
					}
				}

			XMLChildList = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Description", ref found);
			if (found)
				ReadAliasedStringFromXMLFile(Self, itm.Description, XMLChildList);

			itm.UserDefined = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(ParentObject, "UserDefined", itmdefault.UserDefined, -1);
			XMLChildList = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Values", ref found);
			if (found)
				for (i = 0; i <= XMLChildList.GetChildNodes().GetCount() - 1; ++i)
				{
					Borland.Vcl.IXMLNode XMLChild = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(XMLChildList, i, ref found);
					if (found)
					{
						o = new GalreTia.UBSM.Analysis.PropertyValue();
						ReadPropertyValueFromXMLFile(Self, o as GalreTia.UBSM.Analysis.PropertyValue, XMLChild);
						itm.Values.Add(o as GalreTia.UBSM.Analysis.PropertyValue);
					}
				}

			XMLChildList = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Flags", ref found);
			if (found)
				for (i = 0; i <= XMLChildList.GetChildNodes().GetCount() - 1; ++i)
				{
					Borland.Vcl.IXMLNode XMLChild = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(XMLChildList, i, ref found);
					if (found)
					{
						o = new GalreTia.UBSM.Analysis.PropertyFlag();
						ReadPropertyFlagFromXMLFile(Self, o as GalreTia.UBSM.Analysis.PropertyFlag, XMLChild);
						itm.Flags.Add(o as GalreTia.UBSM.Analysis.PropertyFlag);
					}
				}

			XMLChildList = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Texts", ref found);
			if (found)
				for (i = 0; i <= XMLChildList.GetChildNodes().GetCount() - 1; ++i)
				{
					Borland.Vcl.IXMLNode XMLChild = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(XMLChildList, i, ref found);
					if (found)
					{
						o = new GalreTia.UBSM.Analysis.PropertyText();
						ReadPropertyTextFromXMLFile(Self, o as GalreTia.UBSM.Analysis.PropertyText, XMLChild);
						itm.Texts.Add(o as GalreTia.UBSM.Analysis.PropertyText);
					}
				}

			XMLChildList = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Functions", ref found);
			if (found)
				for (i = 0; i <= XMLChildList.GetChildNodes().GetCount() - 1; ++i)
				{
					Borland.Vcl.IXMLNode XMLChild = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(XMLChildList, i, ref found);
					if (found)
					{
						o = new GalreTia.UBSM.Analysis.PropertyFunction();
						ReadPropertyFunctionFromXMLFile(Self, o as GalreTia.UBSM.Analysis.PropertyFunction, XMLChild);
						itm.Functions.Add(o as GalreTia.UBSM.Analysis.PropertyFunction);
					}
				}
		}

		/// <summary>
		/// Writes SectionProperties and, for each group, delegates to the group writer with an
		/// indexed SectionPropertyGroup child.
		/// </summary>
		[TMethod(0x0004)]
		public static void WriteSectionPropertiesInXMLFile(ha Self, GalreTia.UBSM.Analysis.SectionProperties itm, TXmlNode ParentObject)
		{
			GalreTia.UBSM.Analysis.SectionProperties itmdefault = new GalreTia.UBSM.Analysis.SectionProperties();

			if (!AreEqual(Self, itm.ID, itmdefault.ID)) Galretia.Units.GeneralTools.WriteAttributeInXML(ParentObject, "ID", itm.ID);
			// SectionID is stored as text through Guid.ToString, which is the format the reader
			// passes back to new Guid.
			if (!AreEqual(Self, itm.SectionID, itmdefault.SectionID)) Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "SectionID", itm.SectionID.ToString(), -1);
			if (!AreEqual(Self, itm.PropertyGroups, itmdefault.PropertyGroups))
				if (itm.PropertyGroups.Count > 0)
				{
					int i;
					TXmlNode XMLChild;
					TXmlNode XMLChildList = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "PropertyGroups", -1);
					for (i = 0; i <= itm.PropertyGroups.Count - 1; ++i)
					{
						XMLChild = Galretia.Units.GeneralTools.SetXMLChild(XMLChildList, "SectionPropertyGroup", i);
						WriteSectionPropertyGroupInXMLFile(Self, itm.PropertyGroups[i], XMLChild);
					}
				}
		}

		[TMethod(0x0004)]
		public static void WriteSectionPropertiesInXMLFile(ha Self, GalreTia.UBSM.Analysis.SectionProperties itm, Borland.Vcl.IXMLNode ParentObject)
		{
			GalreTia.UBSM.Analysis.SectionProperties itmdefault = new GalreTia.UBSM.Analysis.SectionProperties();

			if (!AreEqual(Self, itm.ID, itmdefault.ID)) Galretia.Units.GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);
			if (!AreEqual(Self, itm.SectionID, itmdefault.SectionID)) Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "SectionID", itm.SectionID.ToString(), -1);
			if (!AreEqual(Self, itm.PropertyGroups, itmdefault.PropertyGroups))
				if (itm.PropertyGroups.Count > 0)
				{
					int i;
					Borland.Vcl.IXMLNode XMLChildList = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "PropertyGroups", -1);
					for (i = 0; i <= itm.PropertyGroups.Count - 1; ++i)
					{
						Borland.Vcl.IXMLNode XMLChild = Galretia.Units.GeneralTools.SetXMLChildObject(XMLChildList, "SectionPropertyGroup", i);
						WriteSectionPropertyGroupInXMLFile(Self, itm.PropertyGroups[i], XMLChild);
					}
				}
		}

		/// <summary>
		/// Reads SectionProperties. PropertyGroups are appended to the existing list in document
		/// order.
		/// </summary>
		[TMethod(0x0004)]
		public static void ReadSectionPropertiesFromXMLFile(ha Self, GalreTia.UBSM.Analysis.SectionProperties itm, TXmlNode ParentObject)
		{
			int i;
			TXmlNode XMLChildList;
			object o;
			TXmlNode XMLChild;
			GalreTia.UBSM.Analysis.SectionProperties itmdefault = new GalreTia.UBSM.Analysis.SectionProperties();

			itm.ID = Galretia.Units.GeneralTools.ReadIntegerAttributeInXML(ParentObject, "ID", itmdefault.ID);
			// A SectionID string that is not a valid Guid makes the constructor throw, so a
			// damaged value stops the whole read.
			itm.SectionID = new Guid(Galretia.Units.GeneralTools.ReadStringInXML(ParentObject, "SectionID", itmdefault.SectionID.ToString(), -1));
			bool found = default(bool);
			XMLChildList = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "PropertyGroups", ref found);
			if (found)
				for (i = 0; i <= XMLChildList.NodeCount - 1; ++i)
				{
					XMLChild = Galretia.Units.GeneralTools.GetXMLChildWithIndex(XMLChildList, i, ref found);
					if (found)
					{
						o = new GalreTia.UBSM.Analysis.SectionPropertyGroup();
						ReadSectionPropertyGroupFromXMLFile(Self, o as GalreTia.UBSM.Analysis.SectionPropertyGroup, XMLChild);
						itm.PropertyGroups.Add(o as GalreTia.UBSM.Analysis.SectionPropertyGroup);
					}
				}
		}

		[TMethod(0x0004)]
		public static void ReadSectionPropertiesFromXMLFile(ha Self, GalreTia.UBSM.Analysis.SectionProperties itm, Borland.Vcl.IXMLNode ParentObject)
		{
			int i;
			object o;
			GalreTia.UBSM.Analysis.SectionProperties itmdefault = new GalreTia.UBSM.Analysis.SectionProperties();

			itm.ID = Galretia.Units.GeneralTools.ReadIntegerAttributeInXMLFile(ParentObject, "ID", itmdefault.ID);
			itm.SectionID = new Guid(Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "SectionID", itmdefault.SectionID.ToString(), -1));
			bool found = default(bool);
			Borland.Vcl.IXMLNode XMLChildList = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "PropertyGroups", ref found);
			if (found)
				for (i = 0; i <= XMLChildList.GetChildNodes().GetCount() - 1; ++i)
				{
					Borland.Vcl.IXMLNode XMLChild = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(XMLChildList, i, ref found);
					if (found)
					{
						o = new GalreTia.UBSM.Analysis.SectionPropertyGroup();
						ReadSectionPropertyGroupFromXMLFile(Self, o as GalreTia.UBSM.Analysis.SectionPropertyGroup, XMLChild);
						itm.PropertyGroups.Add(o as GalreTia.UBSM.Analysis.SectionPropertyGroup);
					}
				}
		}

		/// <summary>
		/// Writes an ItemSet as a section set. Names of scalar fields and the ItemIDs and UserIDs
		/// list nodes must match whatever reader loads these sets.
		/// </summary>
		[TMethod(0x0004)]
		public static void WriteSectionSetInXMLFile(ha Self, GalreTia.Gateway.Contracts.Remoting.ItemSet itm, TXmlNode ParentObject)
		{
			GalreTia.Gateway.Contracts.Remoting.ItemSet itmdefault = new GalreTia.Gateway.Contracts.Remoting.ItemSet();

			if (!AreEqual(Self, itm.ID, itmdefault.ID)) Galretia.Units.GeneralTools.WriteAttributeInXML(ParentObject, "ID", itm.ID);
			if (!AreEqual(Self, itm.Name, itmdefault.Name))
			{
				TXmlNode XMLChild = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Name", -1);
				WriteAliasedStringInXMLFile(Self, itm.Name, XMLChild);
			}

			if (!AreEqual(Self, itm.IsPrivate, itmdefault.IsPrivate)) Galretia.Units.GeneralTools.WriteBooleanInXML(ParentObject, "IsPrivate", itm.IsPrivate, -1);
			if (!AreEqual(Self, itm.IsReadOnly, itmdefault.IsReadOnly)) Galretia.Units.GeneralTools.WriteBooleanInXML(ParentObject, "IsReadOnly", itm.IsReadOnly, -1);
			if (!AreEqual(Self, itm.ItemIDs, itmdefault.ItemIDs))
				if (itm.ItemIDs.Count > 0)
				{
					int i;
					TXmlNode XMLChild;
					TXmlNode XMLChildList = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "ItemIDs", -1);
					for (i = 0; i <= itm.ItemIDs.Count - 1; ++i)
					{
						// Each id goes into the ID attribute of its own indexed child rather than
						// as element text, so a reader has to take the attribute, not the node
						// value.
						XMLChild = Galretia.Units.GeneralTools.SetXMLChild(XMLChildList, "ItemID", i);
						Galretia.Units.GeneralTools.WriteAttributeInXML(XMLChild, "ID", itm.ItemIDs[i]);
					}
				}

			if (!AreEqual(Self, itm.UserIDs, itmdefault.UserIDs))
				if (itm.UserIDs.Count > 0)
				{
					int i;
					TXmlNode XMLChild;
					TXmlNode XMLChildList = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "UserIDs", -1);
					for (i = 0; i <= itm.UserIDs.Count - 1; ++i)
					{
						XMLChild = Galretia.Units.GeneralTools.SetXMLChild(XMLChildList, "UserID", i);
						Galretia.Units.GeneralTools.WriteAttributeInXML(XMLChild, "ID", itm.UserIDs[i]);
					}
				}
		}

		/// <summary>
		/// IXMLNode counterpart of the set writer above, with the same node names and the same rule
		/// of writing only values that differ from a new ItemSet.
		/// </summary>
		[TMethod(0x0004)]
		public static void WriteSectionSetInXMLFile(ha Self, GalreTia.Gateway.Contracts.Remoting.ItemSet itm, Borland.Vcl.IXMLNode ParentObject)
		{
			GalreTia.Gateway.Contracts.Remoting.ItemSet itmdefault = new GalreTia.Gateway.Contracts.Remoting.ItemSet();

			if (!AreEqual(Self, itm.ID, itmdefault.ID)) Galretia.Units.GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);
			if (!AreEqual(Self, itm.Name, itmdefault.Name))
			{
				Borland.Vcl.IXMLNode XMLChild = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Name", -1);
				WriteAliasedStringInXMLFile(Self, itm.Name, XMLChild);
			}

			if (!AreEqual(Self, itm.IsPrivate, itmdefault.IsPrivate)) Galretia.Units.GeneralTools.WriteBooleanInXMLFile(ParentObject, "IsPrivate", itm.IsPrivate, -1);
			if (!AreEqual(Self, itm.IsReadOnly, itmdefault.IsReadOnly)) Galretia.Units.GeneralTools.WriteBooleanInXMLFile(ParentObject, "IsReadOnly", itm.IsReadOnly, -1);
			if (!AreEqual(Self, itm.ItemIDs, itmdefault.ItemIDs))
				if (itm.ItemIDs.Count > 0)
				{
					int i;
					Borland.Vcl.IXMLNode XMLChild;
					Borland.Vcl.IXMLNode XMLChildList = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "ItemIDs", -1);
					for (i = 0; i <= itm.ItemIDs.Count - 1; ++i)
					{
						XMLChild = Galretia.Units.GeneralTools.SetXMLChildObject(XMLChildList, "ItemID", i);
						Galretia.Units.GeneralTools.WriteAttributeInXMLFile(XMLChild, "ID", itm.ItemIDs[i]);
					}
				}

			if (!AreEqual(Self, itm.UserIDs, itmdefault.UserIDs))
				if (itm.UserIDs.Count > 0)
				{
					int i;
					Borland.Vcl.IXMLNode XMLChild;
					Borland.Vcl.IXMLNode XMLChildList = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "UserIDs", -1);
					for (i = 0; i <= itm.UserIDs.Count - 1; ++i)
					{
						XMLChild = Galretia.Units.GeneralTools.SetXMLChildObject(XMLChildList, "UserID", i);
						Galretia.Units.GeneralTools.WriteAttributeInXMLFile(XMLChild, "ID", itm.UserIDs[i]);
					}
				}
		}
	}
}
