using System;
using System.Collections.Generic;
using GalreTia;

namespace Galretia.Units
{
    /// <summary>
    /// The unit Galretia.SectionTools: area, centre, static moments and inertia of the triangles of a
    /// section mesh, and the parts of a triangle on either side of an axis (plastic properties).
    /// </summary>
    public sealed partial class SectionTools
    {
        /// <summary>Area of the triangle, always non-negative.</summary>
        public static double CalculSurfaceTriangleAvec3Points2D(double X1, double Y1, double X2, double Y2, double X3, double Y3) =>
            0.5 * System.Math.Abs(X1 * (Y2 - Y3) - X2 * (Y1 - Y3) + X3 * (Y1 - Y2));

        static double Area(doublexy a, doublexy b, doublexy c) => CalculSurfaceTriangleAvec3Points2D(a.x, a.y, b.x, b.y, c.x, c.y);

        public static doublexy GetTriangleCenter(doublexy S1, doublexy S2, doublexy S3) =>
            new doublexy { x = (S1.x + S2.x + S3.x) / 3, y = (S1.y + S2.y + S3.y) / 3 };

        /// <summary>First moment about the horizontal line y = YMin.</summary>
        public static double CalculateStaticMomentXTriangle(doublexy S1, doublexy S2, doublexy S3, doublexy center, double YMin) =>
            Area(S1, S2, S3) * (center.y - YMin);

        /// <summary>First moment about the vertical line x = XMin.</summary>
        public static double CalculateStaticMomentITriangle(doublexy S1, doublexy S2, doublexy S3, doublexy center, double XMin) =>
            Area(S1, S2, S3) * (center.x - XMin);

        /// <summary>Second moment about the horizontal line y = Gy.</summary>
        public static double CalculateIxTriangle(doublexy S1, doublexy S2, doublexy S3, doublexy center, double Gy) =>
            SecondMoment(Area(S1, S2, S3), S1.y - Gy, S2.y - Gy, S3.y - Gy);

        /// <summary>Second moment about the vertical line x = Gx.</summary>
        public static double CalculateIyTriangle(doublexy S1, doublexy S2, doublexy S3, doublexy center, double Gx) =>
            SecondMoment(Area(S1, S2, S3), S1.x - Gx, S2.x - Gx, S3.x - Gx);

        static double SecondMoment(double A, double a, double b, double c) => A / 6 * (a * a + b * b + c * c + a * b + b * c + c * a);

        /// <summary>Product of inertia about the triangle's own centre.</summary>
        public static double CalculateIxyTriangle(doublexy S1, doublexy S2, doublexy S3, doublexy center)
        {
            double x1 = S1.x - center.x, x2 = S2.x - center.x, x3 = S3.x - center.x;
            double y1 = S1.y - center.y, y2 = S2.y - center.y, y3 = S3.y - center.y;
            return Area(S1, S2, S3) / 12 * (2 * (x1 * y1 + x2 * y2 + x3 * y3) + x1 * y2 + x2 * y1 + x1 * y3 + x3 * y1 + x2 * y3 + x3 * y2);
        }

        /// <summary>partA: the area of the triangle right of the line x = Xpl; partB: the area left of it.</summary>
        public static void CalculateSurfaceComparedToAnVerticalAxisforATriangle(doublexy S1, doublexy S2, doublexy S3, double Xpl, ref double partA, ref double partB)
        {
            partA = PolygonArea(Clip(new[] { S1, S2, S3 }, p => p.x - Xpl));
            partB = PolygonArea(Clip(new[] { S1, S2, S3 }, p => Xpl - p.x));
        }

        /// <summary>partA: the area of the triangle above the line y = Ypl; partB: the area below it.</summary>
        public static void CalculateSurfaceComparedToAnHorizontalAxisforATriangle(doublexy S1, doublexy S2, doublexy S3, double Ypl, ref double partA, ref double partB)
        {
            partA = PolygonArea(Clip(new[] { S1, S2, S3 }, p => p.y - Ypl));
            partB = PolygonArea(Clip(new[] { S1, S2, S3 }, p => Ypl - p.y));
        }

        /// <summary>The first moments of the parts above and below y = Ypl, both taken positive and added.</summary>
        public static double CalculateDoubleStaticMomentXTriangle(doublexy S1, doublexy S2, doublexy S3, double Ypl) =>
            AbsoluteMoment(new[] { S1, S2, S3 }, p => p.y - Ypl);

        /// <summary>The first moments of the parts right and left of x = Xpl, both taken positive and added.</summary>
        public static double CalculateDoubleStaticMomentYTriangle(doublexy S1, doublexy S2, doublexy S3, double Xpl) =>
            AbsoluteMoment(new[] { S1, S2, S3 }, p => p.x - Xpl);

        static double AbsoluteMoment(doublexy[] t, Func<doublexy, double> distance)
        {
            double result = 0;
            foreach (var side in new Func<doublexy, double>[] { distance, p => -distance(p) })
            {
                var part = Clip(t, side);
                // Fan the convex part into triangles: area times the distance of their centres.
                for (int i = 1; i + 1 < part.Count; i++)
                    result += Area(part[0], part[i], part[i + 1]) * side(GetTriangleCenter(part[0], part[i], part[i + 1]));
            }
            return result;
        }

        /// <summary>The part of the convex polygon where side(p) is not negative (Sutherland-Hodgman on one line).</summary>
        static List<doublexy> Clip(doublexy[] polygon, Func<doublexy, double> side)
        {
            var result = new List<doublexy>();
            for (int i = 0; i < polygon.Length; i++)
            {
                doublexy a = polygon[i], b = polygon[(i + 1) % polygon.Length];
                double da = side(a), db = side(b);
                if (da >= 0) result.Add(a);
                if ((da > 0 && db < 0) || (da < 0 && db > 0))
                {
                    double t = da / (da - db);
                    result.Add(new doublexy { x = a.x + t * (b.x - a.x), y = a.y + t * (b.y - a.y) });
                }
            }
            return result;
        }

        static double PolygonArea(List<doublexy> p)
        {
            double result = 0;
            for (int i = 1; i + 1 < p.Count; i++) result += Area(p[0], p[i], p[i + 1]);
            return result;
        }
    }
}
