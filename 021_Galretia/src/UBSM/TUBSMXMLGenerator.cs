/*
 * Converts line regions, surface regions, Bézier curves and triangles to and from XML, with one
 * overload for TXmlNode trees and a parallel overload for Borland.Vcl.IXMLNode trees that calls
 * the matching GeneralTools helper family. Each writer builds a freshly constructed instance as a
 * reference and emits only properties that AreEqual reports as different from it. Each reader
 * falls back to that instance's values for a missing simple value, and leaves nested objects alone
 * when their element is missing. Region methods call the curve and triangle methods, and those
 * call the Vector2 and Tag routines kept elsewhere in this partial class.
 */
using System;

namespace GalreTia.UBSM
{
    public partial class TUBSMXMLGenerator
    {
        /// <summary>
        /// Writes one LineRegion under ParentObject. ID goes out as an attribute, MaterialID and
        /// IsOpening as simple values, Curve as a nested "Curve" element and Tags as a "Tags" list;
        /// Thickness is written between Curve and Tags. A property is written only when it differs
        /// from a freshly constructed LineRegion, so an all-default region leaves ParentObject
        /// without new content.
        /// </summary>
        public static void WriteLineRegionInXMLFile(TUBSMXMLGenerator.MetaClass Self, GalreTia.UBSM.Physical.LineRegion itm, TXmlNode ParentObject)
        {
            // Reference instance for the AreEqual checks below; a reader falls back to the same
            // constructor values for a simple value, so an omitted field reads back as this
            // default.
            GalreTia.UBSM.Physical.LineRegion defaults = new GalreTia.UBSM.Physical.LineRegion();
            // ID is written as an attribute, not a child element; ReadLineRegionFromXMLFile reads
            // it back with the attribute reader as an integer.
            if (!AreEqual(Self, itm.ID, defaults.ID))
                Galretia.Units.GeneralTools.WriteAttributeInXML(ParentObject, "ID", itm.ID);
            // MaterialID is stored as its Guid string form; the reader rebuilds it with new
            // Guid(string).
            if (!AreEqual(Self, itm.MaterialID, defaults.MaterialID))
                Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "MaterialID", itm.MaterialID.ToString(), -1);
            if (!AreEqual(Self, itm.IsOpening, defaults.IsOpening))
                Galretia.Units.GeneralTools.WriteBooleanInXML(ParentObject, "IsOpening", itm.IsOpening, -1);
            TXmlNode childNode;
            // The curve is written only when AreEqual reports it differs from a default curve; its
            // four points then go below a new "Curve" child through WriteBezierCurve2DInXMLFile.
            if (!AreEqual(Self, itm.Curve, defaults.Curve))
            {
                childNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Curve", -1);
                GalreTia.UBSM.TUBSMXMLGenerator.WriteBezierCurve2DInXMLFile(Self, itm.Curve, childNode);
            }
            if (!AreEqual(Self, itm.Thickness, defaults.Thickness))
                Galretia.Units.GeneralTools.WriteDoubleInXML(ParentObject, "Thickness", itm.Thickness, -1);
            // Both conditions must hold, so an empty Tags list never produces a "Tags" element.
            // With two tags, one "Tags" node gets "Tag" children created with index 0 and 1.
            if (!AreEqual(Self, itm.Tags, defaults.Tags) && itm.Tags.Count > 0)
            {
                childNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Tags", -1);
                // Single-value helpers above are called with -1 as the last argument, while list
                // items pass the loop index instead.
                for (int index = 0; index < itm.Tags.Count; index++)
                {
                    TXmlNode tagNode = Galretia.Units.GeneralTools.SetXMLChild(childNode, "Tag", index);
                    GalreTia.UBSM.TUBSMXMLGenerator.WriteTagInXMLFile(Self, itm.Tags[index], tagNode);
                }
            }
        }

        /// <summary>
        /// Same steps and element names as the TXmlNode overload, using the *InXMLFile and
        /// SetXMLChildObject helpers that accept an IXMLNode. Keep the two overloads in step, or
        /// files written through one tree type will not read back the same through the other.
        /// </summary>
        public static void WriteLineRegionInXMLFile(TUBSMXMLGenerator.MetaClass Self, GalreTia.UBSM.Physical.LineRegion itm, Borland.Vcl.IXMLNode ParentObject)
        {
            GalreTia.UBSM.Physical.LineRegion defaults = new GalreTia.UBSM.Physical.LineRegion();
            if (!AreEqual(Self, itm.ID, defaults.ID))
                Galretia.Units.GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);
            if (!AreEqual(Self, itm.MaterialID, defaults.MaterialID))
                Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "MaterialID", itm.MaterialID.ToString(), -1);
            if (!AreEqual(Self, itm.IsOpening, defaults.IsOpening))
                Galretia.Units.GeneralTools.WriteBooleanInXMLFile(ParentObject, "IsOpening", itm.IsOpening, -1);
            Borland.Vcl.IXMLNode childNode;
            if (!AreEqual(Self, itm.Curve, defaults.Curve))
            {
                childNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Curve", -1);
                GalreTia.UBSM.TUBSMXMLGenerator.WriteBezierCurve2DInXMLFile(Self, itm.Curve, childNode);
            }
            if (!AreEqual(Self, itm.Thickness, defaults.Thickness))
                Galretia.Units.GeneralTools.WriteDoubleInXMLFile(ParentObject, "Thickness", itm.Thickness, -1);
            // As in the other overload, an empty Tags list produces no "Tags" element.
            if (!AreEqual(Self, itm.Tags, defaults.Tags) && itm.Tags.Count > 0)
            {
                childNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Tags", -1);
                for (int index = 0; index < itm.Tags.Count; index++)
                {
                    Borland.Vcl.IXMLNode tagNode = Galretia.Units.GeneralTools.SetXMLChildObject(childNode, "Tag", index);
                    GalreTia.UBSM.TUBSMXMLGenerator.WriteTagInXMLFile(Self, itm.Tags[index], tagNode);
                }
            }
        }

        /// <summary>
        /// Fills itm from ParentObject in the layout WriteLineRegionInXMLFile produces. ID,
        /// MaterialID, IsOpening and Thickness are always assigned, from the XML or from a default
        /// instance. Curve and Tags are changed only when their element exists.
        /// </summary>
        public static void ReadLineRegionFromXMLFile(TUBSMXMLGenerator.MetaClass Self, GalreTia.UBSM.Physical.LineRegion itm, TXmlNode ParentObject)
        {
            TXmlNode childNode;
            // Supplies the fallback values, so a field the writer skipped because it equalled the
            // default reads back as that same default.
            GalreTia.UBSM.Physical.LineRegion defaults = new GalreTia.UBSM.Physical.LineRegion();
            itm.ID = Galretia.Units.GeneralTools.ReadIntegerAttributeInXML(ParentObject, "ID", defaults.ID);
            // A missing element yields the default Guid's string, which parses back to the same
            // Guid; text that is not a valid Guid makes the System.Guid constructor throw a
            // FormatException.
            itm.MaterialID = new System.Guid(Galretia.Units.GeneralTools.ReadStringInXML(ParentObject, "MaterialID", defaults.MaterialID.ToString(), -1));
            itm.IsOpening = Galretia.Units.GeneralTools.ReadBooleanInXML(ParentObject, "IsOpening", defaults.IsOpening, -1);
            // One found flag is shared by every lookup; each GetXMLChild call sets it through ref,
            // so it must be tested right after the call it belongs to.
            Boolean found = false;
            childNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Curve", ref found);
            // Without a "Curve" element, itm.Curve is not touched by this method and keeps
            // whatever it held before the call.
            if (found)
                GalreTia.UBSM.TUBSMXMLGenerator.ReadBezierCurve2DFromXMLFile(Self, itm.Curve, childNode);
            itm.Thickness = Galretia.Units.GeneralTools.ReadDoubleInXML(ParentObject, "Thickness", defaults.Thickness, -1);
            childNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Tags", ref found);
            if (found)
            {
                // The child count is read once before the loop; each child is then fetched by
                // position.
                int count = childNode.NodeCount;
                for (int index = 0; index < count; index++)
                {
                    // No element name is passed here, so every child of "Tags" is read as a Tag by
                    // position, whatever its element name.
                    TXmlNode tagNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(childNode, index, ref found);
                    if (found)
                    {
                        GalreTia.UBSM.General.Tag tag = new GalreTia.UBSM.General.Tag();
                        GalreTia.UBSM.TUBSMXMLGenerator.ReadTagFromXMLFile(Self, tag, tagNode);
                        // Tags are appended to itm.Tags without clearing it first, so reading into
                        // a region that already has tags adds to the existing ones.
                        itm.Tags.Add(tag);
                    }
                }
            }
        }

        /// <summary>
        /// IXMLNode counterpart of the reader above: the same fallbacks, the same order and the
        /// same append behaviour for Tags.
        /// </summary>
        public static void ReadLineRegionFromXMLFile(TUBSMXMLGenerator.MetaClass Self, GalreTia.UBSM.Physical.LineRegion itm, Borland.Vcl.IXMLNode ParentObject)
        {
            GalreTia.UBSM.Physical.LineRegion defaults = new GalreTia.UBSM.Physical.LineRegion();
            itm.ID = Galretia.Units.GeneralTools.ReadIntegerAttributeInXMLFile(ParentObject, "ID", defaults.ID);
            itm.MaterialID = new System.Guid(Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "MaterialID", defaults.MaterialID.ToString(), -1));
            itm.IsOpening = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(ParentObject, "IsOpening", defaults.IsOpening, -1);
            Boolean found = false;
            Borland.Vcl.IXMLNode childNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Curve", ref found);
            if (found)
                GalreTia.UBSM.TUBSMXMLGenerator.ReadBezierCurve2DFromXMLFile(Self, itm.Curve, childNode);
            itm.Thickness = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(ParentObject, "Thickness", defaults.Thickness, -1);
            childNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Tags", ref found);
            if (found)
            {
                // For IXMLNode the child count comes from GetChildNodes().GetCount() rather than
                // the NodeCount used on TXmlNode.
                int count = childNode.GetChildNodes().GetCount();
                for (int index = 0; index < count; index++)
                {
                    Borland.Vcl.IXMLNode tagNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(childNode, index, ref found);
                    if (found)
                    {
                        GalreTia.UBSM.General.Tag tag = new GalreTia.UBSM.General.Tag();
                        GalreTia.UBSM.TUBSMXMLGenerator.ReadTagFromXMLFile(Self, tag, tagNode);
                        itm.Tags.Add(tag);
                    }
                }
            }
        }

        /// <summary>
        /// Writes a cubic Bézier curve as up to four named child elements: BeginPoint,
        /// BeginControlPoint, EndControlPoint and EndPoint. Each point is compared with the
        /// matching point of a default curve, so only points that differ get an element.
        /// </summary>
        public static void WriteBezierCurve2DInXMLFile(TUBSMXMLGenerator.MetaClass Self, GalreTia.UBSM.Math.BezierCurve2D itm, TXmlNode ParentObject)
        {
            GalreTia.UBSM.Math.BezierCurve2D defaults = new GalreTia.UBSM.Math.BezierCurve2D();
            TXmlNode childNode;
            // The four checks are independent; a curve whose only non-default value is EndPoint
            // produces just an "EndPoint" child.
            if (!AreEqual(Self, itm.BeginPoint, defaults.BeginPoint))
            {
                childNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "BeginPoint", -1);
                GalreTia.UBSM.TUBSMXMLGenerator.WriteVector2InXMLFile(Self, itm.BeginPoint, childNode);
            }
            if (!AreEqual(Self, itm.BeginControlPoint, defaults.BeginControlPoint))
            {
                childNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "BeginControlPoint", -1);
                GalreTia.UBSM.TUBSMXMLGenerator.WriteVector2InXMLFile(Self, itm.BeginControlPoint, childNode);
            }
            if (!AreEqual(Self, itm.EndControlPoint, defaults.EndControlPoint))
            {
                childNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "EndControlPoint", -1);
                GalreTia.UBSM.TUBSMXMLGenerator.WriteVector2InXMLFile(Self, itm.EndControlPoint, childNode);
            }
            if (!AreEqual(Self, itm.EndPoint, defaults.EndPoint))
            {
                childNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "EndPoint", -1);
                GalreTia.UBSM.TUBSMXMLGenerator.WriteVector2InXMLFile(Self, itm.EndPoint, childNode);
            }
        }

        /// <summary>
        /// IXMLNode version of the curve writer, with the same element names and default checks.
        /// </summary>
        public static void WriteBezierCurve2DInXMLFile(TUBSMXMLGenerator.MetaClass Self, GalreTia.UBSM.Math.BezierCurve2D itm, Borland.Vcl.IXMLNode ParentObject)
        {
            GalreTia.UBSM.Math.BezierCurve2D defaults = new GalreTia.UBSM.Math.BezierCurve2D();
            Borland.Vcl.IXMLNode childNode;
            if (!AreEqual(Self, itm.BeginPoint, defaults.BeginPoint))
            {
                childNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "BeginPoint", -1);
                GalreTia.UBSM.TUBSMXMLGenerator.WriteVector2InXMLFile(Self, itm.BeginPoint, childNode);
            }
            if (!AreEqual(Self, itm.BeginControlPoint, defaults.BeginControlPoint))
            {
                childNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "BeginControlPoint", -1);
                GalreTia.UBSM.TUBSMXMLGenerator.WriteVector2InXMLFile(Self, itm.BeginControlPoint, childNode);
            }
            if (!AreEqual(Self, itm.EndControlPoint, defaults.EndControlPoint))
            {
                childNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "EndControlPoint", -1);
                GalreTia.UBSM.TUBSMXMLGenerator.WriteVector2InXMLFile(Self, itm.EndControlPoint, childNode);
            }
            if (!AreEqual(Self, itm.EndPoint, defaults.EndPoint))
            {
                childNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "EndPoint", -1);
                GalreTia.UBSM.TUBSMXMLGenerator.WriteVector2InXMLFile(Self, itm.EndPoint, childNode);
            }
        }

        /// <summary>
        /// Reads the four curve points by element name into the points already held by itm. A point
        /// whose element is absent is not touched by this method, so it keeps its previous value
        /// rather than being reset to the default.
        /// </summary>
        public static void ReadBezierCurve2DFromXMLFile(TUBSMXMLGenerator.MetaClass Self, GalreTia.UBSM.Math.BezierCurve2D itm, TXmlNode ParentObject)
        {
            TXmlNode childNode;
            Boolean found = false;
            // found is overwritten by each lookup, so each if tests only the lookup just before
            // it.
            childNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "BeginPoint", ref found);
            if (found)
                GalreTia.UBSM.TUBSMXMLGenerator.ReadVector2FromXMLFile(Self, itm.BeginPoint, childNode);
            childNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "BeginControlPoint", ref found);
            if (found)
                GalreTia.UBSM.TUBSMXMLGenerator.ReadVector2FromXMLFile(Self, itm.BeginControlPoint, childNode);
            childNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "EndControlPoint", ref found);
            if (found)
                GalreTia.UBSM.TUBSMXMLGenerator.ReadVector2FromXMLFile(Self, itm.EndControlPoint, childNode);
            childNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "EndPoint", ref found);
            if (found)
                GalreTia.UBSM.TUBSMXMLGenerator.ReadVector2FromXMLFile(Self, itm.EndPoint, childNode);
        }

        /// <summary>
        /// IXMLNode version of the curve reader, matching the TXmlNode version element for element.
        /// </summary>
        public static void ReadBezierCurve2DFromXMLFile(TUBSMXMLGenerator.MetaClass Self, GalreTia.UBSM.Math.BezierCurve2D itm, Borland.Vcl.IXMLNode ParentObject)
        {
            Boolean found = false;
            Borland.Vcl.IXMLNode childNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "BeginPoint", ref found);
            if (found)
                GalreTia.UBSM.TUBSMXMLGenerator.ReadVector2FromXMLFile(Self, itm.BeginPoint, childNode);
            childNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "BeginControlPoint", ref found);
            if (found)
                GalreTia.UBSM.TUBSMXMLGenerator.ReadVector2FromXMLFile(Self, itm.BeginControlPoint, childNode);
            childNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "EndControlPoint", ref found);
            if (found)
                GalreTia.UBSM.TUBSMXMLGenerator.ReadVector2FromXMLFile(Self, itm.EndControlPoint, childNode);
            childNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "EndPoint", ref found);
            if (found)
                GalreTia.UBSM.TUBSMXMLGenerator.ReadVector2FromXMLFile(Self, itm.EndPoint, childNode);
        }

        /// <summary>
        /// Writes a triangle as the child elements P1, P2 and P3, each only when it differs from
        /// the matching vertex of a default Triangle2D.
        /// </summary>
        public static void WriteTriangle2DInXMLFile(TUBSMXMLGenerator.MetaClass Self, GalreTia.UBSM.Math.Triangle2D itm, TXmlNode ParentObject)
        {
            GalreTia.UBSM.Math.Triangle2D defaults = new GalreTia.UBSM.Math.Triangle2D();
            TXmlNode childNode;
            if (!AreEqual(Self, itm.P1, defaults.P1))
            {
                childNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "P1", -1);
                GalreTia.UBSM.TUBSMXMLGenerator.WriteVector2InXMLFile(Self, itm.P1, childNode);
            }
            if (!AreEqual(Self, itm.P2, defaults.P2))
            {
                childNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "P2", -1);
                GalreTia.UBSM.TUBSMXMLGenerator.WriteVector2InXMLFile(Self, itm.P2, childNode);
            }
            if (!AreEqual(Self, itm.P3, defaults.P3))
            {
                childNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "P3", -1);
                GalreTia.UBSM.TUBSMXMLGenerator.WriteVector2InXMLFile(Self, itm.P3, childNode);
            }
        }

        /// <summary>
        /// IXMLNode version of the triangle writer, with the same names and checks.
        /// </summary>
        public static void WriteTriangle2DInXMLFile(TUBSMXMLGenerator.MetaClass Self, GalreTia.UBSM.Math.Triangle2D itm, Borland.Vcl.IXMLNode ParentObject)
        {
            GalreTia.UBSM.Math.Triangle2D defaults = new GalreTia.UBSM.Math.Triangle2D();
            Borland.Vcl.IXMLNode childNode;
            if (!AreEqual(Self, itm.P1, defaults.P1))
            {
                childNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "P1", -1);
                GalreTia.UBSM.TUBSMXMLGenerator.WriteVector2InXMLFile(Self, itm.P1, childNode);
            }
            if (!AreEqual(Self, itm.P2, defaults.P2))
            {
                childNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "P2", -1);
                GalreTia.UBSM.TUBSMXMLGenerator.WriteVector2InXMLFile(Self, itm.P2, childNode);
            }
            if (!AreEqual(Self, itm.P3, defaults.P3))
            {
                childNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "P3", -1);
                GalreTia.UBSM.TUBSMXMLGenerator.WriteVector2InXMLFile(Self, itm.P3, childNode);
            }
        }

        /// <summary>
        /// Reads P1, P2 and P3 by name; a missing vertex element leaves that vertex as it was
        /// before the call.
        /// </summary>
        public static void ReadTriangle2DFromXMLFile(TUBSMXMLGenerator.MetaClass Self, GalreTia.UBSM.Math.Triangle2D itm, TXmlNode ParentObject)
        {
            TXmlNode childNode;
            Boolean found = false;
            childNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "P1", ref found);
            if (found)
                GalreTia.UBSM.TUBSMXMLGenerator.ReadVector2FromXMLFile(Self, itm.P1, childNode);
            childNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "P2", ref found);
            if (found)
                GalreTia.UBSM.TUBSMXMLGenerator.ReadVector2FromXMLFile(Self, itm.P2, childNode);
            childNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "P3", ref found);
            if (found)
                GalreTia.UBSM.TUBSMXMLGenerator.ReadVector2FromXMLFile(Self, itm.P3, childNode);
        }

        /// <summary>
        /// IXMLNode version of the triangle reader.
        /// </summary>
        public static void ReadTriangle2DFromXMLFile(TUBSMXMLGenerator.MetaClass Self, GalreTia.UBSM.Math.Triangle2D itm, Borland.Vcl.IXMLNode ParentObject)
        {
            Boolean found = false;
            Borland.Vcl.IXMLNode childNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "P1", ref found);
            if (found)
                GalreTia.UBSM.TUBSMXMLGenerator.ReadVector2FromXMLFile(Self, itm.P1, childNode);
            childNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "P2", ref found);
            if (found)
                GalreTia.UBSM.TUBSMXMLGenerator.ReadVector2FromXMLFile(Self, itm.P2, childNode);
            childNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "P3", ref found);
            if (found)
                GalreTia.UBSM.TUBSMXMLGenerator.ReadVector2FromXMLFile(Self, itm.P3, childNode);
        }

        /// <summary>
        /// Writes one SurfaceRegion: ID as an attribute, MaterialID, then the Contour curves, the
        /// Triangles, IsOpening and the Tags. Each part is written only when it differs from a
        /// freshly constructed SurfaceRegion, and empty lists are never written.
        /// </summary>
        public static void WriteSurfaceRegionInXMLFile(TUBSMXMLGenerator.MetaClass Self, GalreTia.UBSM.Physical.SurfaceRegion itm, TXmlNode ParentObject)
        {
            GalreTia.UBSM.Physical.SurfaceRegion defaults = new GalreTia.UBSM.Physical.SurfaceRegion();
            if (!AreEqual(Self, itm.ID, defaults.ID))
                Galretia.Units.GeneralTools.WriteAttributeInXML(ParentObject, "ID", itm.ID);
            if (!AreEqual(Self, itm.MaterialID, defaults.MaterialID))
                Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "MaterialID", itm.MaterialID.ToString(), -1);
            // itemNode and listNode are reused for all three lists; each list gets its own
            // container node before its items are added.
            TXmlNode itemNode, listNode;
            // Each contour curve becomes a "BezierCurve2D" child of one "Contour" node, written
            // through WriteBezierCurve2DInXMLFile, so default points inside a curve are omitted as
            // well.
            if (!AreEqual(Self, itm.Contour, defaults.Contour) && itm.Contour.Count > 0)
            {
                listNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Contour", -1);
                for (int index = 0; index < itm.Contour.Count; index++)
                {
                    itemNode = Galretia.Units.GeneralTools.SetXMLChild(listNode, "BezierCurve2D", index);
                    GalreTia.UBSM.TUBSMXMLGenerator.WriteBezierCurve2DInXMLFile(Self, itm.Contour[index], itemNode);
                }
            }
            // Triangles follow the same pattern under a "Triangles" node, one "Triangle2D" child
            // per entry, in list order.
            if (!AreEqual(Self, itm.Triangles, defaults.Triangles) && itm.Triangles.Count > 0)
            {
                listNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Triangles", -1);
                for (int index = 0; index < itm.Triangles.Count; index++)
                {
                    itemNode = Galretia.Units.GeneralTools.SetXMLChild(listNode, "Triangle2D", index);
                    GalreTia.UBSM.TUBSMXMLGenerator.WriteTriangle2DInXMLFile(Self, itm.Triangles[index], itemNode);
                }
            }
            // IsOpening is written after the lists here; in the line region it comes before Curve.
            if (!AreEqual(Self, itm.IsOpening, defaults.IsOpening))
                Galretia.Units.GeneralTools.WriteBooleanInXML(ParentObject, "IsOpening", itm.IsOpening, -1);
            // Tags are written last, under a "Tags" node, with the same non-empty rule as the
            // other two lists.
            if (!AreEqual(Self, itm.Tags, defaults.Tags) && itm.Tags.Count > 0)
            {
                listNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Tags", -1);
                for (int index = 0; index < itm.Tags.Count; index++)
                {
                    itemNode = Galretia.Units.GeneralTools.SetXMLChild(listNode, "Tag", index);
                    GalreTia.UBSM.TUBSMXMLGenerator.WriteTagInXMLFile(Self, itm.Tags[index], itemNode);
                }
            }
        }

        /// <summary>
        /// IXMLNode version of the surface region writer; element names, order and skip rules match
        /// the TXmlNode version.
        /// </summary>
        public static void WriteSurfaceRegionInXMLFile(TUBSMXMLGenerator.MetaClass Self, GalreTia.UBSM.Physical.SurfaceRegion itm, Borland.Vcl.IXMLNode ParentObject)
        {
            GalreTia.UBSM.Physical.SurfaceRegion defaults = new GalreTia.UBSM.Physical.SurfaceRegion();
            if (!AreEqual(Self, itm.ID, defaults.ID))
                Galretia.Units.GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);
            if (!AreEqual(Self, itm.MaterialID, defaults.MaterialID))
                Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "MaterialID", itm.MaterialID.ToString(), -1);
            Borland.Vcl.IXMLNode listNode, itemNode;
            if (!AreEqual(Self, itm.Contour, defaults.Contour) && itm.Contour.Count > 0)
            {
                listNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Contour", -1);
                for (int index = 0; index < itm.Contour.Count; index++)
                {
                    itemNode = Galretia.Units.GeneralTools.SetXMLChildObject(listNode, "BezierCurve2D", index);
                    GalreTia.UBSM.TUBSMXMLGenerator.WriteBezierCurve2DInXMLFile(Self, itm.Contour[index], itemNode);
                }
            }
            if (!AreEqual(Self, itm.Triangles, defaults.Triangles) && itm.Triangles.Count > 0)
            {
                listNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Triangles", -1);
                for (int index = 0; index < itm.Triangles.Count; index++)
                {
                    itemNode = Galretia.Units.GeneralTools.SetXMLChildObject(listNode, "Triangle2D", index);
                    GalreTia.UBSM.TUBSMXMLGenerator.WriteTriangle2DInXMLFile(Self, itm.Triangles[index], itemNode);
                }
            }
            if (!AreEqual(Self, itm.IsOpening, defaults.IsOpening))
                Galretia.Units.GeneralTools.WriteBooleanInXMLFile(ParentObject, "IsOpening", itm.IsOpening, -1);
            if (!AreEqual(Self, itm.Tags, defaults.Tags) && itm.Tags.Count > 0)
            {
                listNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Tags", -1);
                for (int index = 0; index < itm.Tags.Count; index++)
                {
                    itemNode = Galretia.Units.GeneralTools.SetXMLChildObject(listNode, "Tag", index);
                    GalreTia.UBSM.TUBSMXMLGenerator.WriteTagInXMLFile(Self, itm.Tags[index], itemNode);
                }
            }
        }

        /// <summary>
        /// Rebuilds a SurfaceRegion from the layout WriteSurfaceRegionInXMLFile produces. Simple
        /// values fall back to a default instance. Each list is filled only when its container
        /// element exists, and new items are appended to itm's existing lists.
        /// </summary>
        public static void ReadSurfaceRegionFromXMLFile(TUBSMXMLGenerator.MetaClass Self, GalreTia.UBSM.Physical.SurfaceRegion itm, TXmlNode ParentObject)
        {
            TXmlNode listNode;
            TXmlNode itemNode;
            int count;
            // A region written with default ID and MaterialID has neither value in the XML, and
            // both read back from this instance.
            GalreTia.UBSM.Physical.SurfaceRegion defaults = new GalreTia.UBSM.Physical.SurfaceRegion();
            itm.ID = Galretia.Units.GeneralTools.ReadIntegerAttributeInXML(ParentObject, "ID", defaults.ID);
            itm.MaterialID = new System.Guid(Galretia.Units.GeneralTools.ReadStringInXML(ParentObject, "MaterialID", defaults.MaterialID.ToString(), -1));
            Boolean found = false;
            listNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Contour", ref found);
            if (found)
            {
                // count is shared by the three list sections and is set again from each
                // container's own NodeCount before its loop.
                count = listNode.NodeCount;
                for (int index = 0; index < count; index++)
                {
                    // Children are taken by position without a name check, so every child of
                    // "Contour" is read as a BezierCurve2D.
                    itemNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(listNode, index, ref found);
                    if (found)
                    {
                        GalreTia.UBSM.Math.BezierCurve2D curve = new GalreTia.UBSM.Math.BezierCurve2D();
                        GalreTia.UBSM.TUBSMXMLGenerator.ReadBezierCurve2DFromXMLFile(Self, curve, itemNode);
                        // Each curve is newly constructed before reading, so curve points missing
                        // from the XML keep the BezierCurve2D constructor's values.
                        itm.Contour.Add(curve);
                    }
                }
            }
            // The found flag from the Contour loop is overwritten here, so the Triangles section
            // depends only on its own lookup.
            listNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Triangles", ref found);
            if (found)
            {
                count = listNode.NodeCount;
                for (int index = 0; index < count; index++)
                {
                    itemNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(listNode, index, ref found);
                    if (found)
                    {
                        // As with curves, a new Triangle2D is used for each item, so missing
                        // vertices come from its constructor.
                        GalreTia.UBSM.Math.Triangle2D triangle = new GalreTia.UBSM.Math.Triangle2D();
                        GalreTia.UBSM.TUBSMXMLGenerator.ReadTriangle2DFromXMLFile(Self, triangle, itemNode);
                        itm.Triangles.Add(triangle);
                    }
                }
            }
            // IsOpening is read between the lists and Tags, in the same place the writer puts it.
            itm.IsOpening = Galretia.Units.GeneralTools.ReadBooleanInXML(ParentObject, "IsOpening", defaults.IsOpening, -1);
            // Tags are appended in document order, as in the line region reader.
            listNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Tags", ref found);
            if (found)
            {
                count = listNode.NodeCount;
                for (int index = 0; index < count; index++)
                {
                    itemNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(listNode, index, ref found);
                    if (found)
                    {
                        GalreTia.UBSM.General.Tag tag = new GalreTia.UBSM.General.Tag();
                        GalreTia.UBSM.TUBSMXMLGenerator.ReadTagFromXMLFile(Self, tag, itemNode);
                        itm.Tags.Add(tag);
                    }
                }
            }
        }

        /// <summary>
        /// IXMLNode version of the surface region reader, with the same fallbacks, order and append
        /// behaviour.
        /// </summary>
        public static void ReadSurfaceRegionFromXMLFile(TUBSMXMLGenerator.MetaClass Self, GalreTia.UBSM.Physical.SurfaceRegion itm, Borland.Vcl.IXMLNode ParentObject)
        {
            int count;
            GalreTia.UBSM.Physical.SurfaceRegion defaults = new GalreTia.UBSM.Physical.SurfaceRegion();
            itm.ID = Galretia.Units.GeneralTools.ReadIntegerAttributeInXMLFile(ParentObject, "ID", defaults.ID);
            itm.MaterialID = new System.Guid(Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "MaterialID", defaults.MaterialID.ToString(), -1));
            Boolean found = false;
            Borland.Vcl.IXMLNode listNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Contour", ref found);
            Borland.Vcl.IXMLNode itemNode;
            if (found)
            {
                // Child count for IXMLNode comes from GetChildNodes().GetCount(), taken once
                // before the loop.
                count = listNode.GetChildNodes().GetCount();
                for (int index = 0; index < count; index++)
                {
                    itemNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(listNode, index, ref found);
                    if (found)
                    {
                        GalreTia.UBSM.Math.BezierCurve2D curve = new GalreTia.UBSM.Math.BezierCurve2D();
                        GalreTia.UBSM.TUBSMXMLGenerator.ReadBezierCurve2DFromXMLFile(Self, curve, itemNode);
                        itm.Contour.Add(curve);
                    }
                }
            }
            listNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Triangles", ref found);
            if (found)
            {
                count = listNode.GetChildNodes().GetCount();
                for (int index = 0; index < count; index++)
                {
                    // Items are fetched by position through GetXMLChildObjectWithIndex; a position
                    // where found comes back false is skipped and adds nothing.
                    itemNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(listNode, index, ref found);
                    if (found)
                    {
                        GalreTia.UBSM.Math.Triangle2D triangle = new GalreTia.UBSM.Math.Triangle2D();
                        GalreTia.UBSM.TUBSMXMLGenerator.ReadTriangle2DFromXMLFile(Self, triangle, itemNode);
                        itm.Triangles.Add(triangle);
                    }
                }
            }
            // Falls back to the default instance's IsOpening when the value is missing.
            itm.IsOpening = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(ParentObject, "IsOpening", defaults.IsOpening, -1);
            listNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Tags", ref found);
            if (found)
            {
                // count is set again here for the "Tags" container, separate from the earlier two
                // lists.
                count = listNode.GetChildNodes().GetCount();
                for (int index = 0; index < count; index++)
                {
                    itemNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(listNode, index, ref found);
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
