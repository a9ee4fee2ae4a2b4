/*
 * Converts SectionConnection, VariableSection, PlateSection and GuidMapItem objects to and from
 * XML. Each method comes in two overloads, one for TXmlNode and one for IXMLNode, and the two call
 * matching GeneralTools helpers, so both formats hold the same elements. Each writer builds a
 * fresh default instance of the type and writes a property only when AreEqual says it differs from
 * that default. Each reader uses the same kind of default instance to supply the fallback for
 * every value, so a missing element reads back as the default. Nested parts such as Name,
 * Connection and the CustomDefinition points go into child elements that other methods of this
 * class fill or read.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia.Math;
using GalreTia.UBSM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.Physical.Geometry;
using Galretia.Units;
using Declarations2;
using Borland.Vcl.Units;

namespace GalreTia.UBSM
{
	public partial class TUBSMXMLGenerator
	{
		/// <summary>
		/// Fills itm from ParentObject. ID is read as an integer attribute and IsPredefined as a
		/// boolean, and each falls back to the value a new SectionConnection has. Then every child
		/// of the CustomDefinition element is read as a CorrespondingPoint and added to
		/// itm.CustomDefinition. That list is not cleared here, so reading into an item that
		/// already has points adds more after them. With no CustomDefinition element the list stays
		/// as it was.
		/// </summary>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void ReadSectionConnectionFromXMLFile(TUBSMXMLGenerator.ha Self, SectionConnection itm, TXmlNode ParentObject)
		{
			int i;
			int _for;
			TXmlNode cpChild;
			bool cpFound = false;
      object itmPoint = null;
      // This default instance only supplies fallback values for attributes that are absent.
      SectionConnection _const1 = new SectionConnection();
      
			itm.ID = GeneralTools.ReadIntegerAttributeInXML(ParentObject, "ID", _const1.ID);
			itm.IsPredefined = GeneralTools.ReadBooleanInXML(ParentObject, "IsPredefined", _const1.IsPredefined, -1);
			cpChild = GeneralTools.GetXMLChild(ParentObject, "CustomDefinition", ref cpFound);
			if (cpFound)
			{
				// The loop bound is the last child index. With three point nodes, _for is 2 and i
				// runs 0, 1, 2. With no children, _for is -1 and the loop body never runs.
				_for = cpChild.NodeCount - 1;
				for (i = 0; i <= _for; i++)
				{
					// cpFound is reused for the indexed lookup. The outer test has already passed,
					// so changing it here affects only this iteration. A child that is not found
					// is skipped, not treated as an error.
					TXmlNode cpPoint = GeneralTools.GetXMLChildWithIndex(cpChild, i, ref cpFound);
					if (cpFound)
					{
						// A new point is created for each child, so every list entry is its own
						// object and the iterations share no state.
						itmPoint = new CorrespondingPoint();
						ReadCorrespondingPointFromXMLFile(Self, itmPoint as CorrespondingPoint, cpPoint);
						itm.CustomDefinition.Add(itmPoint as CorrespondingPoint);
					}
				}
			}
		}

		/// <summary>
		/// Does the same as the TXmlNode overload but through the IXMLNode helpers. A change to the
		/// stored layout has to be made in both overloads, or the two formats will drift apart.
		/// </summary>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void ReadSectionConnectionFromXMLFile(TUBSMXMLGenerator.ha Self, SectionConnection itm, IXMLNode ParentObject)
		{
			int i;
			int _for;
			IXMLNode cpChild;
			bool cpFound = false;
      object itmPoint = null;
      SectionConnection _const2 = new SectionConnection();
      
			itm.ID = GeneralTools.ReadIntegerAttributeInXMLFile(ParentObject, "ID", _const2.ID);
			itm.IsPredefined = GeneralTools.ReadBooleanInXMLFile(ParentObject, "IsPredefined", _const2.IsPredefined, -1);
			cpChild = GeneralTools.GetXMLChildObject(ParentObject, "CustomDefinition", ref cpFound);
			if (cpFound)
			{
				// The child count comes from GetChildNodes().GetCount() rather than NodeCount. The
				// loop bound works the same way: a count of 0 gives -1 and no iterations.
				_for = cpChild.GetChildNodes().GetCount() - 1;
				for (i = 0; i <= _for; i++)
				{
          IXMLNode cpPoint = GeneralTools.GetXMLChildObjectWithIndex(cpChild, i, ref cpFound);
          if (cpFound)
          {
            itmPoint = new CorrespondingPoint();
            ReadCorrespondingPointFromXMLFile(Self, itmPoint as CorrespondingPoint, cpPoint);
            itm.CustomDefinition.Add(itmPoint as CorrespondingPoint);
          }
				}
			}
		}

		/// <summary>
		/// Writes a VariableSection under ParentObject and emits only the properties that differ
		/// from a new VariableSection. An item left entirely at its defaults produces an element
		/// with no attributes and no children. ReadVariableSectionFromXMLFile reads the same names
		/// back, so any element name changed here must also be changed in the readers.
		/// </summary>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void WriteVariableSectionInXMLFile(TUBSMXMLGenerator.ha Self, VariableSection itm, TXmlNode ParentObject)
		{
			VariableSection _const3 = new VariableSection();

			// ID is stored as an attribute on ParentObject itself. Every other property is stored
			// as a child element.
			if (!AreEqual(Self, itm.ID, _const3.ID))
			{
				GeneralTools.WriteAttributeInXML(ParentObject, "ID", itm.ID);
			}
			TXmlNode xmlChild;
			if (!AreEqual(Self, itm.Name, _const3.Name))
			{
				// Name gets a child element of its own, and WriteAliasedStringInXMLFile writes the
				// contents into it.
				xmlChild = GeneralTools.SetXMLChild(ParentObject, "Name", -1);
				WriteAliasedStringInXMLFile(Self, itm.Name, xmlChild);
			}
			if (!AreEqual(Self, itm.BeginSectionID, _const3.BeginSectionID))
			{
				// GUIDs are written as their standard string form. The readers rebuild them with
				// new Guid(string), which expects that format.
				GeneralTools.WriteStringInXML(ParentObject, "BeginSectionID", ((Guid)(itm.BeginSectionID)).ToString(), -1);
			}
			if (!AreEqual(Self, itm.BeginSectionVersion, _const3.BeginSectionVersion))
			{
				GeneralTools.WriteIntegerInXML(ParentObject, "BeginSectionVersion", itm.BeginSectionVersion, -1);
			}
			if (!AreEqual(Self, itm.EndSectionID, _const3.EndSectionID))
			{
				GeneralTools.WriteStringInXML(ParentObject, "EndSectionID", ((Guid)(itm.EndSectionID)).ToString(), -1);
			}
			if (!AreEqual(Self, itm.EndSectionVersion, _const3.EndSectionVersion))
			{
				GeneralTools.WriteIntegerInXML(ParentObject, "EndSectionVersion", itm.EndSectionVersion, -1);
			}
			if (!AreEqual(Self, itm.Connection, _const3.Connection))
			{
				// Connection is nested as a child element written by
				// WriteSectionConnectionInXMLFile. ReadSectionConnectionFromXMLFile above reads it
				// back.
				xmlChild = GeneralTools.SetXMLChild(ParentObject, "Connection", -1);
				WriteSectionConnectionInXMLFile(Self, itm.Connection, xmlChild);
			}
			if (!AreEqual(Self, itm.Rotation, _const3.Rotation))
			{
				GeneralTools.WriteDoubleInXML(ParentObject, "Rotation", itm.Rotation, -1);
			}
			if (!AreEqual(Self, itm.Version, _const3.Version))
			{
				GeneralTools.WriteIntegerInXML(ParentObject, "Version", itm.Version, -1);
			}
			if (!AreEqual(Self, itm.LastChanged, _const3.LastChanged))
			{
			  // The "o" round-trip format with invariant culture keeps the full precision and the
			  // DateTimeKind. DateTime.Parse with RoundtripKind in the readers restores exactly
			  // this value.
			  var sValue = ((DateTime)(itm.LastChanged)).ToString("o", System.Globalization.CultureInfo.InvariantCulture);
				GeneralTools.WriteStringInXML(ParentObject, "LastChanged", sValue, -1);
			}
			if (!AreEqual(Self, itm.Status, _const3.Status))
			{
				// Status is stored by its enum member name, not its number. The readers parse the
				// name, so renaming a DatabaseStatus member makes older files that use the old
				// name fail to load.
				GeneralTools.WriteStringInXML(ParentObject, "Status", TypInfo.GetEnumName(typeof(DatabaseStatus), (int)itm.Status), -1);
			}
			if (!AreEqual(Self, itm.ReadOnly, _const3.ReadOnly))
			{
				GeneralTools.WriteBooleanInXML(ParentObject, "ReadOnly", itm.ReadOnly, -1);
			}
		}

		/// <summary>
		/// Mirrors the TXmlNode writer above, with the same element names and the same
		/// default-skipping rule, but uses the IXMLNode helpers.
		/// </summary>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void WriteVariableSectionInXMLFile(TUBSMXMLGenerator.ha Self, VariableSection itm, IXMLNode ParentObject)
		{
			VariableSection _const4 = new VariableSection();
			if (!AreEqual(Self, itm.ID, _const4.ID))
			{
				GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);
			}
			IXMLNode xmlChild;
			if (!AreEqual(Self, itm.Name, _const4.Name))
			{
				xmlChild = GeneralTools.SetXMLChildObject(ParentObject, "Name", -1);
				WriteAliasedStringInXMLFile(Self, itm.Name, xmlChild);
			}
			if (!AreEqual(Self, itm.BeginSectionID, _const4.BeginSectionID))
			{
				GeneralTools.WriteStringInXMLFile(ParentObject, "BeginSectionID", ((Guid)(itm.BeginSectionID)).ToString(), -1);
			}
			if (!AreEqual(Self, itm.BeginSectionVersion, _const4.BeginSectionVersion))
			{
				GeneralTools.WriteIntegerInXMLFile(ParentObject, "BeginSectionVersion", itm.BeginSectionVersion, -1);
			}
			if (!AreEqual(Self, itm.EndSectionID, _const4.EndSectionID))
			{
				GeneralTools.WriteStringInXMLFile(ParentObject, "EndSectionID", ((Guid)(itm.EndSectionID)).ToString(), -1);
			}
			if (!AreEqual(Self, itm.EndSectionVersion, _const4.EndSectionVersion))
			{
				GeneralTools.WriteIntegerInXMLFile(ParentObject, "EndSectionVersion", itm.EndSectionVersion, -1);
			}
			if (!AreEqual(Self, itm.Connection, _const4.Connection))
			{
				xmlChild = GeneralTools.SetXMLChildObject(ParentObject, "Connection", -1);
				WriteSectionConnectionInXMLFile(Self, itm.Connection, xmlChild);
			}
			if (!AreEqual(Self, itm.Rotation, _const4.Rotation))
			{
				GeneralTools.WriteDoubleInXMLFile(ParentObject, "Rotation", itm.Rotation, -1);
			}
			if (!AreEqual(Self, itm.Version, _const4.Version))
			{
				GeneralTools.WriteIntegerInXMLFile(ParentObject, "Version", itm.Version, -1);
			}
			if (!AreEqual(Self, itm.LastChanged, _const4.LastChanged))
			{
			  var sValue = ((DateTime)(itm.LastChanged)).ToString("o", System.Globalization.CultureInfo.InvariantCulture);
				GeneralTools.WriteStringInXMLFile(ParentObject, "LastChanged", sValue, -1);
			}
			if (!AreEqual(Self, itm.Status, _const4.Status))
			{
				GeneralTools.WriteStringInXMLFile(ParentObject, "Status", TypInfo.GetEnumName(typeof(DatabaseStatus), (int)itm.Status), -1);
			}
			if (!AreEqual(Self, itm.ReadOnly, _const4.ReadOnly))
			{
				GeneralTools.WriteBooleanInXMLFile(ParentObject, "ReadOnly", itm.ReadOnly, -1);
			}
		}

		/// <summary>
		/// Fills itm from ParentObject. Every scalar falls back to the value a new VariableSection
		/// has when its element or attribute is absent. Name and Connection are read into itm's
		/// existing objects only when their child elements exist. If those elements are missing,
		/// whatever those objects already hold is kept, which for a freshly built item is the
		/// default.
		/// </summary>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void ReadVariableSectionFromXMLFile(TUBSMXMLGenerator.ha Self, VariableSection itm, TXmlNode ParentObject)
		{
			bool cpFound = false;
			TXmlNode cpChild;
			VariableSection _const5 = new VariableSection();
			// The ID attribute is read back as a GUID here. ReadSectionConnectionFromXMLFile reads
			// its ID as an integer.
			itm.ID = GeneralTools.ReadGuidAttributeInXML(ParentObject, "ID", _const5.ID);
			cpChild = GeneralTools.GetXMLChild(ParentObject, "Name", ref cpFound);
			if (cpFound)
			{
				ReadAliasedStringFromXMLFile(Self, itm.Name, cpChild);
			}
			// The fallback is the default GUID turned into a string, so a missing element parses
			// back to that default. new Guid throws FormatException if the stored text is not a
			// valid GUID.
			itm.BeginSectionID = new System.Guid(GeneralTools.ReadStringInXML(ParentObject, "BeginSectionID", ((Guid)(_const5.BeginSectionID)).ToString(), -1));
			itm.BeginSectionVersion = GeneralTools.ReadIntegerInXML(ParentObject, "BeginSectionVersion", _const5.BeginSectionVersion, -1);
			itm.EndSectionID = new System.Guid(GeneralTools.ReadStringInXML(ParentObject, "EndSectionID", ((Guid)(_const5.EndSectionID)).ToString(), -1));
			itm.EndSectionVersion = GeneralTools.ReadIntegerInXML(ParentObject, "EndSectionVersion", _const5.EndSectionVersion, -1);
			cpChild = GeneralTools.GetXMLChild(ParentObject, "Connection", ref cpFound);
			if (cpFound)
			{
				ReadSectionConnectionFromXMLFile(Self, itm.Connection, cpChild);
			}
			itm.Rotation = GeneralTools.ReadDoubleInXML(ParentObject, "Rotation", _const5.Rotation, -1);
			itm.Version = GeneralTools.ReadIntegerInXML(ParentObject, "Version", _const5.Version, -1);
			// The default timestamp is formatted first so the helper can return it as is when
			// LastChanged is absent. That lets the single Parse call below handle both the present
			// and the missing case.
			var defaultLastChanged = ((DateTime)(_const5.LastChanged)).ToString("o", System.Globalization.CultureInfo.InvariantCulture);
			defaultLastChanged = GeneralTools.ReadStringInXML(ParentObject, "LastChanged", defaultLastChanged, -1);
			itm.LastChanged = DateTime.Parse(defaultLastChanged, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind);
			// defaultLastChanged is reused here to hold the Status name. Its earlier timestamp
			// text is no longer needed.
			defaultLastChanged = GeneralTools.ReadStringInXML(ParentObject, "Status", TypInfo.GetEnumName(typeof(DatabaseStatus), (int)_const5.Status), -1);
			// Enum.Parse matches names case-sensitively by default. It throws ArgumentException
			// for text that is not a DatabaseStatus member name, which stops the read of this
			// item.
			itm.Status = (DatabaseStatus)System.Enum.Parse(typeof(DatabaseStatus), defaultLastChanged);
			itm.ReadOnly = GeneralTools.ReadBooleanInXML(ParentObject, "ReadOnly", _const5.ReadOnly, -1);
		}

		/// <summary>
		/// Mirrors the TXmlNode reader above: the same fallbacks, the same conditional Name and
		/// Connection reads, and the same parsing of GUIDs, timestamp and enum names.
		/// </summary>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void ReadVariableSectionFromXMLFile(TUBSMXMLGenerator.ha Self, VariableSection itm, IXMLNode ParentObject)
		{
			bool cpFound = false;
			IXMLNode cpChild;
			VariableSection _const6 = new VariableSection();
			itm.ID = GeneralTools.ReadGuidAttributeInXMLFile(ParentObject, "ID", _const6.ID);
			cpChild = GeneralTools.GetXMLChildObject(ParentObject, "Name", ref cpFound);
			if (cpFound)
			{
				ReadAliasedStringFromXMLFile(Self, itm.Name, cpChild);
			}
			itm.BeginSectionID = new System.Guid(GeneralTools.ReadStringInXMLFile(ParentObject, "BeginSectionID", ((Guid)(_const6.BeginSectionID)).ToString(), -1));
			itm.BeginSectionVersion = GeneralTools.ReadIntegerInXMLFile(ParentObject, "BeginSectionVersion", _const6.BeginSectionVersion, -1);
			itm.EndSectionID = new System.Guid(GeneralTools.ReadStringInXMLFile(ParentObject, "EndSectionID", ((Guid)(_const6.EndSectionID)).ToString(), -1));
			itm.EndSectionVersion = GeneralTools.ReadIntegerInXMLFile(ParentObject, "EndSectionVersion", _const6.EndSectionVersion, -1);
			cpChild = GeneralTools.GetXMLChildObject(ParentObject, "Connection", ref cpFound);
			if (cpFound)
			{
				ReadSectionConnectionFromXMLFile(Self, itm.Connection, cpChild);
			}
			itm.Rotation = GeneralTools.ReadDoubleInXMLFile(ParentObject, "Rotation", _const6.Rotation, -1);
			itm.Version = GeneralTools.ReadIntegerInXMLFile(ParentObject, "Version", _const6.Version, -1);
			// The default timestamp string is the fallback, so an item without LastChanged gets
			// the default DateTime after parsing.
			var sValue = ((DateTime)(_const6.LastChanged)).ToString("o", System.Globalization.CultureInfo.InvariantCulture);
			sValue = GeneralTools.ReadStringInXMLFile(ParentObject, "LastChanged", sValue, -1);
			itm.LastChanged = DateTime.Parse(sValue, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind);
			sValue = GeneralTools.ReadStringInXMLFile(ParentObject, "Status", TypInfo.GetEnumName(typeof(DatabaseStatus), (int)_const6.Status), -1);
			itm.Status = (DatabaseStatus)System.Enum.Parse(typeof(DatabaseStatus), sValue);
			itm.ReadOnly = GeneralTools.ReadBooleanInXMLFile(ParentObject, "ReadOnly", _const6.ReadOnly, -1);
		}

		/// <summary>
		/// Writes a PlateSection under ParentObject. Each property is skipped when it equals the
		/// value on a new PlateSection. The section references are written as GUID strings and the
		/// anchor plane by enum name, in the form ReadPlateSectionFromXMLFile expects.
		/// </summary>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void WritePlateSectionInXMLFile(TUBSMXMLGenerator.ha Self, PlateSection itm, TXmlNode ParentObject)
		{
			PlateSection _const7 = new PlateSection();
			if (!AreEqual(Self, itm.ID, _const7.ID))
			{
				GeneralTools.WriteAttributeInXML(ParentObject, "ID", itm.ID);
			}
			TXmlNode xmlChild;
			if (!AreEqual(Self, itm.Name, _const7.Name))
			{
				xmlChild = GeneralTools.SetXMLChild(ParentObject, "Name", -1);
				WriteAliasedStringInXMLFile(Self, itm.Name, xmlChild);
			}
			if (!AreEqual(Self, itm.SectionXID, _const7.SectionXID))
			{
				GeneralTools.WriteStringInXML(ParentObject, "SectionXID", ((Guid)(itm.SectionXID)).ToString(), -1);
			}
			if (!AreEqual(Self, itm.SectionZID, _const7.SectionZID))
			{
				GeneralTools.WriteStringInXML(ParentObject, "SectionZID", ((Guid)(itm.SectionZID)).ToString(), -1);
			}
			if (!AreEqual(Self, itm.SectionZAnchorPlane, _const7.SectionZAnchorPlane))
			{
				// SectionZAnchorPlane is stored as a PlateAnchorPlane member name and parsed back
				// by name. Renaming a member therefore breaks existing files, but reordering the
				// members does not.
				GeneralTools.WriteStringInXML(ParentObject, "SectionZAnchorPlane", TypInfo.GetEnumName(typeof(PlateAnchorPlane), (int)itm.SectionZAnchorPlane), -1);
			}
			if (!AreEqual(Self, itm.OffsetSectionZInYLocalDir, _const7.OffsetSectionZInYLocalDir))
			{
				// The offset is written as a double. When it equals the default on a new
				// PlateSection, it is left out entirely.
				GeneralTools.WriteDoubleInXML(ParentObject, "OffsetSectionZInYLocalDir", itm.OffsetSectionZInYLocalDir, -1);
			}
			if (!AreEqual(Self, itm.Version, _const7.Version))
			{
				GeneralTools.WriteIntegerInXML(ParentObject, "Version", itm.Version, -1);
			}
			if (!AreEqual(Self, itm.LastChanged, _const7.LastChanged))
			{
			  var sValue = ((DateTime)(itm.LastChanged)).ToString("o", System.Globalization.CultureInfo.InvariantCulture);
				GeneralTools.WriteStringInXML(ParentObject, "LastChanged", sValue, -1);
			}
			if (!AreEqual(Self, itm.Status, _const7.Status))
			{
				GeneralTools.WriteStringInXML(ParentObject, "Status", TypInfo.GetEnumName(typeof(DatabaseStatus), (int)itm.Status), -1);
			}
			if (!AreEqual(Self, itm.ReadOnly, _const7.ReadOnly))
			{
				GeneralTools.WriteBooleanInXML(ParentObject, "ReadOnly", itm.ReadOnly, -1);
			}
		}

		/// <summary>
		/// Mirrors the TXmlNode writer for PlateSection through the IXMLNode helpers. Keep the
		/// element names identical in both overloads.
		/// </summary>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void WritePlateSectionInXMLFile(TUBSMXMLGenerator.ha Self, PlateSection itm, IXMLNode ParentObject)
		{
			PlateSection _const8 = new PlateSection();
			if (!AreEqual(Self, itm.ID, _const8.ID))
			{
				GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);
			}
			IXMLNode xmlChild;
			if (!AreEqual(Self, itm.Name, _const8.Name))
			{
				xmlChild = GeneralTools.SetXMLChildObject(ParentObject, "Name", -1);
				WriteAliasedStringInXMLFile(Self, itm.Name, xmlChild);
			}
			if (!AreEqual(Self, itm.SectionXID, _const8.SectionXID))
			{
				GeneralTools.WriteStringInXMLFile(ParentObject, "SectionXID", ((Guid)(itm.SectionXID)).ToString(), -1);
			}
			if (!AreEqual(Self, itm.SectionZID, _const8.SectionZID))
			{
				GeneralTools.WriteStringInXMLFile(ParentObject, "SectionZID", ((Guid)(itm.SectionZID)).ToString(), -1);
			}
			if (!AreEqual(Self, itm.SectionZAnchorPlane, _const8.SectionZAnchorPlane))
			{
				GeneralTools.WriteStringInXMLFile(ParentObject, "SectionZAnchorPlane", TypInfo.GetEnumName(typeof(PlateAnchorPlane), (int)itm.SectionZAnchorPlane), -1);
			}
			if (!AreEqual(Self, itm.OffsetSectionZInYLocalDir, _const8.OffsetSectionZInYLocalDir))
			{
				GeneralTools.WriteDoubleInXMLFile(ParentObject, "OffsetSectionZInYLocalDir", itm.OffsetSectionZInYLocalDir, -1);
			}
			if (!AreEqual(Self, itm.Version, _const8.Version))
			{
				GeneralTools.WriteIntegerInXMLFile(ParentObject, "Version", itm.Version, -1);
			}
			if (!AreEqual(Self, itm.LastChanged, _const8.LastChanged))
			{
			  var sValue = ((DateTime)(itm.LastChanged)).ToString("o", System.Globalization.CultureInfo.InvariantCulture);
				GeneralTools.WriteStringInXMLFile(ParentObject, "LastChanged", sValue, -1);
			}
			if (!AreEqual(Self, itm.Status, _const8.Status))
			{
				GeneralTools.WriteStringInXMLFile(ParentObject, "Status", TypInfo.GetEnumName(typeof(DatabaseStatus), (int)itm.Status), -1);
			}
			if (!AreEqual(Self, itm.ReadOnly, _const8.ReadOnly))
			{
				GeneralTools.WriteBooleanInXMLFile(ParentObject, "ReadOnly", itm.ReadOnly, -1);
			}
		}

		/// <summary>
		/// Fills itm from ParentObject, taking each missing value from a new PlateSection. Name is
		/// read into itm's existing object only when the Name child exists. A malformed GUID or an
		/// unknown enum name throws, so the read stops partway through, with the earlier properties
		/// already set.
		/// </summary>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void ReadPlateSectionFromXMLFile(TUBSMXMLGenerator.ha Self, PlateSection itm, TXmlNode ParentObject)
		{
			bool cpFound = false;
			TXmlNode cpChild;
      PlateSection _const9 = new PlateSection();
			itm.ID = GeneralTools.ReadGuidAttributeInXML(ParentObject, "ID", _const9.ID);
			cpChild = GeneralTools.GetXMLChild(ParentObject, "Name", ref cpFound);
			if (cpFound)
			{
				ReadAliasedStringFromXMLFile(Self, itm.Name, cpChild);
			}
			itm.SectionXID = new System.Guid(GeneralTools.ReadStringInXML(ParentObject, "SectionXID", ((Guid)(_const9.SectionXID)).ToString(), -1));
			itm.SectionZID = new System.Guid(GeneralTools.ReadStringInXML(ParentObject, "SectionZID", ((Guid)(_const9.SectionZID)).ToString(), -1));
			// The fallback is the default anchor plane's name, so a missing element parses back to
			// the default member.
			var defaultName = GeneralTools.ReadStringInXML(ParentObject, "SectionZAnchorPlane", TypInfo.GetEnumName(typeof(PlateAnchorPlane), (int)_const9.SectionZAnchorPlane), -1);
			itm.SectionZAnchorPlane = (PlateAnchorPlane)System.Enum.Parse(typeof(PlateAnchorPlane), defaultName);
			itm.OffsetSectionZInYLocalDir = GeneralTools.ReadDoubleInXML(ParentObject, "OffsetSectionZInYLocalDir", _const9.OffsetSectionZInYLocalDir, -1);
			itm.Version = GeneralTools.ReadIntegerInXML(ParentObject, "Version", _const9.Version, -1);
      // defaultName is reused to hold the formatted default timestamp and then the stored
      // LastChanged text.
      defaultName = ((DateTime)(_const9.LastChanged)).ToString("o", System.Globalization.CultureInfo.InvariantCulture);
			defaultName = GeneralTools.ReadStringInXML(ParentObject, "LastChanged", defaultName, -1);
			itm.LastChanged = DateTime.Parse(defaultName, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind);
      // The same variable now holds the Status name. It falls back to the name of the default
      // status.
      defaultName = GeneralTools.ReadStringInXML(ParentObject, "Status", TypInfo.GetEnumName(typeof(DatabaseStatus), (int)_const9.Status), -1);
			itm.Status = (DatabaseStatus)System.Enum.Parse(typeof(DatabaseStatus), defaultName);
			itm.ReadOnly = GeneralTools.ReadBooleanInXML(ParentObject, "ReadOnly", _const9.ReadOnly, -1);
		}

		/// <summary>
		/// Mirrors the TXmlNode reader for PlateSection through the IXMLNode helpers, with the same
		/// fallback values and parse steps.
		/// </summary>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void ReadPlateSectionFromXMLFile(TUBSMXMLGenerator.ha Self, PlateSection itm, IXMLNode ParentObject)
		{
			bool cpFound = false;
			IXMLNode cpChild;
      PlateSection _const10 = new PlateSection();
			itm.ID = GeneralTools.ReadGuidAttributeInXMLFile(ParentObject, "ID", _const10.ID);
			cpChild = GeneralTools.GetXMLChildObject(ParentObject, "Name", ref cpFound);
			if (cpFound)
			{
				ReadAliasedStringFromXMLFile(Self, itm.Name, cpChild);
			}
			itm.SectionXID = new System.Guid(GeneralTools.ReadStringInXMLFile(ParentObject, "SectionXID", ((Guid)(_const10.SectionXID)).ToString(), -1));
			itm.SectionZID = new System.Guid(GeneralTools.ReadStringInXMLFile(ParentObject, "SectionZID", ((Guid)(_const10.SectionZID)).ToString(), -1));
			var sValue = GeneralTools.ReadStringInXMLFile(ParentObject, "SectionZAnchorPlane", TypInfo.GetEnumName(typeof(PlateAnchorPlane), (int)_const10.SectionZAnchorPlane), -1);
			itm.SectionZAnchorPlane = (PlateAnchorPlane)System.Enum.Parse(typeof(PlateAnchorPlane), sValue);
			itm.OffsetSectionZInYLocalDir = GeneralTools.ReadDoubleInXMLFile(ParentObject, "OffsetSectionZInYLocalDir", _const10.OffsetSectionZInYLocalDir, -1);
			itm.Version = GeneralTools.ReadIntegerInXMLFile(ParentObject, "Version", _const10.Version, -1);
			sValue = ((DateTime)(_const10.LastChanged)).ToString("o", System.Globalization.CultureInfo.InvariantCulture);
			sValue = GeneralTools.ReadStringInXMLFile(ParentObject, "LastChanged", sValue, -1);
			itm.LastChanged = DateTime.Parse(sValue, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind);
			sValue = GeneralTools.ReadStringInXMLFile(ParentObject, "Status", TypInfo.GetEnumName(typeof(DatabaseStatus), (int)_const10.Status), -1);
			itm.Status = (DatabaseStatus)System.Enum.Parse(typeof(DatabaseStatus), sValue);
			itm.ReadOnly = GeneralTools.ReadBooleanInXMLFile(ParentObject, "ReadOnly", _const10.ReadOnly, -1);
		}

		/// <summary>
		/// Writes the two GUIDs of a GuidMapItem as string elements. Each is skipped when it equals
		/// the value on a new GuidMapItem, so an item at its defaults writes nothing.
		/// </summary>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void WriteGuidMapItemInXMLFile(TUBSMXMLGenerator.ha Self, GuidMapItem itm, TXmlNode ParentObject)
		{
      GuidMapItem _const11 = new GuidMapItem();
			if (!AreEqual(Self, itm.BaseID, _const11.BaseID))
			{
				GeneralTools.WriteStringInXML(ParentObject, "BaseID", ((Guid)(itm.BaseID)).ToString(), -1);
			}
			if (!AreEqual(Self, itm.ReplacedWith, _const11.ReplacedWith))
			{
				GeneralTools.WriteStringInXML(ParentObject, "ReplacedWith", ((Guid)(itm.ReplacedWith)).ToString(), -1);
			}
		}

		/// <summary>
		/// Mirrors the TXmlNode writer through the IXMLNode helpers, with the same element names
		/// and skip rule.
		/// </summary>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void WriteGuidMapItemInXMLFile(TUBSMXMLGenerator.ha Self, GuidMapItem itm, IXMLNode ParentObject)
		{
      GuidMapItem _const11 = new GuidMapItem();
			if (!AreEqual(Self, itm.BaseID, _const11.BaseID))
			{
				GeneralTools.WriteStringInXMLFile(ParentObject, "BaseID", ((Guid)(itm.BaseID)).ToString(), -1);
			}
			if (!AreEqual(Self, itm.ReplacedWith, _const11.ReplacedWith))
			{
				GeneralTools.WriteStringInXMLFile(ParentObject, "ReplacedWith", ((Guid)(itm.ReplacedWith)).ToString(), -1);
			}
		}

		/// <summary>
		/// Reads both GUIDs back, falling back to the values on a new GuidMapItem when an element
		/// is absent. Text that is not a valid GUID makes new Guid throw FormatException.
		/// </summary>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void ReadGuidMapItemFromXMLFile(TUBSMXMLGenerator.ha Self, GuidMapItem itm, TXmlNode ParentObject)
		{
			GuidMapItem _const12 = new GuidMapItem();
			itm.BaseID = new System.Guid(GeneralTools.ReadStringInXML(ParentObject, "BaseID", ((Guid)(_const12.BaseID)).ToString(), -1));
			itm.ReplacedWith = new System.Guid(GeneralTools.ReadStringInXML(ParentObject, "ReplacedWith", ((Guid)(_const12.ReplacedWith)).ToString(), -1));
		}
	}
}
