/*
 * Serializes CustomSection, CorrespondingPoint and SectionConnection objects into XML nodes and
 * reads CustomSection and CorrespondingPoint back, with one overload for TXmlNode and one for
 * Borland.Vcl.IXMLNode. Each writer builds a fresh default instance and emits only the fields that
 * AreEqual reports as different from it, so an object left at its defaults produces almost no
 * output. Each reader also builds a default instance and hands its field values to the
 * GeneralTools read helpers as fallbacks, so an element the writer skipped comes back as that same
 * default. Lists go out as a wrapper element with one indexed child per item, filled by the
 * matching per-item writer, and are read back by position and appended. Enums travel as member
 * names and LastChanged as a round-trip date string.
 */
using System;
using static Borland.Vcl.Units.TypInfo;

namespace GalreTia.UBSM;

public partial class TUBSMXMLGenerator
{
    /// <summary>
    /// Writes itm onto ParentObject in a fixed order: ID as an attribute, then Name,
    /// ProductionMethod, the Points, Lines, Surfaces and Sections lists, Version, LastChanged,
    /// Status and ReadOnly as child elements. Self is only passed on to AreEqual and the nested
    /// writers.
    /// </summary>
    public static void WriteCustomSectionInXMLFile(ha Self, Physical.CustomSection itm, TXmlNode ParentObject)
    {
        int i;
        // Reference values for the skip test. A field equal to its value here is left out, and the
        // reader uses the same default as its fallback.
        var defaultValue = new Physical.CustomSection();
        TXmlNode node;

        // ID is written as an attribute on ParentObject itself rather than as a child element; the
        // TXmlNode reader reads it back with ReadGuidAttributeInXML.
        if(!(AreEqual(Self, itm.ID, defaultValue.ID)))
            Galretia.Units.GeneralTools.WriteAttributeInXML(ParentObject, "ID", itm.ID);

        if(!(AreEqual(Self, itm.Name, defaultValue.Name)))
        {
            // Name is a nested object, so it gets its own child node, and
            // WriteAliasedStringInXMLFile writes its content inside that node.
            node = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Name", -1);
            WriteAliasedStringInXMLFile(Self, itm.Name, node);
        }

        // The enum is stored by its member name from GetEnumName, not by number, and the reader
        // turns the name back into a value with Enum.Parse.
        if(!(AreEqual(Self, itm.ProductionMethod, defaultValue.ProductionMethod)))
            Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "ProductionMethod", GetEnumName(typeof(Physical.ProductionMethodType), (int) itm.ProductionMethod), -1);

        // A list is written only when it differs from the default and holds at least one item, so
        // an empty list produces no Points element at all. On reading, a missing Points element
        // leaves itm.Points as it was.
        if(!(AreEqual(Self, itm.Points, defaultValue.Points)) && itm.Points.Count > 0)
        {
            // The wrapper is passed -1 as its index, like every single child in this file, while
            // each item passes the loop index i; a list of three points gives PointRegion children
            // at indexes 0, 1 and 2.
            node = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Points", -1);
            for(i = 0; i < itm.Points.Count; ++i)
            {
                var subNode = Galretia.Units.GeneralTools.SetXMLChild(node, "PointRegion", i);
                WritePointRegionInXMLFile(Self, itm.Points[i], subNode);
            }
        }

        // Same shape as Points: a Lines wrapper with one LineRegion child per item, each written
        // by WriteLineRegionInXMLFile.
        if(!(AreEqual(Self, itm.Lines, defaultValue.Lines)) && itm.Lines.Count > 0)
        {
            node = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Lines", -1);
            for(i = 0; i < itm.Lines.Count; ++i)
            {
                var subNode = Galretia.Units.GeneralTools.SetXMLChild(node, "LineRegion", i);
                WriteLineRegionInXMLFile(Self, itm.Lines[i], subNode);
            }
        }

        // Surfaces items are tagged SurfaceRegion; the reader does not look at these tags and
        // takes the children by position.
        if(!(AreEqual(Self, itm.Surfaces, defaultValue.Surfaces)) && itm.Surfaces.Count > 0)
        {
            node = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Surfaces", -1);
            for(i = 0; i < itm.Surfaces.Count; ++i)
            {
                var subNode = Galretia.Units.GeneralTools.SetXMLChild(node, "SurfaceRegion", i);
                WriteSurfaceRegionInXMLFile(Self, itm.Surfaces[i], subNode);
            }
        }

        // Sections holds CustomSectionPart items, so each one is written by
        // WriteCustomSectionPartInXMLFile into its own indexed child.
        if(!(AreEqual(Self, itm.Sections, defaultValue.Sections)) && itm.Sections.Count > 0)
        {
            node = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Sections", -1);
            for(i = 0; i < itm.Sections.Count; ++i)
            {
                var subNode = Galretia.Units.GeneralTools.SetXMLChild(node, "CustomSectionPart", i);
                WriteCustomSectionPartInXMLFile(Self, itm.Sections[i], subNode);
            }
        }

        // Version is written as an integer element, and the reader falls back to the default
        // Version when the element is absent.
        if(!(AreEqual(Self, itm.Version, defaultValue.Version)))
            Galretia.Units.GeneralTools.WriteIntegerInXML(ParentObject, "Version", itm.Version, -1);

        if(!(AreEqual(Self, itm.LastChanged, defaultValue.LastChanged)))
        {
            // The "o" round-trip format with the invariant culture keeps fractional seconds and
            // the DateTimeKind marker (a trailing Z for UTC, an offset for local). DateTime.Parse
            // with RoundtripKind in the readers restores both.
            string lastChanged = itm.LastChanged.ToString("o", System.Globalization.CultureInfo.InvariantCulture);
            Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "LastChanged", lastChanged, -1);
        }

        // Status is a General.DatabaseStatus and, like ProductionMethod, is written as its member
        // name.
        if(!(AreEqual(Self, itm.Status, defaultValue.Status)))
            Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "Status", GetEnumName(typeof(General.DatabaseStatus), (int) itm.Status), -1);

        // ReadOnly is written only when it differs from the default flag, and the readers fall
        // back to that default when it is missing.
        if(!(AreEqual(Self, itm.ReadOnly, defaultValue.ReadOnly)))
            Galretia.Units.GeneralTools.WriteBooleanInXML(ParentObject, "ReadOnly", itm.ReadOnly, -1);
    }

    /// <summary>
    /// Writes the same element names, order and skip rules as the TXmlNode overload, but through
    /// the IXMLNode helpers (SetXMLChildObject and the ...InXMLFile writers). Both readers expect
    /// exactly these names.
    /// </summary>
    public static void WriteCustomSectionInXMLFile(ha Self, Physical.CustomSection itm, Borland.Vcl.IXMLNode ParentObject)
    {
        int i;
        var defaultValue = new Physical.CustomSection();

        if(!(AreEqual(Self, itm.ID, defaultValue.ID)))
            Galretia.Units.GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);

        if(!(AreEqual(Self, itm.Name, defaultValue.Name)))
        {
            var node = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Name", -1);
            WriteAliasedStringInXMLFile(Self, itm.Name, node);
        }

        if(!(AreEqual(Self, itm.ProductionMethod, defaultValue.ProductionMethod)))
            Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "ProductionMethod", GetEnumName(typeof(Physical.ProductionMethodType), (int) itm.ProductionMethod), -1);

        // The empty-list check applies here too, so the IXMLNode output never contains an empty
        // Points, Lines, Surfaces or Sections wrapper either.
        if(!(AreEqual(Self, itm.Points, defaultValue.Points)) && itm.Points.Count > 0)
        {
            var node = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Points", -1);
            for(i = 0; i < itm.Points.Count; ++i)
            {
                var subNode = Galretia.Units.GeneralTools.SetXMLChildObject(node, "PointRegion", i);
                WritePointRegionInXMLFile(Self, itm.Points[i], subNode);
            }
        }

        if(!(AreEqual(Self, itm.Lines, defaultValue.Lines)) && itm.Lines.Count > 0)
        {
            var node = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Lines", -1);
            for(i = 0; i < itm.Lines.Count; ++i)
            {
                var subNode = Galretia.Units.GeneralTools.SetXMLChildObject(node, "LineRegion", i);
                WriteLineRegionInXMLFile(Self, itm.Lines[i], subNode);
            }
        }

        if(!(AreEqual(Self, itm.Surfaces, defaultValue.Surfaces)) && itm.Surfaces.Count > 0)
        {
            var node = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Surfaces", -1);
            for(i = 0; i < itm.Surfaces.Count; ++i)
            {
                var subNode = Galretia.Units.GeneralTools.SetXMLChildObject(node, "SurfaceRegion", i);
                WriteSurfaceRegionInXMLFile(Self, itm.Surfaces[i], subNode);
            }
        }

        if(!(AreEqual(Self, itm.Sections, defaultValue.Sections)) && itm.Sections.Count > 0)
        {
            var node = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Sections", -1);
            for(i = 0; i < itm.Sections.Count; ++i)
            {
                var subNode = Galretia.Units.GeneralTools.SetXMLChildObject(node, "CustomSectionPart", i);
                WriteCustomSectionPartInXMLFile(Self, itm.Sections[i], subNode);
            }
        }

        if(!(AreEqual(Self, itm.Version, defaultValue.Version)))
            Galretia.Units.GeneralTools.WriteIntegerInXMLFile(ParentObject, "Version", itm.Version, -1);

        if(!(AreEqual(Self, itm.LastChanged, defaultValue.LastChanged)))
        {
            // Uses the same round-trip format as the TXmlNode overload, so output from either node
            // type parses the same way.
            string lastChanged = itm.LastChanged.ToString("o", System.Globalization.CultureInfo.InvariantCulture);
            Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "LastChanged", lastChanged, -1);
        }

        if(!(AreEqual(Self, itm.Status, defaultValue.Status)))
            Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "Status", GetEnumName(typeof(General.DatabaseStatus), (int) itm.Status), -1);

        if(!(AreEqual(Self, itm.ReadOnly, defaultValue.ReadOnly)))
            Galretia.Units.GeneralTools.WriteBooleanInXMLFile(ParentObject, "ReadOnly", itm.ReadOnly, -1);
    }

    /// <summary>
    /// Fills an existing itm from ParentObject. ID, ProductionMethod, Version, LastChanged, Status
    /// and ReadOnly are always assigned, taking the default's value when the XML lacks them. Name
    /// is read only when its element exists, and list items are appended with Add, so entries
    /// already in itm's lists are kept.
    /// </summary>
    public static void ReadCustomSectionFromXMLFile(ha Self, Physical.CustomSection itm, TXmlNode ParentObject)
    {
        int i;
        TXmlNode node;
        TXmlNode subNode;
        Physical.CustomSection defaultValue = new Physical.CustomSection();
        // ID is read as a Guid attribute, with the default ID as the fallback.
        itm.ID = Galretia.Units.GeneralTools.ReadGuidAttributeInXML(ParentObject, "ID", defaultValue.ID);
        bool found = false;
        // found reports whether the child exists. When it does, Name is filled in place through
        // the existing itm.Name object; when it does not, Name keeps whatever it held before.
        node = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Name", ref found);
        if(found)
            ReadAliasedStringFromXMLFile(Self, itm.Name, node);

        // The fallback is the default member's name, so a missing element parses back to the
        // default. Text that is neither a member name nor a number makes Enum.Parse throw
        // ArgumentException, and name matching is case-sensitive.
        var value = Galretia.Units.GeneralTools.ReadStringInXML(ParentObject, "ProductionMethod", GetEnumName(typeof(Physical.ProductionMethodType), (int) defaultValue.ProductionMethod), -1);
        itm.ProductionMethod = (Physical.ProductionMethodType) Enum.Parse(typeof(Physical.ProductionMethodType), value);

        // Children are visited by position up to NodeCount, not by name, so every child of Points
        // is read as a PointRegion whatever its tag.
        node = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Points", ref found);
        if(found)
        {
            for(i = 0; i < node.NodeCount; ++i)
            {
                // found is reused here; a child that cannot be fetched at index i is skipped
                // without stopping the loop.
                subNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(node, i, ref found);
                if(found)
                {
                    // A new PointRegion is filled for each fetched child and then appended, so
                    // three children under Points add three entries.
                    var pointRegion = new Physical.PointRegion();
                    ReadPointRegionFromXMLFile(Self, pointRegion, subNode);
                    itm.Points.Add(pointRegion);
                }
            }
        }

        // Lines uses the same positional loop and builds one LineRegion per fetched child.
        node = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Lines", ref found);
        if(found)
        {
            for(i = 0; i < node.NodeCount; ++i)
            {
                subNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(node, i, ref found);
                if(found)
                {
                    var lineRegion = new Physical.LineRegion();
                    ReadLineRegionFromXMLFile(Self, lineRegion, subNode);
                    itm.Lines.Add(lineRegion);
                }
            }
        }

        // Surfaces children become SurfaceRegion objects, appended in document order.
        node = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Surfaces", ref found);
        if(found)
        {
            for(i = 0; i < node.NodeCount; ++i)
            {
                subNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(node, i, ref found);
                if(found)
                {
                    var surfaceRegion = new Physical.SurfaceRegion();
                    ReadSurfaceRegionFromXMLFile(Self, surfaceRegion, subNode);
                    itm.Surfaces.Add(surfaceRegion);
                }
            }
        }

        // Sections children become CustomSectionPart objects, read by
        // ReadCustomSectionPartFromXMLFile and appended in document order.
        node = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Sections", ref found);
        if(found)
        {
            for(i = 0; i < node.NodeCount; ++i)
            {
                subNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(node, i, ref found);
                if(found)
                {
                    var part = new Physical.CustomSectionPart();
                    ReadCustomSectionPartFromXMLFile(Self, part, subNode);
                    itm.Sections.Add(part);
                }
            }
        }

        // Version falls back to the default instance's Version when the element is absent.
        itm.Version = Galretia.Units.GeneralTools.ReadIntegerInXML(ParentObject, "Version", defaultValue.Version, -1);

        // The default LastChanged is formatted the same way the writer formats values, so when the
        // element is missing the fallback string parses back to exactly the default.
        value = defaultValue.LastChanged.ToString("o", System.Globalization.CultureInfo.InvariantCulture);
        value = Galretia.Units.GeneralTools.ReadStringInXML(ParentObject, "LastChanged", value, -1);
        // RoundtripKind keeps the Kind recorded in the string, so a value written as UTC comes
        // back as UTC instead of being converted to local time. A string that cannot be parsed
        // makes DateTime.Parse throw FormatException.
        itm.LastChanged = DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind);

        // Status is parsed by name with the default member's name as the fallback, and it behaves
        // like ProductionMethod on unknown text.
        value = Galretia.Units.GeneralTools.ReadStringInXML(ParentObject, "Status", GetEnumName(typeof(General.DatabaseStatus), (int) defaultValue.Status), -1);
        itm.Status = (General.DatabaseStatus) Enum.Parse(typeof(General.DatabaseStatus), value);

        // ReadOnly falls back to the default flag when absent, matching the writer, which omits it
        // when it equals that default.
        itm.ReadOnly = Galretia.Units.GeneralTools.ReadBooleanInXML(ParentObject, "ReadOnly", defaultValue.ReadOnly, -1);
    }

    /// <summary>
    /// IXMLNode counterpart of the reader above, with the same element names, fallbacks and append
    /// behaviour; only the helper calls and the way children are counted differ.
    /// </summary>
    public static void ReadCustomSectionFromXMLFile(ha Self, Physical.CustomSection itm, Borland.Vcl.IXMLNode ParentObject)
    {
        int i;
        Physical.CustomSection defaultValue = new Physical.CustomSection();
        // ID is again read as a Guid attribute, with the default ID as the fallback, matching the
        // attribute the IXMLNode writer emits.
        itm.ID = Galretia.Units.GeneralTools.ReadGuidAttributeInXMLFile(ParentObject, "ID", defaultValue.ID);
        bool found = false;
        var node = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Name", ref found);
        if(found)
            ReadAliasedStringFromXMLFile(Self, itm.Name, node);

        Borland.Vcl.IXMLNode subNode;
        var value = Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "ProductionMethod", GetEnumName(typeof(Physical.ProductionMethodType), (int) defaultValue.ProductionMethod), -1);
        itm.ProductionMethod = (Physical.ProductionMethodType) Enum.Parse(typeof(Physical.ProductionMethodType), value);

        node = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Points", ref found);
        if(found)
        {
            // The child count comes from GetChildNodes().GetCount(), and each index is fetched
            // positionally, so any child listed under Points is read as a PointRegion regardless
            // of its name.
            for(i = 0; i < node.GetChildNodes().GetCount(); ++i)
            {
                subNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(node, i, ref found);
                if(found)
                {
                    var pointRegion = new Physical.PointRegion();
                    ReadPointRegionFromXMLFile(Self, pointRegion, subNode);
                    itm.Points.Add(pointRegion);
                }
            }
        }

        node = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Lines", ref found);
        if(found)
        {
            for(i = 0; i < node.GetChildNodes().GetCount(); ++i)
            {
                subNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(node, i, ref found);
                if(found)
                {
                    var lineRegion = new Physical.LineRegion();
                    ReadLineRegionFromXMLFile(Self, lineRegion, subNode);
                    itm.Lines.Add(lineRegion);
                }
            }
        }

        node = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Surfaces", ref found);
        if(found)
        {
            for(i = 0; i < node.GetChildNodes().GetCount(); ++i)
            {
                subNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(node, i, ref found);
                if(found)
                {
                    var surfaceRegion = new Physical.SurfaceRegion();
                    ReadSurfaceRegionFromXMLFile(Self, surfaceRegion, subNode);
                    itm.Surfaces.Add(surfaceRegion);
                }
            }
        }

        // Sections children are read into new CustomSectionPart objects and appended, the same way
        // as in the TXmlNode reader.
        node = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Sections", ref found);
        if(found)
        {
            for(i = 0; i < node.GetChildNodes().GetCount(); ++i)
            {
                subNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(node, i, ref found);
                if(found)
                {
                    var part = new Physical.CustomSectionPart();
                    ReadCustomSectionPartFromXMLFile(Self, part, subNode);
                    itm.Sections.Add(part);
                }
            }
        }

        itm.Version = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(ParentObject, "Version", defaultValue.Version, -1);

        value = defaultValue.LastChanged.ToString("o", System.Globalization.CultureInfo.InvariantCulture);
        value = Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "LastChanged", value, -1);
        // Uses the same round-trip parse as the TXmlNode reader, so a value keeps its Kind
        // whichever node type wrote it.
        itm.LastChanged = DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind);

        value = Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "Status", GetEnumName(typeof(General.DatabaseStatus), (int) defaultValue.Status), -1);
        itm.Status = (General.DatabaseStatus) Enum.Parse(typeof(General.DatabaseStatus), value);

        itm.ReadOnly = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(ParentObject, "ReadOnly", defaultValue.ReadOnly, -1);
    }

    /// <summary>
    /// Writes a CorrespondingPoint: the ID attribute, the IsReversed flag, BeginPoint as one nested
    /// Vector2 element, and EndPoints as a list of Vector2 children. Each part is skipped when it
    /// equals the part of a default CorrespondingPoint.
    /// </summary>
    public static void WriteCorrespondingPointInXMLFile(ha Self, Physical.CorrespondingPoint itm, TXmlNode ParentObject)
    {
        int i;
        var defaultValue = new Physical.CorrespondingPoint();
        if(!(AreEqual(Self, itm.ID, defaultValue.ID)))
            Galretia.Units.GeneralTools.WriteAttributeInXML(ParentObject, "ID", itm.ID);

        if(!(AreEqual(Self, itm.IsReversed, defaultValue.IsReversed)))
            Galretia.Units.GeneralTools.WriteBooleanInXML(ParentObject, "IsReversed", itm.IsReversed, -1);

        // BeginPoint is compared as a whole through AreEqual and gets a BeginPoint child only when
        // it differs from the default point.
        if(!(AreEqual(Self, itm.BeginPoint, defaultValue.BeginPoint)))
        {
            TXmlNode node = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "BeginPoint", -1);
            WriteVector2InXMLFile(Self, itm.BeginPoint, node);
        }

        // EndPoints items are tagged Vector2 and indexed from 0 to Count-1. An empty list writes
        // no EndPoints element.
        if(!(AreEqual(Self, itm.EndPoints, defaultValue.EndPoints)) && itm.EndPoints.Count > 0)
        {
            TXmlNode node = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "EndPoints", -1);
            for(i = 0; i < itm.EndPoints.Count; ++i)
            {
                TXmlNode subNode = Galretia.Units.GeneralTools.SetXMLChild(node, "Vector2", i);
                WriteVector2InXMLFile(Self, itm.EndPoints[i], subNode);
            }
        }
    }

    public static void WriteCorrespondingPointInXMLFile(ha Self, Physical.CorrespondingPoint itm, Borland.Vcl.IXMLNode ParentObject)
    {
        int i;
        var defaultValue = new Physical.CorrespondingPoint();
        if(!(AreEqual(Self, itm.ID, defaultValue.ID)))
            Galretia.Units.GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);

        if(!(AreEqual(Self, itm.IsReversed, defaultValue.IsReversed)))
            Galretia.Units.GeneralTools.WriteBooleanInXMLFile(ParentObject, "IsReversed", itm.IsReversed, -1);

        if(!(AreEqual(Self, itm.BeginPoint, defaultValue.BeginPoint)))
        {
            var node = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "BeginPoint", -1);
            WriteVector2InXMLFile(Self, itm.BeginPoint, node);
        }

        if(!(AreEqual(Self, itm.EndPoints, defaultValue.EndPoints)) && itm.EndPoints.Count > 0)
        {
            var node = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "EndPoints", -1);
            for(i = 0; i < itm.EndPoints.Count; ++i)
            {
                var subNode = Galretia.Units.GeneralTools.SetXMLChildObject(node, "Vector2", i);
                WriteVector2InXMLFile(Self, itm.EndPoints[i], subNode);
            }
        }
    }

    /// <summary>
    /// Reads a CorrespondingPoint. Here ID is read as an integer attribute, unlike the Guid read
    /// for CustomSection. ID and IsReversed are always assigned, with defaults as fallbacks.
    /// BeginPoint is filled through itm.BeginPoint only when its element exists, and EndPoints
    /// entries are appended to the existing list.
    /// </summary>
    public static void ReadCorrespondingPointFromXMLFile(ha Self, Physical.CorrespondingPoint itm, TXmlNode ParentObject)
    {
        int i;
        TXmlNode node;
        TXmlNode subNode;
        Physical.CorrespondingPoint defaultValue = new Physical.CorrespondingPoint();
        itm.ID = Galretia.Units.GeneralTools.ReadIntegerAttributeInXML(ParentObject, "ID", defaultValue.ID);
        itm.IsReversed = Galretia.Units.GeneralTools.ReadBooleanInXML(ParentObject, "IsReversed", defaultValue.IsReversed, -1);
        bool found = false;
        node = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "BeginPoint", ref found);
        if(found)
            ReadVector2FromXMLFile(Self, itm.BeginPoint, node);

        // This call overwrites found, so the result of the BeginPoint lookup has no effect on
        // whether EndPoints is read.
        node = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "EndPoints", ref found);
        if(found)
        {
            for(i = 0; i < node.NodeCount; ++i)
            {
                subNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(node, i, ref found);
                if(found)
                {
                    // Each fetched child, whatever its tag, becomes a new Vector2 appended to
                    // EndPoints in document order.
                    var endPoint = new Math.Vector2();
                    ReadVector2FromXMLFile(Self, endPoint, subNode);
                    itm.EndPoints.Add(endPoint);
                }
            }
        }
    }

    /// <summary>
    /// IXMLNode counterpart of the reader above, with the same integer ID attribute, fallbacks and
    /// append behaviour.
    /// </summary>
    public static void ReadCorrespondingPointFromXMLFile(ha Self, Physical.CorrespondingPoint itm, Borland.Vcl.IXMLNode ParentObject)
    {
        int i;
        Physical.CorrespondingPoint defaultValue = new Physical.CorrespondingPoint();
        itm.ID = Galretia.Units.GeneralTools.ReadIntegerAttributeInXMLFile(ParentObject, "ID", defaultValue.ID);
        itm.IsReversed = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(ParentObject, "IsReversed", defaultValue.IsReversed, -1);
        bool found = false;
        var node = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "BeginPoint", ref found);
        if(found)
            ReadVector2FromXMLFile(Self, itm.BeginPoint, node);

        node = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "EndPoints", ref found);
        if(found)
        {
            // Children are counted through GetChildNodes().GetCount() and fetched by index, as in
            // the IXMLNode CustomSection reader.
            for(i = 0; i < node.GetChildNodes().GetCount(); ++i)
            {
                var subNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(node, i, ref found);
                if(found)
                {
                    var endPoint = new Math.Vector2();
                    ReadVector2FromXMLFile(Self, endPoint, subNode);
                    itm.EndPoints.Add(endPoint);
                }
            }
        }
    }

    /// <summary>
    /// Writes a SectionConnection: the ID attribute, the IsPredefined flag, and CustomDefinition as
    /// a list of CorrespondingPoint children. Each child is serialized by
    /// WriteCorrespondingPointInXMLFile, so Vector2 elements end up nested two levels below
    /// CustomDefinition.
    /// </summary>
    public static void WriteSectionConnectionInXMLFile(ha Self, Physical.SectionConnection itm, TXmlNode ParentObject)
    {
        int i;
        var defaultValue = new Physical.SectionConnection();
        if(!(AreEqual(Self, itm.ID, defaultValue.ID)))
            Galretia.Units.GeneralTools.WriteAttributeInXML(ParentObject, "ID", itm.ID);

        if(!(AreEqual(Self, itm.IsPredefined, defaultValue.IsPredefined)))
            Galretia.Units.GeneralTools.WriteBooleanInXML(ParentObject, "IsPredefined", itm.IsPredefined, -1);

        // CustomDefinition is written only when it differs from the default and is non-empty, so a
        // connection with no custom points writes at most its ID and IsPredefined.
        if(!(AreEqual(Self, itm.CustomDefinition, defaultValue.CustomDefinition)) && itm.CustomDefinition.Count > 0)
        {
            TXmlNode node = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "CustomDefinition", -1);
            for(i = 0; i < itm.CustomDefinition.Count; ++i)
            {
                TXmlNode subNode = Galretia.Units.GeneralTools.SetXMLChild(node, "CorrespondingPoint", i);
                WriteCorrespondingPointInXMLFile(Self, itm.CustomDefinition[i], subNode);
            }
        }
    }

    /// <summary>
    /// IXMLNode counterpart with the same element names and skip rules, delegating each item to the
    /// IXMLNode overload of WriteCorrespondingPointInXMLFile.
    /// </summary>
    public static void WriteSectionConnectionInXMLFile(ha Self, Physical.SectionConnection itm, Borland.Vcl.IXMLNode ParentObject)
    {
        int i;
        var defaultValue = new Physical.SectionConnection();
        if(!(AreEqual(Self, itm.ID, defaultValue.ID)))
            Galretia.Units.GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);

        if(!(AreEqual(Self, itm.IsPredefined, defaultValue.IsPredefined)))
            Galretia.Units.GeneralTools.WriteBooleanInXMLFile(ParentObject, "IsPredefined", itm.IsPredefined, -1);

        if(!(AreEqual(Self, itm.CustomDefinition, defaultValue.CustomDefinition)) && itm.CustomDefinition.Count > 0)
        {
            var node = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "CustomDefinition", -1);
            for(i = 0; i < itm.CustomDefinition.Count; ++i)
            {
                var subNode = Galretia.Units.GeneralTools.SetXMLChildObject(node, "CorrespondingPoint", i);
                WriteCorrespondingPointInXMLFile(Self, itm.CustomDefinition[i], subNode);
            }
        }
    }
}
