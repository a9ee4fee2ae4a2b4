/*
 * Provides 2D polygon operations in two styles: Boolean operations and widening run through the
 * Clipper integer library, and relation tests run directly on doubles. For Clipper work, each
 * Polygon2D or PolyLine2D is wrapped in a Path2D. A scale factor is picked from the combined
 * bounding box, coordinates are turned into scaled integers, Clipper runs, and the results are
 * divided back into Polygon2D objects. The relation tests build on each other: the polygon
 * relation uses point-in-polygon, AreEqual and HasIntersection, and those rest on
 * GetGeometricRelation applied to edges built by GetEdges and NextIndex.
 */
using System;

using System.Collections.Generic;
using System.Linq;

using ClipperLib;

using GalreTia.Math;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    public static class Path2DTools
    {
        #region Types

        /// <summary>
        /// Gives a polygon or a polyline one shape for the Clipper code: it keeps the path for its
        /// point count, the bounding box read at construction, and its GetPoint method as a
        /// delegate, so conversion and box updates need not know which kind was given.
        /// </summary>
        private class Path2D
        {
            private delegate void FuncGetPoint(int index, out Double x, out Double y);

            #region Fields

            private Path<Vector2> _path;
            private BoundingBox<Vector2> _boundingBox;
            private FuncGetPoint _funcGetPoint;

            #endregion Fields

            #region Cons & Destructors

            internal Path2D(Polygon2D polygon)
            {
                _path = polygon;
                _boundingBox = polygon.BoundingBox;
                _funcGetPoint = polygon.GetPoint;
            }

            internal Path2D(PolyLine2D polyline)
            {
                _path = polyline;
                _boundingBox = polyline.BoundingBox;
                _funcGetPoint = polyline.GetPoint;
            }

            /// <summary>
            /// Adding the cached min and max corners is enough to make the box cover every point of
            /// this path.
            /// </summary>
            internal void UpdateBoundingBox(ref BoundingBox<Vector2> boundingBox)
            {
                boundingBox.AddPoint(_boundingBox.MinValues);
                boundingBox.AddPoint(_boundingBox.MaxValues);
            }



            #endregion Cons & Destructors

            #region Methods

            /// <summary>
            /// Multiplies each coordinate by scaleFactor and casts to long, which truncates toward
            /// zero; e.g. x = 1.23456 with scale 1000 gives 1234. Point order is kept, and an empty
            /// path gives an empty list.
            /// </summary>
            internal List<IntPoint> ToIntPolygon(Int64 scaleFactor)
            {
                List<IntPoint> intPolygon = new List<IntPoint>();
                for (Int32 i = 0; i < _path.PointsCount; ++i)
                {
                    Double xd, yd;
                    _funcGetPoint(i, out xd, out yd);
                    IntPoint ip = new IntPoint((long)(xd * scaleFactor), (long)(yd * scaleFactor));
                    intPolygon.Add(ip);
                }
                return intPolygon;
            }

            /// <summary>
            /// Inverse of ToIntPolygon: scaleDivider must be the same factor used to scale up, or
            /// the results come back at the wrong size.
            /// </summary>
            internal static Polygon2D ToPolygon2D(List<IntPoint> polygon, Double scaleDivider)
            {
                List<Vector2> polygonPts = new List<Vector2>(polygon.Count);
                for (int i = 0; i < polygon.Count; ++i)
                {
                    IntPoint ipt = polygon[i];
                    Vector2 pt = new Vector2((Double)ipt.X / scaleDivider, (Double)ipt.Y / scaleDivider);
                    polygonPts.Add(pt);
                }
                return new Polygon2D(polygonPts);
            }

            #endregion Methods
        }

        /// <summary>
        /// Intersecting means the segments cross strictly inside both; Overlapping means they are
        /// collinear and share some range, and touching at one end already counts.
        /// </summary>
        public enum GeometricRelation : int
        {
            NonIntersecting,
            Intersecting,
            Overlapping
        }

        /// <summary>
        /// DISJOINT is an alias with the same value as Outside.
        /// </summary>
        public enum GeometricPolygonRelation : int
        {
            Containing,
            Outside,
            Collision,
            DISJOINT = Outside
        }

        #endregion Types


        #region BooleanOperations

        /// <summary>
        /// A null list leaves the box unchanged, which lets the optional clip list be passed
        /// straight through.
        /// </summary>
        private static void UpdateBoundingBox(List<Path2D> paths, ref BoundingBox<Vector2> boundingBox)
        {
            if (paths != null)
            {
                foreach (Path2D path in paths)
                    path.UpdateBoundingBox(ref boundingBox);
            }
        }

        /// <summary>
        /// Maps the largest absolute coordinate onto 1.073741824e+10 integer units, so precision
        /// follows the actual extent of the data. E.g. min corner (-50, 0) and max corner (200, 10)
        /// give maxi = 200 and scale = 5.36870912e+7. Taking the lower of the min corner and the
        /// higher of the max corner covers both signs. If the combined box is no wider or taller
        /// than 1e-12, a fixed 10000 is used.
        /// </summary>
        private static Double ScaleFactorForBooleanOperations(List<Path2D> paths, List<Path2D> clipPathsOptional)
        {
            BoundingBox<Vector2> boundingBox = new BoundingBox<Vector2>();
            UpdateBoundingBox(paths, ref boundingBox);
            UpdateBoundingBox(clipPathsOptional, ref boundingBox);
            Vector2 boundingSize = boundingBox.Size;
            Double scale;
            if (boundingSize.X > 1e-12 || boundingSize.Y > 1e-12)
            {
                Vector2 minPts = boundingBox.MinValues;
                Vector2 maxPts = boundingBox.MaxValues;
                Double min = System.Math.Abs(System.Math.Min(minPts.X, minPts.Y));
                Double max = System.Math.Abs(System.Math.Max(maxPts.X, maxPts.Y));
                Double maxi = System.Math.Max(min, max);
                scale = 1.073741824e+10 / maxi;
            }
            else
            {
                scale = 10000;
            }
            return scale;
        }

        /// <summary>
        /// Subjects and clips are added as closed paths; the clip list is optional so Union can run
        /// on subjects alone.
        /// </summary>
        private static Clipper CreateClipper(List<Path2D> subjectPath2Ds, List<Path2D> clipPath2DsOptional, Int64 scaleFactor)
        {
            Clipper clipper = new Clipper(0);
            List<List<IntPoint>> subjectPaths = subjectPath2Ds.ConvertAll<List<IntPoint>>(s => s.ToIntPolygon(scaleFactor));
            clipper.AddPaths(subjectPaths, PolyType.ptSubject, true);
            if (clipPath2DsOptional != null)
            {
                List<List<IntPoint>> clipPaths = clipPath2DsOptional.ConvertAll<List<IntPoint>>(c => c.ToIntPolygon(scaleFactor));
                clipper.AddPaths(clipPaths, PolyType.ptClip, true);
            }
            return clipper;
        }

        /// <summary>
        /// The scale is truncated to a whole number once, so the integer conversion and the
        /// division back use the same value.
        /// </summary>
        private static List<Polygon2D> DoBooleanOperation(ClipType operation, List<Polygon2D> subjectPolygons, List<Polygon2D> clipPolygonsOptional = null)
        {
            //Converting to Paths
            List<Path2D> subjectPaths = subjectPolygons.ConvertAll<Path2D>(s => new Path2D(s));
            List<Path2D> clipPaths = clipPolygonsOptional != null ? clipPolygonsOptional.ConvertAll<Path2D>(c => new Path2D(c)) : null;
            //Calculating Scale factor for double to integer conversion
            Double scale = (Int64)ScaleFactorForBooleanOperations(subjectPaths, clipPaths);
            //Calculating clipping polygon

            Clipper clipper = CreateClipper(subjectPaths, clipPaths, (Int64)scale);

            List<List<IntPoint>> solution1 = new List<List<IntPoint>>();
            // Non-zero fill on both sides means overlapping areas of the same set count as
            // covered, whatever the orientation.
            bool succeeded = clipper.Execute(operation, solution1, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
            if (succeeded)
            {
                // CleanPolygons merges vertices closer than 1e-6 in original units, which is 1e-6
                // * scale in integer units. Any result whose Area does not exceed 1e-9 is then
                // dropped. A failed Execute gives an empty list rather than null.
                Double corrected = 1e-6 * scale;
                solution1 = Clipper.CleanPolygons(solution1, corrected);

                List<Polygon2D> polygons = new List<Polygon2D>();
                for (int i = 0; i < solution1.Count; ++i)
                {
                    List<IntPoint> polygon = solution1[i];
                    if (polygon != null && polygon.Count > 0)
                    {
                        Polygon2D polygon2D = Path2D.ToPolygon2D(polygon, scale);
                        if (polygon2D.Area > 1e-9)
                            polygons.Add(polygon2D);
                    }
                }
                return polygons;
            }
            return new List<Polygon2D>(0);
        }

        /// <summary>
        /// With no clip set, overlaps among the given polygons are merged under the non-zero fill
        /// rule.
        /// </summary>
        public static List<Polygon2D> Union(List<Polygon2D> polygons)
        {
            return DoBooleanOperation(ClipType.ctUnion, polygons);
        }

        public static List<Polygon2D> Intersection(List<Polygon2D> subjectPolygons, List<Polygon2D> clipPolygons)
        {
            return DoBooleanOperation(ClipType.ctIntersection, subjectPolygons, clipPolygons);
        }

        public static List<Polygon2D> Difference(List<Polygon2D> subjectPolygons, List<Polygon2D> clipPolygons)
        {
            return DoBooleanOperation(ClipType.ctDifference, subjectPolygons, clipPolygons);
        }

        public static List<Polygon2D> XOR(List<Polygon2D> subjectPolygons, List<Polygon2D> clipPolygons)
        {
            return DoBooleanOperation(ClipType.ctXor, subjectPolygons, clipPolygons);
        }
        #endregion BooleanOperations


        #region Polygons' Common Algorithms

        /// <summary>
        /// Sums Area over the list, skipping null entries; a null list gives 0.
        /// </summary>
        public static Double GetArea(List<Polygon2D> polygons)
        {
            Double area = 0;
            if (polygons != null)
            {
                foreach (Polygon2D polygon in polygons)
                {
                    if (polygon != null)
                        area += polygon.Area;
                }
            }
            return area;
        }

        /// <summary>
        /// Sums SignedArea, so polygons with opposite orientation can cancel out; nulls are skipped
        /// as in GetArea.
        /// </summary>
        public static Double GetSignedArea(List<Polygon2D> polygons)
        {
            Double area = 0;
            if (polygons != null)
            {
                foreach (Polygon2D polygon in polygons)
                {
                    if (polygon != null)
                        area += polygon.SignedArea();
                }
            }
            return area;
        }

        /// <summary>
        /// Uses 2D cross products. t is the cross product of the two directions. t1 / t is the
        /// crossing point's position along l2 and t2 / t its position along l1, each running from 0
        /// at Point1 to 1 at Point2. The bounds are strict, so segments meeting at an endpoint are
        /// NonIntersecting, and adjacent polygon edges do not count as crossings. E.g. l1
        /// (0,0)-(2,0) and l2 (1,-1)-(1,1): t = 4, t1 = 2, t2 = 2, both fractions are 0.5, so the
        /// result is Intersecting.
        /// </summary>
        public static GeometricRelation GetGeometricRelation(LineSegment2D l1, LineSegment2D l2)
        {
            GeometricRelation relation = GeometricRelation.NonIntersecting;

            Vector3 u1 = new Vector3(l1.Point1.X, l1.Point1.Y, 0);
            Vector3 u2 = new Vector3(l2.Point1.X, l2.Point1.Y, 0);
            Vector2 v1 = l1.Point2 - l1.Point1;
            Vector2 v2 = l2.Point2 - l2.Point1;
            Vector3 p1 = new Vector3(v1.X, v1.Y, 0);
            Vector3 p2 = new Vector3(v2.X, v2.Y, 0);

            Double t = p1.X * p2.Y - p1.Y * p2.X;
            Vector3 u2m1 = u2 - u1;
            Double t1 = u2m1.X * p1.Y - u2m1.Y * p1.X;
            // The 1e-6 tolerances are applied to unnormalized cross products, so their effect
            // scales with the segments' lengths.
            if (System.Math.Abs(t) < 1e-6) // if paralell
            {
                if (System.Math.Abs(t1) < 1e-6) // if co-linear
                {
                    // Projects l2's endpoints onto l1 as fractions of l1's length; a projected
                    // range meeting [0,1] counts as overlap. A zero-length l1 divides by zero here.
                    Double tu1 = (Vector)(u2m1) * (Vector)(p1) / (p1.DotProduct(p1));
                    Double tu2 = (Vector)(p2 + u2m1) * (Vector)(p1) / (p1.DotProduct(p1));
                    if (System.Math.Min(tu1, tu2) <= 1 && System.Math.Max(tu1, tu2) >= 0)
                        relation = GeometricRelation.Overlapping;
                }
            }
            else
            {
                Double t2 = (u2m1.X * p2.Y - u2m1.Y * p2.X);
                Double t1o = t1 / t;
                Double t2o = t2 / t;

                if (0 < t1o && t1o < 1 && 0 < t2o && t2o < 1)
                    relation = GeometricRelation.Intersecting;
            }

            return relation;
        }

        /// <summary>
        /// Checks each vertex of polygon1 against polygon2 and stops at the first one outside. If
        /// all are inside, the result is Containing. Otherwise, polygons equal under AreEqual with
        /// tol are still Containing, crossing edges give Collision, and anything else is Outside.
        /// Only polygon1's vertices are tested, so containment is checked in one direction only.
        /// </summary>
        public static GeometricPolygonRelation GetGeometricPolygonRelation(Polygon2D polygon1, Polygon2D polygon2, double tol = 1e-6)
        {
            GeometricPolygonRelation relation = GeometricPolygonRelation.Outside;

            bool ptFulfills = true;
            bool hasCollision = false;

            double x, y;
            Int32 i = 0;
            while (ptFulfills && i < polygon1.PointsCount)
            {
                polygon1.GetPoint(i++, out x, out y);
                ptFulfills &= IsPointInsidePolygon(x, y, polygon2);
            }

            if (!ptFulfills)
            {
                bool equal = AreEqual(polygon1, polygon2, tol);
                if (equal)
                    relation = GeometricPolygonRelation.Containing;
                else
                {
                    hasCollision = HasIntersection(new List<Polygon2D>() { polygon1, polygon2 });
                    if (hasCollision)
                        relation = GeometricPolygonRelation.Collision;
                }
            }
            else
            {
                relation = GeometricPolygonRelation.Containing;
            }

            return relation;
        }

        /// <summary>
        /// Builds one segment per vertex, with the last joining back to the first through the
        /// closed-path wrap of NextIndex; n points give n edges.
        /// </summary>
        private static List<LineSegment2D> GetEdges(Polygon2D polygon)
        {
            List<LineSegment2D> edges = new List<LineSegment2D>();
            Int32 count = polygon.PointsCount;
            for (Int32 i = 0; i < count; ++i)
            {
                Int32 next = NextIndex(i, count, true);
                LineSegment2D l = new LineSegment2D() { Point1 = polygon.GetPoint(i), Point2 = polygon.GetPoint(next) };
                edges.Add(l);
            }
            return edges;
        }

        /// <summary>
        /// Each edge is compared with the edges at least two positions after it, because j starts
        /// one past the already advanced i. The search stops at the first Intersecting pair;
        /// touching or collinear pairs do not count.
        /// </summary>
        public static Boolean HasIntersection(List<LineSegment2D> edges)
        {
            bool hasIntersection = false;
            Int32 i = 0, j = 0;

            while (!hasIntersection && i < edges.Count)
            {
                LineSegment2D edge1 = edges[i++];
                j = i + 1;
                while (!hasIntersection && j < edges.Count)
                {
                    LineSegment2D edge2 = edges[j++];
                    hasIntersection = GetGeometricRelation(edge1, edge2) == GeometricRelation.Intersecting;
                }
            }
            return hasIntersection;
        }

        /// <summary>
        /// Pools the edges of all polygons into one list, so crossings within one polygon and
        /// between different polygons are both reported.
        /// </summary>
        public static Boolean HasIntersection(List<Polygon2D> polygons)
        {
            List<LineSegment2D> edges = new List<LineSegment2D>();
            for (int i = 0; i < polygons.Count; ++i)
                edges.AddRange(GetEdges(polygons[i]));

            return HasIntersection(edges);
        }

        /// <summary>
        /// First compares areas within tol, then requires each edge of p1 to be Overlapping with
        /// some edge of p2. The edge test runs only from p1 to p2, and Overlapping also holds for
        /// collinear edges that just touch at an end.
        /// </summary>
        public static Boolean AreEqual(Polygon2D p1, Polygon2D p2, double tol = 1e-6)
        {
            bool areEqual = System.Math.Abs(p1.Area - p2.Area) < tol;
            if (areEqual)
            {
                List<LineSegment2D> l1s = GetEdges(p1);
                List<LineSegment2D> l2s = GetEdges(p2);
                bool l1sfl2s = true;

                bool l1fl2 = false;
                LineSegment2D l1;
                LineSegment2D l2;
                Int32 i = 0;
                Int32 j = 0;

                while (l1sfl2s && i < l1s.Count)
                {
                    l1 = l1s[i++];
                    l1fl2 = false;
                    j = 0;
                    while (!l1fl2 && j < l2s.Count)
                    {
                        l2 = l2s[j++];
                        l1fl2 = GetGeometricRelation(l1, l2) == GeometricRelation.Overlapping;
                    }
                    l1sfl2s &= l1fl2;                    
                }
                areEqual &= l1sfl2s;
            }
            return areEqual;
        }

        /// <summary>
        /// Even-odd ray casting: flips c for each edge crossed by a ray from the point toward +x.
        /// The half-open test (yi &gt;= y) != (yj &gt;= y) counts a vertex on the ray once and
        /// skips horizontal edges, which also keeps yj - yi from being zero in the division. E.g.
        /// for the square (0,0),(1,0),(1,1),(0,1) and point (0.5,0.5), only the edges at x = 1 and
        /// x = 0 span y, and only x = 1 lies at or right of 0.5, so the single crossing gives true.
        /// A polygon with no points gives false.
        /// </summary>
        public static Boolean IsPointInsidePolygon(Double x, Double y, Polygon2D polygon)
        {
            Int32 nvert = polygon.PointsCount;
            Int32 i, j;

            Double xi, yi, xj, yj;
            Boolean c = false;
            for (i = 0, j = nvert - 1; i < nvert; j = i++)
            {
                polygon.GetPoint(i, out xi, out yi);
                polygon.GetPoint(j, out xj, out yj);
                if (((yi >= y) != (yj >= y)) && (x <= (xj - xi) * (y - yi) / (yj - yi) + xi))
                    c = !c;
            }
            return c;
        }

        public static Boolean IsPointInsidePolygon(Vector2 point, Polygon2D polygon)
        {
            return IsPointInsidePolygon(point.X, point.Y, polygon);
        }

        #endregion Polygons' Common Algorithms



        #region Widen

        /// <summary>
        /// Uses miter joins, and expandEnds picks the end style: square ends extend past the
        /// endpoints, butt ends stop at them. The ClipperOffset arguments set miter limit 2 and arc
        /// tolerance 0.25.
        /// </summary>
        private static ClipperOffset CreateClipperOffset(Path2D subjectPath2D, Double offset, Boolean expandEnds, Double scaleFactor)
        {
            List<IntPoint> subjectPath = subjectPath2D.ToIntPolygon((Int64)scaleFactor);
            EndType endType = expandEnds ? EndType.etOpenSquare : EndType.etOpenButt;
            ClipperOffset clipperOffset = new ClipperOffset(2, 0.25);
            clipperOffset.AddPath(subjectPath, JoinType.jtMiter, endType);
            return clipperOffset;
        }

        /// <summary>
        /// Scales the polyline the same way as the Boolean operations, offsets it as an open path
        /// by offset * scaleFactor integer units, and divides the results back. E.g. offset 0.5
        /// with scaleFactor 1000 gives a delta of 500. Unlike DoBooleanOperation, the results are
        /// neither cleaned nor filtered by area.
        /// </summary>
        internal static List<Polygon2D> Widen(PolyLine2D polyline, Double offset, Boolean expandEnds = false)
        {
            //Converting to Paths
            Path2D path = new Path2D(polyline);
            List<Path2D> subjectPaths = new List<Path2D>(1) { path };
            List<Path2D> clipPaths = null;
            //Calculating Scale factor for double to integer conversion

            Double scaleFactor = (Int64)ScaleFactorForBooleanOperations(subjectPaths, clipPaths);
            ClipperOffset clipperOffset = CreateClipperOffset(path, offset, expandEnds, scaleFactor);

            List<List<IntPoint>> solution1 = new List<List<IntPoint>>();
            clipperOffset.Execute(ref solution1, offset * scaleFactor);

            List<Polygon2D> polygons = solution1.ConvertAll<Polygon2D>(p => Path2D.ToPolygon2D(p, scaleFactor));
            return polygons;
        }

        #endregion Widen

        #region Miscelaneous

        /// <summary>
        /// For closed paths, index 0 wraps to count - 1; for open paths the result can be -1, so
        /// callers must range-check it.
        /// </summary>
        public static Int32 PreviousIndex(Int32 index, Int32 count, Boolean isClosedPath)
        {
            Int32 result = index - 1;
            if (isClosedPath && index == 0)
                result = count - 1;

            return result;
        }

        /// <summary>
        /// For closed paths, count - 1 wraps to 0; for open paths the last index yields count. E.g.
        /// NextIndex(4, 5, true) = 0, but NextIndex(4, 5, false) = 5.
        /// </summary>
        public static Int32 NextIndex(Int32 index, Int32 count, Boolean isClosedPath)
        {
            Int32 result = index + 1;
            if (isClosedPath && index == (count - 1))
                result = 0;
            return result;
        }

        public static void PreviousAndNextIndicesInClosedPath(Int32 index, Int32 count, out Int32 previousIndex, out Int32 nextIndex)
        {
            previousIndex = PreviousIndex(index, count, true);
            nextIndex = NextIndex(index, count, true);
        }

        public static void PreviousAndNextIndicesInOpenPath(Int32 index, Int32 count, out Int32 previousIndex, out Int32 nextIndex)
        {
            previousIndex = PreviousIndex(index, count, false);
            nextIndex = NextIndex(index, count, false);
        }

        #endregion
    }
}
