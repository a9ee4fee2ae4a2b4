/*
 * Converts ParametricSection and CustomSectionPart objects to and from XML. Each conversion has
 * two overloads: one works on a TXmlNode and the other on a Borland.Vcl.IXMLNode, and each calls
 * the matching GeneralTools helpers. Writers compare every field with a newly constructed default
 * instance and write only the fields that differ. Readers do the reverse by reading each scalar
 * field with the default's value as the fallback, so an element that was left out comes back as
 * the default. Nested values (names, vectors, measurements, map items, tags) go to other generator
 * methods, and collection items are appended to the lists already on the target object.
 */
using System;
using Borland.Delphi;
using System.Globalization;
using Galretia.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;


namespace GalreTia.UBSM
{
	public partial class TUBSMXMLGenerator
	{
		/// <summary>
		/// Writes a ParametricSection under a TXmlNode, skipping every field that equals its value
		/// on a newly constructed ParametricSection. ID becomes an attribute of ParentObject; every
		/// other field becomes a child element.
		/// </summary>
		[TMethod(4)]
		public static void WriteParametricSectionInXMLFile(TUBSMXMLGenerator.MetaTUBSMXMLGenerator Self, GalreTia.UBSM.Physical.ParametricSection itm, TXmlNode ParentObject)
		{
			// This instance is the baseline for every comparison below and for the matching
			// reader. If the constructor's defaults change, fields omitted from earlier files will
			// read back with the new defaults.
			GalreTia.UBSM.Physical.ParametricSection defaults = new GalreTia.UBSM.Physical.ParametricSection();
			int i;
			TXmlNode childNode;
			if (!
			AreEqual(Self, itm.ID, defaults.ID))
			{
				Galretia.Units.GeneralTools.WriteAttributeInXML(ParentObject, "ID", itm.ID);
			}
			if (!
			AreEqual(Self, itm.Name, defaults.Name))
			{
				// Name is a nested aliased-string object, so it gets its own child element, which
				// WriteAliasedStringInXMLFile fills.
				childNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Name", -1);
				GalreTia.UBSM.TUBSMXMLGenerator.WriteAliasedStringInXMLFile(Self, itm.Name, childNode);
			}
			if (!
			AreEqual(Self, itm.SectionType, defaults.SectionType))
			{
				// Enums are stored by member name, not by ordinal, using TypInfo.GetEnumName. The
				// reader converts the name back with Enum.Parse, so renaming an enum member makes
				// older files fail to read.
				Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "SectionType", TypInfo.GetEnumName(typeof(GalreTia.UBSM.Physical.ParametricSectionType), (int)itm.SectionType), -1);
			}
			if (!
			AreEqual(Self, itm.MaterialID, defaults.MaterialID))
			{
				// Guid.ToString() with no format gives the hyphenated form, which the reader's
				// Guid(string) constructor accepts.
				Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "MaterialID", itm.MaterialID.ToString(), -1);
			}
			if (!
			AreEqual(Self, itm.ProductionMethod, defaults.ProductionMethod))
			{
				Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "ProductionMethod", TypInfo.GetEnumName(typeof(GalreTia.UBSM.Physical.ProductionMethodType), (int)itm.ProductionMethod), -1);
			}
			// The Count > 0 test stops an empty Measurements container from being written, even
			// when AreEqual reports the list as different from the default's.
			if (!
			AreEqual(Self, itm.Measurements, defaults.Measurements) && itm.Measurements.Count > 0)
			{
				childNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Measurements", -1);
				for (i = 0; i < itm.Measurements.Count; i++)
				{
					// Each measurement gets its own Measurement element, and the loop index is
					// passed as the element index. Single elements elsewhere pass -1.
					TXmlNode measurementNode = Galretia.Units.GeneralTools.SetXMLChild(childNode, "Measurement", i);
					GalreTia.UBSM.TUBSMXMLGenerator.WriteMeasurementInXMLFile(Self, itm.Measurements[i], measurementNode);
				}
			}
			if (!
			AreEqual(Self, itm.UserDefinedGeometryInstructions, defaults.UserDefinedGeometryInstructions) && itm.UserDefinedGeometryInstructions.Count > 0)
			{
				childNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "UserDefinedGeometryInstructions", -1);
				for (i = 0; i < itm.UserDefinedGeometryInstructions.Count; i++)
				{
					// Each instruction string becomes one Item element, keyed by its position so
					// the reader can fetch it with the same index.
					Galretia.Units.GeneralTools.WriteStringInXML(childNode, "Item", itm.UserDefinedGeometryInstructions[i], i);
				}
			}
			if (!
			AreEqual(Self, itm.Version, defaults.Version))
			{
				Galretia.Units.GeneralTools.WriteIntegerInXML(ParentObject, "Version", itm.Version, -1);
			}
			if (!
			AreEqual(Self, itm.LastChanged, defaults.LastChanged))
			{
				// The round-trip "o" format keeps full precision and the DateTimeKind marker,
				// which the reader restores with DateTimeStyles.RoundtripKind. InvariantCulture
				// keeps the text the same whatever the machine's locale.
				string lastChanged = itm.LastChanged.ToString("o", CultureInfo.InvariantCulture);
				Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "LastChanged", lastChanged, -1);
			}
			if (!
			AreEqual(Self, itm.Status, defaults.Status))
			{
				Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "Status", TypInfo.GetEnumName(typeof(GalreTia.UBSM.General.DatabaseStatus), (int)itm.Status), -1);
			}
			if (!
			AreEqual(Self, itm.ReadOnly, defaults.ReadOnly))
			{
				Galretia.Units.GeneralTools.WriteBooleanInXML(ParentObject, "ReadOnly", itm.ReadOnly, -1);
			}
		}
		
		/// <summary>
		/// Follows the same steps as the TXmlNode overload, but uses IXMLNode, SetXMLChildObject
		/// and the *InXMLFile helpers. A field added to one overload needs the same element name in
		/// the other to keep the two layouts matched.
		/// </summary>
		[TMethod(4)]
		public static void WriteParametricSectionInXMLFile(TUBSMXMLGenerator.MetaTUBSMXMLGenerator Self, GalreTia.UBSM.Physical.ParametricSection itm, Borland.Vcl.IXMLNode ParentObject)
		{
			GalreTia.UBSM.Physical.ParametricSection defaults = new GalreTia.UBSM.Physical.ParametricSection();
			int i;
			Borland.Vcl.IXMLNode childNode;
			if (!
			AreEqual(Self, itm.ID, defaults.ID))
			{
				Galretia.Units.GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);
			}
			if (!
			AreEqual(Self, itm.Name, defaults.Name))
			{
				childNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Name", -1);
				GalreTia.UBSM.TUBSMXMLGenerator.WriteAliasedStringInXMLFile(Self, itm.Name, childNode);
			}
			if (!
			AreEqual(Self, itm.SectionType, defaults.SectionType))
			{
				Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "SectionType", TypInfo.GetEnumName(typeof(GalreTia.UBSM.Physical.ParametricSectionType), (int)itm.SectionType), -1);
			}
			if (!
			AreEqual(Self, itm.MaterialID, defaults.MaterialID))
			{
				Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "MaterialID", itm.MaterialID.ToString(), -1);
			}
			if (!
			AreEqual(Self, itm.ProductionMethod, defaults.ProductionMethod))
			{
				Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "ProductionMethod", TypInfo.GetEnumName(typeof(GalreTia.UBSM.Physical.ProductionMethodType), (int)itm.ProductionMethod), -1);
			}
			if (!
			AreEqual(Self, itm.Measurements, defaults.Measurements) && itm.Measurements.Count > 0)
			{
				childNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Measurements", -1);
				for (i = 0; i < itm.Measurements.Count; i++)
				{
					Borland.Vcl.IXMLNode measurementNode = Galretia.Units.GeneralTools.SetXMLChildObject(childNode, "Measurement", i);
					GalreTia.UBSM.TUBSMXMLGenerator.WriteMeasurementInXMLFile(Self, itm.Measurements[i], measurementNode);
				}
			}
			if (!
			AreEqual(Self, itm.UserDefinedGeometryInstructions, defaults.UserDefinedGeometryInstructions) && itm.UserDefinedGeometryInstructions.Count > 0)
			{
				childNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "UserDefinedGeometryInstructions", -1);
				for (i = 0; i < itm.UserDefinedGeometryInstructions.Count; i++)
				{
					Galretia.Units.GeneralTools.WriteStringInXMLFile(childNode, "Item", itm.UserDefinedGeometryInstructions[i], i);
				}
			}
			if (!
			AreEqual(Self, itm.Version, defaults.Version))
			{
				Galretia.Units.GeneralTools.WriteIntegerInXMLFile(ParentObject, "Version", itm.Version, -1);
			}
			if (!
			AreEqual(Self, itm.LastChanged, defaults.LastChanged))
			{
				string lastChanged = itm.LastChanged.ToString("o", CultureInfo.InvariantCulture);
				Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "LastChanged", lastChanged, -1);
			}
			if (!
			AreEqual(Self, itm.Status, defaults.Status))
			{
				Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "Status", TypInfo.GetEnumName(typeof(GalreTia.UBSM.General.DatabaseStatus), (int)itm.Status), -1);
			}
			if (!
			AreEqual(Self, itm.ReadOnly, defaults.ReadOnly))
			{
				Galretia.Units.GeneralTools.WriteBooleanInXMLFile(ParentObject, "ReadOnly", itm.ReadOnly, -1);
			}
		}
		
		/// <summary>
		/// Fills itm from a TXmlNode in the layout the writer produces. Each scalar is read with
		/// the default instance's value as the fallback, so an element skipped because it equalled
		/// the default comes back as that default. Bad text is not caught here: an unknown enum
		/// name makes Enum.Parse throw, and malformed GUID text makes the Guid constructor throw.
		/// </summary>
		[TMethod(4)]
		public static void ReadParametricSectionFromXMLFile(TUBSMXMLGenerator.MetaTUBSMXMLGenerator Self, GalreTia.UBSM.Physical.ParametricSection itm, TXmlNode ParentObject)
		{
			TXmlNode childNode;
			int i;
			GalreTia.UBSM.Physical.ParametricSection defaults = new GalreTia.UBSM.Physical.ParametricSection();
			itm.ID = Galretia.Units.GeneralTools.ReadGuidAttributeInXML(ParentObject, "ID", defaults.ID);
			bool found = false;
			// found is passed by ref and reused for every lookup below, so it must be checked
			// right after the call that sets it.
			childNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Name", ref found);
			if (found)
			{
				// Name is filled in place on the existing itm.Name. When the element is absent,
				// itm.Name keeps whatever it already held and is not reset from defaults.
				GalreTia.UBSM.TUBSMXMLGenerator.ReadAliasedStringFromXMLFile(Self, itm.Name, childNode);
			}
			// The fallback is the default's enum name, so a section written with the default type
			// has no SectionType element and parses back to defaults.SectionType.
			string value = Galretia.Units.GeneralTools.ReadStringInXML(ParentObject, "SectionType", TypInfo.GetEnumName(typeof(GalreTia.UBSM.Physical.ParametricSectionType), (int)defaults.SectionType), -1);
			itm.SectionType = (GalreTia.UBSM.Physical.ParametricSectionType)Enum.Parse(typeof(GalreTia.UBSM.Physical.ParametricSectionType), value);
			// The default GUID is turned into text and parsed again, so a present element and an
			// absent one both go through the same Guid(string) constructor.
			itm.MaterialID = new Guid(Galretia.Units.GeneralTools.ReadStringInXML(ParentObject, "MaterialID", defaults.MaterialID.ToString(), -1));
			value = Galretia.Units.GeneralTools.ReadStringInXML(ParentObject, "ProductionMethod", TypInfo.GetEnumName(typeof(GalreTia.UBSM.Physical.ProductionMethodType), (int)defaults.ProductionMethod), -1);
			itm.ProductionMethod = (GalreTia.UBSM.Physical.ProductionMethodType)Enum.Parse(typeof(GalreTia.UBSM.Physical.ProductionMethodType), value);
			childNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Measurements", ref found);
			if (found)
			{
				// Visits every child of the Measurements element by position. A child for which
				// GetXMLChildWithIndex reports not found is skipped and does not end the loop.
				for (i = 0; i < childNode.NodeCount; i++)
				{
					TXmlNode itemNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(childNode, i, ref found);
					if (found)
					{
						GalreTia.UBSM.Physical.Measurement measurement = new GalreTia.UBSM.Physical.Measurement();
						GalreTia.UBSM.TUBSMXMLGenerator.ReadMeasurementFromXMLFile(Self, measurement, itemNode);
						// Measurements are appended to itm's existing list, so reading into an
						// item that already holds measurements adds to them. A newly constructed
						// ParametricSection gives an exact copy of the file.
						itm.Measurements.Add(measurement);
					}
				}
			}
			childNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "UserDefinedGeometryInstructions", ref found);
			if (found)
			{
				for (i = 0; i < childNode.NodeCount; i++)
				{
					// One entry is added per child node of the container, each read by its Item
					// index with an empty string as the fallback.
					itm.UserDefinedGeometryInstructions.Add(Galretia.Units.GeneralTools.ReadStringInXML(childNode, "Item", "", i));
				}
			}
			itm.Version = Galretia.Units.GeneralTools.ReadIntegerInXML(ParentObject, "Version", defaults.Version, -1);
			// The default date is first formatted with "o", so one DateTime.Parse call handles
			// both a present and an absent LastChanged element.
			value = defaults.LastChanged.ToString("o", CultureInfo.InvariantCulture);
			value = Galretia.Units.GeneralTools.ReadStringInXML(ParentObject, "LastChanged", value, -1);
			itm.LastChanged = DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
			value = Galretia.Units.GeneralTools.ReadStringInXML(ParentObject, "Status", TypInfo.GetEnumName(typeof(GalreTia.UBSM.General.DatabaseStatus), (int)defaults.Status), -1);
			itm.Status = (GalreTia.UBSM.General.DatabaseStatus)Enum.Parse(typeof(GalreTia.UBSM.General.DatabaseStatus), value);
			itm.ReadOnly = Galretia.Units.GeneralTools.ReadBooleanInXML(ParentObject, "ReadOnly", defaults.ReadOnly, -1);
		}
		
		/// <summary>
		/// Performs the same reading steps on an IXMLNode. Child counts come from
		/// GetChildNodes().GetCount() instead of NodeCount, and GetXMLChildObject replaces
		/// GetXMLChild.
		/// </summary>
		[TMethod(4)]
		public static void ReadParametricSectionFromXMLFile(TUBSMXMLGenerator.MetaTUBSMXMLGenerator Self, GalreTia.UBSM.Physical.ParametricSection itm, Borland.Vcl.IXMLNode ParentObject)
		{
			int i;
			GalreTia.UBSM.Physical.ParametricSection defaults = new GalreTia.UBSM.Physical.ParametricSection();
			itm.ID = Galretia.Units.GeneralTools.ReadGuidAttributeInXMLFile(ParentObject, "ID", defaults.ID);
			bool found = false;
			Borland.Vcl.IXMLNode childNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Name", ref found);
			if (found)
			{
				GalreTia.UBSM.TUBSMXMLGenerator.ReadAliasedStringFromXMLFile(Self, itm.Name, childNode);
			}
			string value = Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "SectionType", TypInfo.GetEnumName(typeof(GalreTia.UBSM.Physical.ParametricSectionType), (int)defaults.SectionType), -1);
			itm.SectionType = (GalreTia.UBSM.Physical.ParametricSectionType)Enum.Parse(typeof(GalreTia.UBSM.Physical.ParametricSectionType), value);
			itm.MaterialID = new Guid(Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "MaterialID", defaults.MaterialID.ToString(), -1));
			value = Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "ProductionMethod", TypInfo.GetEnumName(typeof(GalreTia.UBSM.Physical.ProductionMethodType), (int)defaults.ProductionMethod), -1);
			itm.ProductionMethod = (GalreTia.UBSM.Physical.ProductionMethodType)Enum.Parse(typeof(GalreTia.UBSM.Physical.ProductionMethodType), value);
			childNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Measurements", ref found);
			if (found)
			{
				for (i = 0; i < childNode.GetChildNodes().GetCount(); i++)
				{
					Borland.Vcl.IXMLNode itemNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(childNode, i, ref found);
					if (found)
					{
						GalreTia.UBSM.Physical.Measurement measurement = new GalreTia.UBSM.Physical.Measurement();
						GalreTia.UBSM.TUBSMXMLGenerator.ReadMeasurementFromXMLFile(Self, measurement, itemNode);
						itm.Measurements.Add(measurement);
					}
				}
			}
			childNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "UserDefinedGeometryInstructions", ref found);
			if (found)
			{
				for (i = 0; i < childNode.GetChildNodes().GetCount(); i++)
				{
					itm.UserDefinedGeometryInstructions.Add(Galretia.Units.GeneralTools.ReadStringInXMLFile(childNode, "Item", "", i));
				}
			}
			itm.Version = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(ParentObject, "Version", defaults.Version, -1);
			value = defaults.LastChanged.ToString("o", CultureInfo.InvariantCulture);
			value = Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "LastChanged", value, -1);
			itm.LastChanged = DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
			value = Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "Status", TypInfo.GetEnumName(typeof(GalreTia.UBSM.General.DatabaseStatus), (int)defaults.Status), -1);
			itm.Status = (GalreTia.UBSM.General.DatabaseStatus)Enum.Parse(typeof(GalreTia.UBSM.General.DatabaseStatus), value);
			itm.ReadOnly = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(ParentObject, "ReadOnly", defaults.ReadOnly, -1);
		}
		
		/// <summary>
		/// Writes a CustomSectionPart under the same rule as the section writer: only fields that
		/// differ from a new CustomSectionPart are written. ReferencePoint is a nested vector
		/// handled by WriteVector2InXMLFile. MaterialOverrides and Tags become container elements
		/// with one indexed GuidMapItem or Tag child per entry.
		/// </summary>
		[TMethod(4)]
		public static void WriteCustomSectionPartInXMLFile(TUBSMXMLGenerator.MetaTUBSMXMLGenerator Self, GalreTia.UBSM.Physical.CustomSectionPart itm, TXmlNode ParentObject)
		{
			GalreTia.UBSM.Physical.CustomSectionPart defaults = new GalreTia.UBSM.Physical.CustomSectionPart();
			int i;
			TXmlNode childNode;
			TXmlNode itemNode;
			if (!
			AreEqual(Self, itm.ID, defaults.ID))
			{
				// This ID is read back with ReadIntegerAttributeInXML, whereas ParametricSection's
				// ID is read back as a GUID attribute.
				Galretia.Units.GeneralTools.WriteAttributeInXML(ParentObject, "ID", itm.ID);
			}
			if (!
			AreEqual(Self, itm.SectionID, defaults.SectionID))
			{
				// SectionID is stored as GUID text and parsed back with the Guid constructor when
				// reading.
				Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "SectionID", itm.SectionID.ToString(), -1);
			}
			if (!
			AreEqual(Self, itm.Version, defaults.Version))
			{
				Galretia.Units.GeneralTools.WriteIntegerInXML(ParentObject, "Version", itm.Version, -1);
			}
			if (!
			AreEqual(Self, itm.ReferencePoint, defaults.ReferencePoint))
			{
				childNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "ReferencePoint", -1);
				GalreTia.UBSM.TUBSMXMLGenerator.WriteVector2InXMLFile(Self, itm.ReferencePoint, childNode);
			}
			if (!
			AreEqual(Self, itm.Angle, defaults.Angle))
			{
				// Angle is written as a double with no unit conversion here, so the file holds
				// whatever unit the property holds.
				Galretia.Units.GeneralTools.WriteDoubleInXML(ParentObject, "Angle", itm.Angle, -1);
			}
			if (!
			AreEqual(Self, itm.IsOpening, defaults.IsOpening))
			{
				Galretia.Units.GeneralTools.WriteBooleanInXML(ParentObject, "IsOpening", itm.IsOpening, -1);
			}
			if (!
			AreEqual(Self, itm.MirroredZ, defaults.MirroredZ))
			{
				Galretia.Units.GeneralTools.WriteBooleanInXML(ParentObject, "MirroredZ", itm.MirroredZ, -1);
			}
			// As with Measurements, the Count > 0 test prevents an empty MaterialOverrides
			// container.
			if (!
			AreEqual(Self, itm.MaterialOverrides, defaults.MaterialOverrides) && itm.MaterialOverrides.Count > 0)
			{
				childNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "MaterialOverrides", -1);
				for (i = 0; i < itm.MaterialOverrides.Count; i++)
				{
					// Each map item gets a GuidMapItem element indexed by its list position, and
					// WriteGuidMapItemInXMLFile fills its contents.
					itemNode = Galretia.Units.GeneralTools.SetXMLChild(childNode, "GuidMapItem", i);
					GalreTia.UBSM.TUBSMXMLGenerator.WriteGuidMapItemInXMLFile(Self, itm.MaterialOverrides[i], itemNode);
				}
			}
			if (!
			AreEqual(Self, itm.Tags, defaults.Tags) && itm.Tags.Count > 0)
			{
				childNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Tags", -1);
				for (i = 0; i < itm.Tags.Count; i++)
				{
					itemNode = Galretia.Units.GeneralTools.SetXMLChild(childNode, "Tag", i);
					GalreTia.UBSM.TUBSMXMLGenerator.WriteTagInXMLFile(Self, itm.Tags[i], itemNode);
				}
			}
		}
		
		/// <summary>
		/// This is the IXMLNode twin of the writer above. It uses SetXMLChildObject and the
		/// *InXMLFile helpers with the same element names and the same skipping rule.
		/// </summary>
		[TMethod(4)]
		public static void WriteCustomSectionPartInXMLFile(TUBSMXMLGenerator.MetaTUBSMXMLGenerator Self, GalreTia.UBSM.Physical.CustomSectionPart itm, Borland.Vcl.IXMLNode ParentObject)
		{
			GalreTia.UBSM.Physical.CustomSectionPart defaults = new GalreTia.UBSM.Physical.CustomSectionPart();
			int i;
			Borland.Vcl.IXMLNode childNode;
			Borland.Vcl.IXMLNode itemNode;
			if (!
			AreEqual(Self, itm.ID, defaults.ID))
			{
				Galretia.Units.GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);
			}
			if (!
			AreEqual(Self, itm.SectionID, defaults.SectionID))
			{
				Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "SectionID", itm.SectionID.ToString(), -1);
			}
			if (!
			AreEqual(Self, itm.Version, defaults.Version))
			{
				Galretia.Units.GeneralTools.WriteIntegerInXMLFile(ParentObject, "Version", itm.Version, -1);
			}
			if (!
			AreEqual(Self, itm.ReferencePoint, defaults.ReferencePoint))
			{
				childNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "ReferencePoint", -1);
				GalreTia.UBSM.TUBSMXMLGenerator.WriteVector2InXMLFile(Self, itm.ReferencePoint, childNode);
			}
			if (!
			AreEqual(Self, itm.Angle, defaults.Angle))
			{
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(ParentObject, "Angle", itm.Angle, -1);
			}
			if (!
			AreEqual(Self, itm.IsOpening, defaults.IsOpening))
			{
				Galretia.Units.GeneralTools.WriteBooleanInXMLFile(ParentObject, "IsOpening", itm.IsOpening, -1);
			}
			if (!
			AreEqual(Self, itm.MirroredZ, defaults.MirroredZ))
			{
				Galretia.Units.GeneralTools.WriteBooleanInXMLFile(ParentObject, "MirroredZ", itm.MirroredZ, -1);
			}
			if (!
			AreEqual(Self, itm.MaterialOverrides, defaults.MaterialOverrides) && itm.MaterialOverrides.Count > 0)
			{
				childNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "MaterialOverrides", -1);
				for (i = 0; i < itm.MaterialOverrides.Count; i++)
				{
					itemNode = Galretia.Units.GeneralTools.SetXMLChildObject(childNode, "GuidMapItem", i);
					GalreTia.UBSM.TUBSMXMLGenerator.WriteGuidMapItemInXMLFile(Self, itm.MaterialOverrides[i], itemNode);
				}
			}
			if (!
			AreEqual(Self, itm.Tags, defaults.Tags) && itm.Tags.Count > 0)
			{
				childNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Tags", -1);
				for (i = 0; i < itm.Tags.Count; i++)
				{
					itemNode = Galretia.Units.GeneralTools.SetXMLChildObject(childNode, "Tag", i);
					GalreTia.UBSM.TUBSMXMLGenerator.WriteTagInXMLFile(Self, itm.Tags[i], itemNode);
				}
			}
		}
		
		/// <summary>
		/// Fills a CustomSectionPart from a TXmlNode. Scalar fields fall back to the default
		/// instance, so elements the writer skipped come back as defaults. ID is read as an integer
		/// attribute and SectionID as GUID text.
		/// </summary>
		[TMethod(4)]
		public static void ReadCustomSectionPartFromXMLFile(TUBSMXMLGenerator.MetaTUBSMXMLGenerator Self, GalreTia.UBSM.Physical.CustomSectionPart itm, TXmlNode ParentObject)
		{
			TXmlNode childNode;
			int i;
			TXmlNode itemNode;
			GalreTia.UBSM.Physical.CustomSectionPart defaults = new GalreTia.UBSM.Physical.CustomSectionPart();
			itm.ID = Galretia.Units.GeneralTools.ReadIntegerAttributeInXML(ParentObject, "ID", defaults.ID);
			itm.SectionID = new Guid(Galretia.Units.GeneralTools.ReadStringInXML(ParentObject, "SectionID", defaults.SectionID.ToString(), -1));
			itm.Version = Galretia.Units.GeneralTools.ReadIntegerInXML(ParentObject, "Version", defaults.Version, -1);
			bool found = false;
			childNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "ReferencePoint", ref found);
			if (found)
			{
				// ReferencePoint is filled in place. If the element is absent, the vector already
				// on itm is left untouched and is not reset to the default.
				GalreTia.UBSM.TUBSMXMLGenerator.ReadVector2FromXMLFile(Self, itm.ReferencePoint, childNode);
			}
			itm.Angle = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "Angle", defaults.Angle, -1);
			itm.IsOpening = Galretia.Units.GeneralTools.ReadBooleanInXML(ParentObject, "IsOpening", defaults.IsOpening, -1);
			itm.MirroredZ = Galretia.Units.GeneralTools.ReadBooleanInXML(ParentObject, "MirroredZ", defaults.MirroredZ, -1);
			// Each GetXMLChild call sets found again, so the ReferencePoint result does not carry
			// over into this check.
			childNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "MaterialOverrides", ref found);
			if (found)
			{
				for (i = 0; i < childNode.NodeCount; i++)
				{
					itemNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(childNode, i, ref found);
					if (found)
					{
						GalreTia.UBSM.General.GuidMapItem mapItem = new GalreTia.UBSM.General.GuidMapItem();
						GalreTia.UBSM.TUBSMXMLGenerator.ReadGuidMapItemFromXMLFile(Self, mapItem, itemNode);
						// Map items are appended to itm's list, so existing entries stay and
						// reading twice into the same object duplicates them.
						itm.MaterialOverrides.Add(mapItem);
					}
				}
			}
			childNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Tags", ref found);
			if (found)
			{
				for (i = 0; i < childNode.NodeCount; i++)
				{
					itemNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(childNode, i, ref found);
					if (found)
					{
						GalreTia.UBSM.General.Tag tag = new GalreTia.UBSM.General.Tag();
						GalreTia.UBSM.TUBSMXMLGenerator.ReadTagFromXMLFile(Self, tag, itemNode);
						// Tags are appended in document order, the same order the writer's index
						// produced.
						itm.Tags.Add(tag);
					}
				}
			}
		}
		
		/// <summary>
		/// This is the IXMLNode version of the reader and differs only in the node API. Child
		/// counts come from GetChildNodes().GetCount(), and each item node is fetched with
		/// GetXMLChildObjectWithIndex.
		/// </summary>
		[TMethod(4)]
		public static void ReadCustomSectionPartFromXMLFile(TUBSMXMLGenerator.MetaTUBSMXMLGenerator Self, GalreTia.UBSM.Physical.CustomSectionPart itm, Borland.Vcl.IXMLNode ParentObject)
		{
			int i;
			GalreTia.UBSM.Physical.CustomSectionPart defaults = new GalreTia.UBSM.Physical.CustomSectionPart();
			itm.ID = Galretia.Units.GeneralTools.ReadIntegerAttributeInXMLFile(ParentObject, "ID", defaults.ID);
			itm.SectionID = new Guid(Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "SectionID", defaults.SectionID.ToString(), -1));
			itm.Version = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(ParentObject, "Version", defaults.Version, -1);
			bool found = false;
			Borland.Vcl.IXMLNode childNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "ReferencePoint", ref found);
			if (found)
			{
				GalreTia.UBSM.TUBSMXMLGenerator.ReadVector2FromXMLFile(Self, itm.ReferencePoint, childNode);
			}
			itm.Angle = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "Angle", defaults.Angle, -1);
			itm.IsOpening = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(ParentObject, "IsOpening", defaults.IsOpening, -1);
			itm.MirroredZ = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(ParentObject, "MirroredZ", defaults.MirroredZ, -1);
			childNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "MaterialOverrides", ref found);
			if (found)
			{
				// The count is read again on each pass. Items whose lookup reports not found are
				// skipped, just as in the TXmlNode reader.
				for (i = 0; i < childNode.GetChildNodes().GetCount(); i++)
				{
					Borland.Vcl.IXMLNode itemNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(childNode, i, ref found);
					if (found)
					{
						GalreTia.UBSM.General.GuidMapItem mapItem = new GalreTia.UBSM.General.GuidMapItem();
						GalreTia.UBSM.TUBSMXMLGenerator.ReadGuidMapItemFromXMLFile(Self, mapItem, itemNode);
						itm.MaterialOverrides.Add(mapItem);
					}
				}
			}
			childNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Tags", ref found);
			if (found)
			{
				for (i = 0; i < childNode.GetChildNodes().GetCount(); i++)
				{
					Borland.Vcl.IXMLNode itemNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(childNode, i, ref found);
					if (found)
					{
						GalreTia.UBSM.General.Tag tag = new GalreTia.UBSM.General.Tag();
						GalreTia.UBSM.TUBSMXMLGenerator.ReadTagFromXMLFile(Self, tag, itemNode);
						itm.Tags.Add(tag);
					}
				}
			}
		}
	}
}
