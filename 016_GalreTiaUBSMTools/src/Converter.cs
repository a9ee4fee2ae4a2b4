/*
 * Extension methods that move values between the UBSM model types and the GalreTia.Math types.
 * Vectors are copied component by component. Point, line and surface regions become 2D polygons,
 * and Bezier curves become short lists of sample points. The polygon conversions work from the
 * points their curves produce, and the section quality sets how finely a point region's circle is
 * drawn.
 */
using System.Collections.Generic;

namespace GalreTia.UBSM.Tools
{
    // Provides additional conversion functionality
    public static class Converter
    {

        // math 2D vector to UBSM 2D vector
        
        public static UBSM.Math.Vector2 ToUBSM(this GalreTia.Math.LinAlg.Vector2 v)
        {
            return new UBSM.Math.Vector2 { X = v.X, Y = v.Y };
        }

        // UBSM 2D vector to math 2D vector

        public static GalreTia.Math.LinAlg.Vector2 ToMath(this UBSM.Math.Vector2 v)
        { 
            return new GalreTia.Math.LinAlg.Vector2 { X = v.X, Y = v.Y };
        }

        // math 3D vector to UBSM 3D vector

        public static UBSM.Math.Vector3 ToUBSM(this GalreTia.Math.LinAlg.Vector3 v)
        {
            return new UBSM.Math.Vector3 { X = v.X, Y = v.Y, Z = v.Z };
        }

        // UBSM 3D vector to math 3D vector

        public static GalreTia.Math.LinAlg.Vector3 ToMath(this UBSM.Math.Vector3 v)
        { 
            return new GalreTia.Math.LinAlg.Vector3 { X = v.X, Y = v.Y, Z = v.Z };
        }

        public static GalreTia.Math.Geometry.Polygon2D ToMath(this UBSM.Physical.PointRegion r, Sections.SectionQuality quality = Sections.SectionQuality.Low)
        {
            int n;
            
            // Higher quality gives more circle points: Low 12, Medium 24, High 36.
            switch (quality)
            {
                case Sections.SectionQuality.Low:
                    n = 12;
                    break;
                case Sections.SectionQuality.Medium:
                    n = 24;
                    break;
                case Sections.SectionQuality.High:
                    n = 36;
                    break;
                // Any other quality value leaves n at 0 points.
                default:
                    n = 0;
                    break;
            }

            var poly = new GalreTia.Math.Geometry.Polygon2D(); 
            // The doubled radius is passed as the size argument, and the polygon is then
            // translated by the region's location.
            GalreTia.Math.Geometry.Polygon2DTools.AddCirclePoints(n, r.Radius * 2, ref poly); 
            ((GalreTia.Math.Geometry.Path<GalreTia.Math.LinAlg.Vector2>)poly).Translate(r.Location.ToMath());
            return poly;
        }

        public static List<GalreTia.Math.Geometry.Polygon2D> ToMath(this UBSM.Physical.LineRegion r, Sections.SectionQuality quality = Sections.SectionQuality.Low)
        { 
            var polys = new List<GalreTia.Math.Geometry.Polygon2D>();
            var pts = r.Curve.ToMath();
            var polyLine = new GalreTia.Math.Geometry.PolyLine2D(pts);
            // Widen receives half the thickness, and the list it returns replaces the empty one
            // made above.
            polys = polyLine.Widen(r.Thickness / 2, false);
            return polys;
        }

        public static GalreTia.Math.Geometry.Polygon2D ToMath(this UBSM.Physical.SurfaceRegion r)
        {
            var allpoints = new List<GalreTia.Math.LinAlg.Vector2>();
            for (int i = 0, l = r.Contour.Count; i < l; i++)
            {
                var curve = r.Contour[i];
                var points = curve.ToMath();
                for (int k = 0, c = points.Count; k < c; k++)
                {
                    var p = points[k];
                    // Points are matched within 1e-9, and FindIndex returns the first match in the
                    // list.
                    int index = allpoints.FindIndex(pt => pt.Equals(p, 1.0e-9));
                    // A point is added if it is new. A repeat is skipped when it equals the last
                    // point added, and when it is the final point of the last curve and matches
                    // the first point. For curves [A,B], [B,C], [C,A]: A and B are added, B is
                    // skipped, C is added, C is skipped, and the closing A is skipped. The result
                    // is [A,B,C].
                    if (index < 0 || (index != allpoints.Count - 1 && !(index == 0 && i == l - 1 && k == c - 1)))
                        allpoints.Add(p);
                }
            }
            return new GalreTia.Math.Geometry.Polygon2D(allpoints);
        }

        /// <summary>
        /// Converts a UBSM geometric bezier curve to a list of points using the GalreTia.Math library
        /// </summary>
        public static List<GalreTia.Math.LinAlg.Vector2> ToMath(this Math.BezierCurve2D b)
        {
            var points = new List<GalreTia.Math.LinAlg.Vector2>();

            // The start point at t=0 is always added, and the end point at t=1 is added last.
            points.Add(b.GetPoint(0f).ToMath());

            // The & evaluates both sides. The curve is treated as straight, and no inner points
            // are added, when both control points coincide with their end points.
            if (!(b.BeginPoint.Equals(b.BeginControlPoint) & b.EndPoint.Equals(b.EndControlPoint)))
            {
                // The curve is also treated as straight when both control points lie on the
                // segment from start to end within 1e-6.
                if (!GalreTia.Math.LinAlg.Vector2.IsPointOnLineSegment(b.BeginPoint.ToMath(), b.EndPoint.ToMath(), b.BeginControlPoint.ToMath(), 1.0e-6) ||
                   !GalreTia.Math.LinAlg.Vector2.IsPointOnLineSegment(b.BeginPoint.ToMath(), b.EndPoint.ToMath(), b.EndControlPoint.ToMath(), 1.0e-6))
                {
                    // A curved Bezier gives five points in total, at t = 0, 0.25, 0.5, 0.75 and 1.
                    // A straight one gives two.
                    points.Add(b.GetPoint(0.25f).ToMath());
                    points.Add(b.GetPoint(0.5f).ToMath());
                    points.Add(b.GetPoint(0.75f).ToMath());
                }
            }
            
            points.Add(b.GetPoint(1f).ToMath());

            return points;
        }
    }
}
