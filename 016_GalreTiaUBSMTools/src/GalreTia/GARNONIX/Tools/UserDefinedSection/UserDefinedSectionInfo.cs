/*
 * Builds the geometry of a user-defined cross-section from a list of region instructions. Each
 * instruction adds contours to a solid or an opening list. Solids are unioned and openings
 * subtracted, and the result is split by winding into outlines (counterclockwise) and openings
 * (clockwise). Area, gravity center, width and height are computed once in the constructor and
 * kept in fields. Callers then read the properties or ask for copies of the polygons, either in
 * original coordinates or shifted so the gravity center sits at the origin.
 */
using GalreTia.UBSM.Tools;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.UBSM.Physical;
using static GalreTia.UBSM.Tools.Sections;
using System;
using System.Collections.Generic;

namespace GalreTia.UBSM.Tools.UserDefinedSection
{
    /// <summary>Provides calculations for user defined sections.</summary>
    internal class UserDefinedSectionInfo
    {
        SectionQuality _quality;
        double _width;
        double _height;
        GalreTia.UBSM.Math.Vector2 _gc;
        double _area;
        List<Polygon2D> _outlines;
        List<Polygon2D> _openings;
        /// <summary>
        /// Outlines and openings translated by minus the gravity center; empty lists when there is
        /// no solid region or no positive total area.
        /// </summary>
        List<Polygon2D> _outlinesAtGravityCenter;
        List<Polygon2D> _openingsAtGravityCenter;

        internal UserDefinedSectionInfo(SectionQuality quality, int numberOfDivisionsCurvedPath, List<RegionInstruction> instructions)
        {
            _quality = quality;
            Calculate(_quality, numberOfDivisionsCurvedPath, instructions, out _width, out _height, out _gc, out _area
                , out _outlines, out _openings, out _outlinesAtGravityCenter, out _openingsAtGravityCenter);
        }

        internal SectionQuality SectionQuality { get { return _quality; } }
        internal double Width { get { return _width; } }
        internal double Height { get { return _height; } }
        /// <summary>
        /// The stored vector is converted by Converter.ToMath into the LinAlg Vector2 type.
        /// </summary>
        internal GalreTia.Math.LinAlg.Vector2 GravityCenter { get { return Converter.ToMath(_gc); } }
        internal double Area { get { return _area; } }

        static void Calculate(SectionQuality quality, int numberOfDivisionsCurvedPath, List<RegionInstruction> instructions
           , out double width, out double height, out GalreTia.UBSM.Math.Vector2 gravityCenter, out double area
           , out List<Polygon2D> outlines, out List<Polygon2D> openings, out List<Polygon2D> outlinesAtGravityCenter, out List<Polygon2D> openingsAtGravityCenter)
        {
            // These defaults are what is returned when no solid contour is produced or the summed
            // signed area is not positive.
            width = height = 0;
            gravityCenter = new GalreTia.UBSM.Math.Vector2();
            area = 0;

            outlines = new List<Polygon2D>();
            openings = new List<Polygon2D>();

            {
                RegionInstruction instruction;
                for (int i = 0; i < instructions.Count; i++)
                {
                    instruction = instructions[i];
                    // The target list is chosen per instruction and passed by ref, so
                    // AddToContours appends to outlines or openings.
                    var list = instruction.IsSolidOtherwiseOpening ? outlines : openings;
                    instruction.AddToContours(quality, numberOfDivisionsCurvedPath, ref list);
                }
            }

            if (outlines.Count > 0)
            {
                var tmp = Path2DTools.Union(outlines);
                List<Polygon2D> polygons;
                // With openings, the unioned openings are subtracted from the unioned outlines;
                // either way the resulting polygons are re-split by winding, so holes come back as
                // clockwise polygons.
                if (openings.Count > 0)
                {
                    var tmp2 = Path2DTools.Union(openings);
                    polygons = Path2DTools.Difference(tmp, tmp2);
                    outlines = polygons.FindAll(delegate(Polygon2D item) { return !item.IsClockWise; });
                    openings = polygons.FindAll(delegate(Polygon2D item) { return item.IsClockWise; });
                }
                else
                {
                    polygons = tmp;
                    outlines = polygons.FindAll(delegate(Polygon2D item) { return !item.IsClockWise; });
                    openings = polygons.FindAll(delegate(Polygon2D item) { return item.IsClockWise; });
                }

                double l = 0, r = 0, s = 0, minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
                Polygon2D polygon;
                double a;
                Vector2 min, max, gc;
                for (int i = 0; i < polygons.Count; i++)
                {
                    polygon = polygons[i];
                    // Area-weighted centroid sums use signed areas; for a single 2 by 2 square
                    // with G at (1,1), a is 4, giving l=4, r=4, s=4 and a gravity center of (1,1).
                    a = polygon.SignedArea();

                    gc = polygon.G;
                    l += a * gc.X;
                    r += a * gc.Y;
                    s += a;

                    // Only counterclockwise polygons widen the extents, so openings never change
                    // width or height.
                    if (!polygon.IsClockWise)
                    {
                        min = polygon.BoundingBox.MinValues;
                        max = polygon.BoundingBox.MaxValues;

                        if (min.X < minX) minX = min.X;
                        if (min.Y < minY) minY = min.Y;
                        if (max.X > maxX) maxX = max.X;
                        if (max.Y > maxY) maxY = max.Y;
                    }
                }

                // A zero or negative total clears both lists and leaves width, height, area and
                // gravity center at their defaults.
                if (s > 0)
                {
                    area = s;
                    // Each centroid coordinate is the area-weighted sum divided by the total
                    // signed area.
                    double cx = l / s, cy = r / s;
                    double xOffset = -cx, yOffset = -cy;
                    // Shifting by minus the centroid puts the gravity center of the copies at the
                    // origin.
                    outlinesAtGravityCenter = Clone(outlines, xOffset, yOffset);
                    openingsAtGravityCenter = Clone(openings, xOffset, yOffset);
                    width = maxX - minX;
                    height = maxY - minY;
                    gravityCenter = new GalreTia.UBSM.Math.Vector2 { X = cx, Y = cy };
                }
                else
                {
                    outlines.Clear();
                    openings.Clear();
                    outlinesAtGravityCenter = new List<Polygon2D>(0);
                    openingsAtGravityCenter = new List<Polygon2D>(0);
                }
            }
            else
            {
                outlinesAtGravityCenter = new List<Polygon2D>(0);
                openingsAtGravityCenter = new List<Polygon2D>(0);
            }
        }

        static List<Polygon2D> Clone(List<Polygon2D> polygons, double xOffset, double yOffset)
        {
            var tmp = new List<Polygon2D>();
            if (polygons != null)
            {
                Polygon2D p, clone;
                Vector2 offset = new Vector2(xOffset, yOffset);
                // Translation is skipped when both offsets are within 1e-06 of zero; an offset of
                // (0.0000005, 0) leaves the clones unmoved.
                bool useOffset = System.Math.Abs(xOffset) > 1e-06 || System.Math.Abs(yOffset) > 1e-06;
                for (int i = 0; i < polygons.Count; i++)
                {
                    p = polygons[i];
                    if (p != null)
                    {
                        // Each non-null polygon is cloned before it is shifted or added; null
                        // entries are dropped, and a null list yields an empty result.
                        clone = p.Clone() as Polygon2D;
                        if (useOffset) clone.Translate(offset);
                        tmp.Add(clone);
                    }
                }
            }
            return tmp;
        }

        internal void GetOutlinesAndOpenings(bool atGravityCenter, out List<Polygon2D> outlines, out List<Polygon2D> openings)
        {
            // Offsets stay zero because the shifted lists were already stored in the constructor;
            // Clone here only copies.
            double xOffset = 0, yOffset = 0;
            if (atGravityCenter)
            {
                outlines = Clone(_outlinesAtGravityCenter, xOffset, yOffset);
                openings = Clone(_openingsAtGravityCenter, xOffset, yOffset);
            }
            else
            {
                outlines = Clone(_outlines, xOffset, yOffset);
                openings = Clone(_openings, xOffset, yOffset);
            }
        }

        public override string ToString()
        {
            // Reports quality, area and the counts of the stored outlines and openings, not the
            // shifted copies.
            return string.Format("Quality = {0} - Area = {1} - Outlines = {2} - Openings {3}", _quality, _area, _outlines.Count, _openings.Count);
        }
    }
}
