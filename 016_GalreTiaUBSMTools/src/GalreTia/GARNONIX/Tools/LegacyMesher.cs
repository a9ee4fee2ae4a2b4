/*
 * Builds lists of 2D triangles that together cover plane shapes sized by named values read through
 * GetValue from a measurement list. One method meshes a rectangular frame, one a full disk fanned
 * from its centre, and one a circular ring around the origin. The two round shapes split the full
 * turn into 4 * Prec equal sectors, so Prec sets how finely their arcs are approximated. Each call
 * builds and returns a new list and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using GalreTia.UBSM.Physical;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;

namespace GalreTia.UBSM.Tools
{
    public partial class LegacyMesher
    {
        /// <summary>
        /// Covers the band between the outer rectangle (0,0)-(B,H) and the inner rectangle
        /// (tw,tf)-(B-tw,H-tf) with eight triangles, two per wall, each wall a trapezoid joining
        /// outer and inner corners. For B=100, H=200, tw=10, tf=15 the band area is 20000 - 80*170
        /// = 6400, matching 1850 + 1350 + 1850 + 1350 for the left, bottom, right and top walls.
        /// With y pointing up, every triangle lists its corners clockwise.
        /// </summary>
        private static List<Triangle2D> TriangulationSection9(List<Measurement> Measurements)
        {
            List<Triangle2D> l_list= new List<Triangle2D>();

            // Left wall: outer edge x=0 with the inner top-left corner; the next triangle closes
            // the wall down to the inner bottom-left corner (tw,tf).
            Triangle2D l_triangle = new Triangle2D();
            l_triangle.Point1 = new Vector2();
            l_triangle.Point2 = new Vector2();
            l_triangle.Point3 = new Vector2();
            l_triangle.Point1.X = 0;
            l_triangle.Point1.Y = 0;
            l_triangle.Point2.X = 0;
            l_triangle.Point2.Y = GetValue(Measurements, "H");
            l_triangle.Point3.X = GetValue(Measurements, "tw");
            // Inner corners are inset by tw horizontally and tf vertically, so side walls are tw
            // thick and the bottom and top walls tf thick.
            l_triangle.Point3.Y = GetValue(Measurements, "H") - GetValue(Measurements, "tf");
            l_list.Add(l_triangle);
            l_triangle = new Triangle2D();
            l_triangle.Point1 = new Vector2();
            l_triangle.Point2 = new Vector2();
            l_triangle.Point3 = new Vector2();
            l_triangle.Point1.X = 0;
            l_triangle.Point1.Y = 0;
            l_triangle.Point2.X = GetValue(Measurements, "tw");
            l_triangle.Point2.Y = GetValue(Measurements, "H") - GetValue(Measurements, "tf");
            l_triangle.Point3.X = GetValue(Measurements, "tw");
            l_triangle.Point3.Y = GetValue(Measurements, "tf");
            l_list.Add(l_triangle);
            // Bottom wall: inner bottom edge at y=tf joined to the origin, then the next triangle
            // joins the outer bottom edge out to (B,0).
            l_triangle = new Triangle2D();
            l_triangle.Point1 = new Vector2();
            l_triangle.Point2 = new Vector2();
            l_triangle.Point3 = new Vector2();
            l_triangle.Point1.X = 0;
            l_triangle.Point1.Y = 0;
            l_triangle.Point2.X = GetValue(Measurements, "tw");
            l_triangle.Point2.Y = GetValue(Measurements, "tf");
            l_triangle.Point3.X = GetValue(Measurements, "B") - GetValue(Measurements, "tw");
            l_triangle.Point3.Y = GetValue(Measurements, "tf");
            l_list.Add(l_triangle);
            l_triangle = new Triangle2D();
            l_triangle.Point1 = new Vector2();
            l_triangle.Point2 = new Vector2();
            l_triangle.Point3 = new Vector2();
            l_triangle.Point1.X = 0;
            l_triangle.Point1.Y = 0;
            l_triangle.Point2.X = GetValue(Measurements, "B") - GetValue(Measurements, "tw");
            l_triangle.Point2.Y = GetValue(Measurements, "tf");
            l_triangle.Point3.X = GetValue(Measurements, "B");
            l_triangle.Point3.Y = 0;
            l_list.Add(l_triangle);
            // Right wall, mirroring the left: outer edge x=B with the inner corner (B-tw,tf), then
            // the next triangle finishes it at the inner top-right corner.
            l_triangle = new Triangle2D();
            l_triangle.Point1 = new Vector2();
            l_triangle.Point2 = new Vector2();
            l_triangle.Point3 = new Vector2();
            l_triangle.Point1.X = GetValue(Measurements, "B");
            l_triangle.Point1.Y = 0;
            l_triangle.Point2.X = GetValue(Measurements, "B") - GetValue(Measurements, "tw");
            l_triangle.Point2.Y = GetValue(Measurements, "tf");
            l_triangle.Point3.X = GetValue(Measurements, "B");
            l_triangle.Point3.Y = GetValue(Measurements, "H");
            l_list.Add(l_triangle);
            l_triangle = new Triangle2D();
            l_triangle.Point1 = new Vector2();
            l_triangle.Point2 = new Vector2();
            l_triangle.Point3 = new Vector2();
            l_triangle.Point1.X = GetValue(Measurements, "B") - GetValue(Measurements, "tw");
            l_triangle.Point1.Y = GetValue(Measurements, "tf");
            l_triangle.Point2.X = GetValue(Measurements, "B") - GetValue(Measurements, "tw");
            l_triangle.Point2.Y = GetValue(Measurements, "H") - GetValue(Measurements, "tf");
            l_triangle.Point3.X = GetValue(Measurements, "B");
            l_triangle.Point3.Y = GetValue(Measurements, "H");
            l_list.Add(l_triangle);
            // Top wall: outer top edge y=H with the inner top-left corner, then the next triangle
            // adds the inner top edge at y=H-tf.
            l_triangle = new Triangle2D();
            l_triangle.Point1 = new Vector2();
            l_triangle.Point2 = new Vector2();
            l_triangle.Point3 = new Vector2();
            l_triangle.Point1.X = 0;
            l_triangle.Point1.Y = GetValue(Measurements, "H");
            l_triangle.Point2.X = GetValue(Measurements, "B");
            l_triangle.Point2.Y = GetValue(Measurements, "H");
            l_triangle.Point3.X = GetValue(Measurements, "tw");
            l_triangle.Point3.Y = GetValue(Measurements, "H") - GetValue(Measurements, "tf");
            l_list.Add(l_triangle);
            l_triangle = new Triangle2D();
            l_triangle.Point1 = new Vector2();
            l_triangle.Point2 = new Vector2();
            l_triangle.Point3 = new Vector2();
            l_triangle.Point1.X = GetValue(Measurements, "tw");
            l_triangle.Point1.Y = GetValue(Measurements, "H") - GetValue(Measurements, "tf");
            l_triangle.Point2.X = GetValue(Measurements, "B");
            l_triangle.Point2.Y = GetValue(Measurements, "H");
            l_triangle.Point3.X = GetValue(Measurements, "B") - GetValue(Measurements, "tw");
            l_triangle.Point3.Y = GetValue(Measurements, "H") - GetValue(Measurements, "tf");
            l_list.Add(l_triangle);
            l_triangle = new Triangle2D();
            l_triangle.Point1 = new Vector2();
            l_triangle.Point2 = new Vector2();
            l_triangle.Point3 = new Vector2();

            // The list holds the walls in the order left, bottom, right, top.
            return l_list;
        }
        /// <summary>
        /// Fans a disk of radius l_c around (l_c,l_c), so the disk touches both axes and fits in
        /// the square (0,0)-(2*l_c,2*l_c). Each triangle is centre, arc start, arc end,
        /// counterclockwise with y up.
        /// </summary>
        private static List<Triangle2D> TriangulationSection10(List<Measurement> Measurements)
        {
            // The radius is half of H scaled by a fixed factor slightly above 1.
            double l_c = 1.0002284996062 * GetValue(Measurements, "H") * 0.5;

            Vector2 l_point = new Vector2();
            l_point.X = l_c;
            l_point.Y = l_c;
            List<Triangle2D> l_list = new List<Triangle2D>();
            Triangle2D l_triangle = new Triangle2D();
            l_triangle.Point1 = new Vector2();
            l_triangle.Point2 = new Vector2();
            l_triangle.Point3 = new Vector2();
            // 4 * Prec sectors of pi/(2*Prec) radians cover the full turn; for Prec = 2 that is 8
            // triangles of 45 degrees, the last ending at 2*pi. If Prec is zero or negative the
            // loop never runs and an empty list is returned.
            for (int i = 1; i <= 4 * Prec; i++)
            {
                Vector2 l_point1 = new Vector2();
                Vector2 l_point2 = new Vector2();
                // The end angle of sector i is computed with the same arithmetic as the start
                // angle of sector i+1, so neighbouring triangles share that arc point exactly.
                l_point1.X = l_point.X + l_c * System.Math.Cos((i - 1) * System.Math.PI / (2.0 * Prec));
                l_point1.Y = l_point.Y + l_c * System.Math.Sin((i - 1) * System.Math.PI / (2.0 * Prec));
                l_point2.X = l_point.X + l_c * System.Math.Cos((i * System.Math.PI / (2.0 * Prec)));
                l_point2.Y = l_point.Y + l_c * System.Math.Sin((i * System.Math.PI / (2.0 * Prec)));
                l_triangle.Point1 = l_point.Clone() as Vector2;
                l_triangle.Point2 = l_point1.Clone() as Vector2;
                l_triangle.Point3 = l_point2.Clone() as Vector2;
                l_list.Add(l_triangle);
                // A new triangle is started for every sector so each list entry is a separate
                // object.
                l_triangle = new Triangle2D();
                l_triangle.Point1 = new Vector2();
                l_triangle.Point2 = new Vector2();
                l_triangle.Point3 = new Vector2();
            }

            return l_list;
        }
        /// <summary>
        /// Meshes a ring centred on the origin between outer radius l_c and inner radius l_d, so
        /// unlike the disk above it reaches into negative coordinates. Each sector's quad of two
        /// outer and two inner arc points is split into two triangles, giving 8 * Prec triangles.
        /// </summary>
        private static List<Triangle2D> TriangulationSection11(List<Measurement> Measurements)
        {
            double l_c = 1.0002284996062 * GetValue(Measurements, "H") * 0.5;
            // The inner radius is H/2 less tw, times the same factor; for H = 200 and tw = 10, l_c
            // is about 100.02 and l_d about 90.02. When tw equals H/2, l_d is zero and each
            // sector's second triangle collapses to a line.
            double l_d = 1.0002284996062 * (GetValue(Measurements, "H") * 0.5 - GetValue(Measurements, "tw"));
            Vector2 l_point = new Vector2();
            l_point.X = 0;
            l_point.Y = 0;
            List<Triangle2D> l_list = new List<Triangle2D>();
            Triangle2D l_triangle = new Triangle2D();
            l_triangle.Point1 = new Vector2();
            l_triangle.Point2 = new Vector2();
            l_triangle.Point3 = new Vector2();
            for (int i = 1; i <= 4 * Prec; i++)
            {
                Vector2 l_point1 = new Vector2();
                Vector2 l_point2 = new Vector2();
                Vector2 l_point3 = new Vector2();
                Vector2 l_point4 = new Vector2();
                // Outer arc points: point1 at the sector's start angle, point2 at its end angle.
                l_point1.X = l_point.X + l_c * System.Math.Cos((i - 1) * System.Math.PI / (2.0 * Prec));
                l_point1.Y = l_point.Y + l_c * System.Math.Sin((i - 1) * System.Math.PI / (2.0 * Prec));
                l_point2.X = l_point.X + l_c * System.Math.Cos((i * System.Math.PI / (2.0 * Prec)));
                l_point2.Y = l_point.Y + l_c * System.Math.Sin((i * System.Math.PI / (2.0 * Prec)));
                // Inner points are named in reverse, point4 at the start and point3 at the end, so
                // point1 to point4 walk the quad counterclockwise.
                l_point4.X = l_point.X + l_d * System.Math.Cos((i - 1) * System.Math.PI / (2.0 * Prec));
                l_point4.Y = l_point.Y + l_d * System.Math.Sin((i - 1) * System.Math.PI / (2.0 * Prec));
                l_point3.X = l_point.X + l_d * System.Math.Cos((i * System.Math.PI / (2.0 * Prec)));
                l_point3.Y = l_point.Y + l_d * System.Math.Sin((i * System.Math.PI / (2.0 * Prec)));
                // First half of the quad: the outer arc edge plus the inner end point.
                l_triangle.Point1 = l_point1.Clone() as Vector2;
                l_triangle.Point2 = l_point2.Clone() as Vector2;
                l_triangle.Point3 = l_point3.Clone() as Vector2;
                l_list.Add(l_triangle);
                l_triangle = new Triangle2D();
                l_triangle.Point1 = new Vector2();
                l_triangle.Point2 = new Vector2();
                l_triangle.Point3 = new Vector2();
                // Second half shares the diagonal point1 to point3 and adds the inner start point,
                // also counterclockwise.
                l_triangle.Point1 = l_point1.Clone() as Vector2;
                l_triangle.Point2 = l_point3.Clone() as Vector2;
                l_triangle.Point3 = l_point4.Clone() as Vector2;
                l_list.Add(l_triangle);
                l_triangle = new Triangle2D();
                l_triangle.Point1 = new Vector2();
                l_triangle.Point2 = new Vector2();
                l_triangle.Point3 = new Vector2();
            }

            // Triangles come in pairs per sector, the one on the outer edge first.
            return l_list;
        }
    }

}
