/*
 * Converts UBSM point regions, measurements, material properties and custom fire configurations to
 * XML elements and back. Point regions and measurements have one writer and one reader for each
 * node type, NativeXml's TXmlNode and the VCL's IXMLNode, and both do the same steps. Material
 * properties are read, and fire configurations read and written, through IXMLNode alone. Scalars
 * go through GeneralTools' typed helpers, with IDs as attributes. Lists become a container element
 * with one indexed child per item, and the readers append what they read to the item's existing
 * lists.
 */
using System;
using Borland.Vcl;
using Galretia.Units;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.Analysis.Fire;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;

namespace GalreTia.UBSM
{
    /// <summary>
    /// The UBSM XML readers and writers that the generator's other pieces call and do not hold:
    /// point regions, measurements, material properties (reading) and custom fire configurations.
    /// As in the other pieces, a value equal to a new item's is not written and is read back as
    /// that default.
    /// </summary>
    public partial class TUBSMXMLGenerator
    {
        /// <summary>
        /// Location is written every time, even when it equals the default; an existing Location
        /// child is reused (index -1) and filled by WriteVector2InXMLFile.
        /// </summary>
        public static void WritePointRegionInXMLFile(ha Self, PointRegion itm, TXmlNode ParentObject)
        {
            var def = new PointRegion();
            if (!AreEqual(Self, itm.ID, def.ID)) GeneralTools.WriteAttributeInXML(ParentObject, "ID", itm.ID);
            // MaterialID is stored as the GUID's text, which the reader parses back with
            // Guid.Parse.
            if (!AreEqual(Self, itm.MaterialID, def.MaterialID)) GeneralTools.WriteStringInXML(ParentObject, "MaterialID", itm.MaterialID.ToString());
            if (!AreEqual(Self, itm.Radius, def.Radius)) GeneralTools.WriteDoubleInXML(ParentObject, "Radius", itm.Radius);
            WriteVector2InXMLFile(Self, itm.Location, GeneralTools.SetXMLChild(ParentObject, "Location", -1));
            if (!AreEqual(Self, itm.IsOpening, def.IsOpening)) GeneralTools.WriteBooleanInXML(ParentObject, "IsOpening", itm.IsOpening);
            // Tags are written only when there are any. Each tag gets its own Tag element (index i
            // appends), in list order, under one Tags container.
            if (itm.Tags.Count > 0)
            {
                var list = GeneralTools.SetXMLChild(ParentObject, "Tags", -1);
                for (int i = 0; i < itm.Tags.Count; i++) WriteTagInXMLFile(Self, itm.Tags[i], GeneralTools.SetXMLChild(list, "Tag", i));
            }
        }

        /// <summary>
        /// Same steps as the TXmlNode writer through the -File and -Object helpers; a field added
        /// to one writer must be added to the other for both files to agree.
        /// </summary>
        public static void WritePointRegionInXMLFile(ha Self, PointRegion itm, IXMLNode ParentObject)
        {
            var def = new PointRegion();
            if (!AreEqual(Self, itm.ID, def.ID)) GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);
            if (!AreEqual(Self, itm.MaterialID, def.MaterialID)) GeneralTools.WriteStringInXMLFile(ParentObject, "MaterialID", itm.MaterialID.ToString());
            if (!AreEqual(Self, itm.Radius, def.Radius)) GeneralTools.WriteDoubleInXMLFile(ParentObject, "Radius", itm.Radius);
            WriteVector2InXMLFile(Self, itm.Location, GeneralTools.SetXMLChildObject(ParentObject, "Location", -1));
            if (!AreEqual(Self, itm.IsOpening, def.IsOpening)) GeneralTools.WriteBooleanInXMLFile(ParentObject, "IsOpening", itm.IsOpening);
            if (itm.Tags.Count > 0)
            {
                var list = GeneralTools.SetXMLChildObject(ParentObject, "Tags", -1);
                for (int i = 0; i < itm.Tags.Count; i++) WriteTagInXMLFile(Self, itm.Tags[i], GeneralTools.SetXMLChildObject(list, "Tag", i));
            }
        }

        public static void ReadPointRegionFromXMLFile(ha Self, PointRegion itm, TXmlNode ParentObject)
        {
            var def = new PointRegion();
            bool found = false;
            // The ID is an attribute on the region's own element; a missing or non-integer
            // attribute gives the default's ID.
            itm.ID = GeneralTools.ReadIntegerAttributeInXML(ParentObject, "ID", def.ID);
            // A missing MaterialID element parses the default's own text back. Text that is
            // present but not a GUID makes Guid.Parse throw a FormatException, and the later
            // fields stay unread.
            itm.MaterialID = Guid.Parse(GeneralTools.ReadStringInXML(ParentObject, "MaterialID", def.MaterialID.ToString()));
            itm.Radius = GeneralTools.ReadDoubleInXML(ParentObject, "Radius", def.Radius);
            var node = GeneralTools.GetXMLChild(ParentObject, "Location", ref found);
            // Location is filled in place, so without a Location element the region keeps the
            // location it already had.
            if (found) ReadVector2FromXMLFile(Self, itm.Location, node);
            itm.IsOpening = GeneralTools.ReadBooleanInXML(ParentObject, "IsOpening", def.IsOpening);
            node = GeneralTools.GetXMLChild(ParentObject, "Tags", ref found);
            // Tags are taken by position among the container's child elements, whatever their
            // names, and appended. Tags already on itm stay: an item with two tags read from a
            // file with three ends with five.
            if (found)
                for (int i = 0; i < node.NodeCount; i++)
                {
                    var tag = new Tag();
                    ReadTagFromXMLFile(Self, tag, GeneralTools.GetXMLChildWithIndex(node, i, ref found));
                    itm.Tags.Add(tag);
                }
        }

        /// <summary>
        /// Same reads through the -File and -Object helpers, with the same default and append
        /// rules.
        /// </summary>
        public static void ReadPointRegionFromXMLFile(ha Self, PointRegion itm, IXMLNode ParentObject)
        {
            var def = new PointRegion();
            bool found = false;
            itm.ID = GeneralTools.ReadIntegerAttributeInXMLFile(ParentObject, "ID", def.ID);
            itm.MaterialID = Guid.Parse(GeneralTools.ReadStringInXMLFile(ParentObject, "MaterialID", def.MaterialID.ToString()));
            itm.Radius = GeneralTools.ReadDoubleInXMLFile(ParentObject, "Radius", def.Radius);
            var node = GeneralTools.GetXMLChildObject(ParentObject, "Location", ref found);
            if (found) ReadVector2FromXMLFile(Self, itm.Location, node);
            itm.IsOpening = GeneralTools.ReadBooleanInXMLFile(ParentObject, "IsOpening", def.IsOpening);
            node = GeneralTools.GetXMLChildObject(ParentObject, "Tags", ref found);
            if (found)
                for (int i = 0; i < node.GetChildNodes().GetCount(); i++)
                {
                    var tag = new Tag();
                    ReadTagFromXMLFile(Self, tag, GeneralTools.GetXMLChildObjectWithIndex(node, i, ref found));
                    itm.Tags.Add(tag);
                }
        }

        public static void WriteMeasurementInXMLFile(ha Self, Measurement itm, TXmlNode ParentObject)
        {
            var def = new Measurement();
            if (!AreEqual(Self, itm.ID, def.ID)) GeneralTools.WriteAttributeInXML(ParentObject, "ID", itm.ID);
            if (!AreEqual(Self, itm.Name, def.Name)) GeneralTools.WriteStringInXML(ParentObject, "Name", itm.Name);
            // Value goes out in Format's round-trip "R" form, so it reads back as the same double.
            if (!AreEqual(Self, itm.Value, def.Value)) GeneralTools.WriteDoubleInXML(ParentObject, "Value", itm.Value);
            // Quantity is stored as its enum member name.
            if (!AreEqual(Self, itm.Quantity, def.Quantity)) GeneralTools.WriteStringInXML(ParentObject, "Quantity", itm.Quantity.ToString());
        }

        public static void WriteMeasurementInXMLFile(ha Self, Measurement itm, IXMLNode ParentObject)
        {
            var def = new Measurement();
            if (!AreEqual(Self, itm.ID, def.ID)) GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);
            if (!AreEqual(Self, itm.Name, def.Name)) GeneralTools.WriteStringInXMLFile(ParentObject, "Name", itm.Name);
            if (!AreEqual(Self, itm.Value, def.Value)) GeneralTools.WriteDoubleInXMLFile(ParentObject, "Value", itm.Value);
            if (!AreEqual(Self, itm.Quantity, def.Quantity)) GeneralTools.WriteStringInXMLFile(ParentObject, "Quantity", itm.Quantity.ToString());
        }

        public static void ReadMeasurementFromXMLFile(ha Self, Measurement itm, TXmlNode ParentObject)
        {
            var def = new Measurement();
            itm.ID = GeneralTools.ReadIntegerAttributeInXML(ParentObject, "ID", def.ID);
            itm.Name = GeneralTools.ReadStringInXML(ParentObject, "Name", def.Name);
            // A comma is accepted as decimal separator; text that is not a number gives the
            // default's Value rather than an error.
            itm.Value = GeneralTools.ReadDoubleInXML(ParentObject, "Value", def.Value);
            // Enum.Parse takes the name that ToString wrote and also accepts a number; text that
            // is neither a member name nor a number throws ArgumentException.
            itm.Quantity = (Quantity)Enum.Parse(typeof(Quantity), GeneralTools.ReadStringInXML(ParentObject, "Quantity", def.Quantity.ToString()));
        }

        public static void ReadMeasurementFromXMLFile(ha Self, Measurement itm, IXMLNode ParentObject)
        {
            var def = new Measurement();
            itm.ID = GeneralTools.ReadIntegerAttributeInXMLFile(ParentObject, "ID", def.ID);
            itm.Name = GeneralTools.ReadStringInXMLFile(ParentObject, "Name", def.Name);
            itm.Value = GeneralTools.ReadDoubleInXMLFile(ParentObject, "Value", def.Value);
            itm.Quantity = (Quantity)Enum.Parse(typeof(Quantity), GeneralTools.ReadStringInXMLFile(ParentObject, "Quantity", def.Quantity.ToString()));
        }

        /// <summary>Reads what WriteMaterialPropertiesInXMLFile writes; the groups are added to itm's list.</summary>
        public static void ReadMaterialPropertiesFromXMLFile(ha Self, MaterialProperties itm, IXMLNode ParentObject)
        {
            // Scalar reads fall back to the default's values when their elements are missing. The
            // booleans accept True, False, 1, -1 and 0 in any case, and any other text gives the
            // default.
            var def = new MaterialProperties();
            bool found = false;
            itm.ID = GeneralTools.ReadIntegerAttributeInXMLFile(ParentObject, "ID", def.ID);
            itm.MaterialID = Guid.Parse(GeneralTools.ReadStringInXMLFile(ParentObject, "MaterialID", def.MaterialID.ToString()));
            itm.IsFireCoating = GeneralTools.ReadBooleanInXMLFile(ParentObject, "IsFireCoating", def.IsFireCoating);
            itm.IsStructural = GeneralTools.ReadBooleanInXMLFile(ParentObject, "IsStructural", def.IsStructural);
            var groups = GeneralTools.GetXMLChildObject(ParentObject, "PropertyGroups", ref found);
            // Each child element of PropertyGroups becomes a new group, read by
            // ReadMaterialPropertyGroupFromXMLFile and appended after any groups itm already
            // holds.
            if (found)
                for (int i = 0; i < groups.GetChildNodes().GetCount(); i++)
                {
                    var group = new MaterialPropertyGroup();
                    ReadMaterialPropertyGroupFromXMLFile(Self, group, GeneralTools.GetXMLChildObjectWithIndex(groups, i, ref found));
                    itm.PropertyGroups.Add(group);
                }
        }

        public static void WriteCustomFireConfigurationInXMLFile(ha Self, CustomFireConfiguration itm, IXMLNode ParentObject)
        {
            var def = new CustomFireConfiguration();
            if (!AreEqual(Self, itm.ID, def.ID)) GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);
            // CustomFireSection is a GUID stored as text, left out when it equals the new
            // configuration's value.
            if (!AreEqual(Self, itm.CustomFireSection, def.CustomFireSection)) GeneralTools.WriteStringInXMLFile(ParentObject, "CustomFireSection", itm.CustomFireSection.ToString());
            // Every zone gets its own FireExposureZone element even when it has no vertices, so
            // the zone count survives. Three zones with the second one empty write three elements,
            // the middle one with no Vector2 children, and read back as three zones.
            if (itm.FireExposureZones.Count > 0)
            {
                var zones = GeneralTools.SetXMLChildObject(ParentObject, "FireExposureZones", -1);
                for (int i = 0; i < itm.FireExposureZones.Count; i++)
                {
                    var zone = GeneralTools.SetXMLChildObject(zones, "FireExposureZone", i);
                    var vertices = itm.FireExposureZones[i].Vertices;
                    // Vertices are written in list order as indexed Vector2 children; the reader
                    // takes them back by position, so their order is the only link between the
                    // two.
                    for (int j = 0; j < vertices.Count; j++) WriteVector2InXMLFile(Self, vertices[j], GeneralTools.SetXMLChildObject(zone, "Vector2", j));
                }
            }
            // Adiabatic lines are written only when present, with one BezierCurve2D child each.
            if (itm.AdiabaticLines.Count > 0)
            {
                var lines = GeneralTools.SetXMLChildObject(ParentObject, "AdiabaticLines", -1);
                for (int i = 0; i < itm.AdiabaticLines.Count; i++) WriteBezierCurve2DInXMLFile(Self, itm.AdiabaticLines[i], GeneralTools.SetXMLChildObject(lines, "BezierCurve2D", i));
            }
        }

        public static void ReadCustomFireConfigurationFromXMLFile(ha Self, CustomFireConfiguration itm, IXMLNode ParentObject)
        {
            var def = new CustomFireConfiguration();
            bool found = false;
            itm.ID = GeneralTools.ReadIntegerAttributeInXMLFile(ParentObject, "ID", def.ID);
            // As with MaterialID, a missing element parses the default's text, and text that is
            // not a GUID throws.
            itm.CustomFireSection = Guid.Parse(GeneralTools.ReadStringInXMLFile(ParentObject, "CustomFireSection", def.CustomFireSection.ToString()));
            var zones = GeneralTools.GetXMLChildObject(ParentObject, "FireExposureZones", ref found);
            if (found)
                for (int i = 0; i < zones.GetChildNodes().GetCount(); i++)
                {
                    var zoneNode = GeneralTools.GetXMLChildObjectWithIndex(zones, i, ref found);
                    var zone = new FireExposureZone();
                    // Every child element of a zone is read as a vertex, whatever its name; a zone
                    // element with no children adds a zone with no vertices.
                    for (int j = 0; j < zoneNode.GetChildNodes().GetCount(); j++)
                    {
                        var v = new GalreTia.UBSM.Math.Vector2();
                        ReadVector2FromXMLFile(Self, v, GeneralTools.GetXMLChildObjectWithIndex(zoneNode, j, ref found));
                        zone.Vertices.Add(v);
                    }
                    itm.FireExposureZones.Add(zone);
                }
            // Zones and lines are appended to itm's existing lists, so only a new configuration
            // ends up holding exactly what the file holds.
            var lines = GeneralTools.GetXMLChildObject(ParentObject, "AdiabaticLines", ref found);
            if (found)
                for (int i = 0; i < lines.GetChildNodes().GetCount(); i++)
                {
                    var line = new GalreTia.UBSM.Math.BezierCurve2D();
                    // Each line is filled in place by ReadBezierCurve2DFromXMLFile from the child
                    // at position i.
                    ReadBezierCurve2DFromXMLFile(Self, line, GeneralTools.GetXMLChildObjectWithIndex(lines, i, ref found));
                    itm.AdiabaticLines.Add(line);
                }
        }
    }
}
