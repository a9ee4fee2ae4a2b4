/*
 * Builds triangle meshes for two thin-walled cross-sections from named dimensions read with
 * GetValue out of a measurement list. Each routine places every vertex explicitly in a plane whose
 * lowest, leftmost extent is at x = 0 and y = 0. It splits each straight rectangular plate into
 * two triangles along a diagonal and appends them to a new list that it returns. The second
 * routine also fills two inner corner fillets with fans of Prec triangles each, so its triangle
 * count depends on that shared field.
 */
using System.Collections.Generic;
using GalreTia.UBSM.Physical;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Geometry;

namespace GalreTia.UBSM.Tools
{
    public partial class LegacyMesher
    {
        /// <summary>
        /// Meshes a section made of three rectangles. A vertical strip of width tw rises from x =
        /// at to the full height H. A bottom plate of width ab and height bb sits to its right, and
        /// a top plate of height bt spans x = 0 to at on its left, so the two plates stick out on
        /// opposite sides. Six triangles result, two per rectangle. Example: at = 50, tw = 10, H =
        /// 200, ab = 60, bb = 12, bt = 12 gives a strip at x 50..60, a bottom plate at x 60..120, y
        /// 0..12, and a top plate at x 0..50, y 188..200.
        /// </summary>
        private static List<Triangle2D> TriangulationSection7(List<Measurement> Measurements)
        {
            var MeshTable = new List<Triangle2D>();
            var item = new Triangle2D();

            item.Point1 = new Vector2();
            item.Point2 = new Vector2();
            item.Point3 = new Vector2();

            // Vertical strip, first half: the triangle below the diagonal from (at, H) to (at +
            // tw, 0); the next triangle shares that diagonal and completes the rectangle.
            item.Point1.X = GetValue(Measurements,"at");
            item.Point1.Y = 0;

            item.Point2.X = GetValue(Measurements, "at");
            item.Point2.Y = GetValue(Measurements, "H");

            item.Point3.X = GetValue(Measurements, "at") + GetValue(Measurements, "tw"); ;
            item.Point3.Y = 0;

            MeshTable.Add(item);

            item = new Triangle2D();

            item.Point1 = new Vector2();
            item.Point2 = new Vector2();
            item.Point3 = new Vector2();

            item.Point1.X = GetValue(Measurements, "at") + GetValue(Measurements, "tw");
            item.Point1.Y = 0;

            item.Point2.X = GetValue(Measurements, "at");
            item.Point2.Y = GetValue(Measurements, "H");

            item.Point3.X = GetValue(Measurements, "at") + GetValue(Measurements, "tw");
            item.Point3.Y = GetValue(Measurements, "H");

            MeshTable.Add(item);

            item = new Triangle2D();

            item.Point1 = new Vector2();
            item.Point2 = new Vector2();
            item.Point3 = new Vector2();

            // The bottom plate starts where the strip ends at x = at + tw, so the two share an
            // edge along y 0..bb without overlapping.
            item.Point1.X = GetValue(Measurements, "at") + GetValue(Measurements, "tw");
            item.Point1.Y = 0;

            item.Point2.X = GetValue(Measurements, "at") + GetValue(Measurements, "tw");
            item.Point2.Y = GetValue(Measurements, "bb");

            item.Point3.X = GetValue(Measurements, "at") + GetValue(Measurements, "tw") + GetValue(Measurements, "ab");
            item.Point3.Y = 0;

            MeshTable.Add(item);

            item = new Triangle2D();

            item.Point1 = new Vector2();
            item.Point2 = new Vector2();
            item.Point3 = new Vector2();

            item.Point1.X = GetValue(Measurements, "at") + GetValue(Measurements, "tw") + GetValue(Measurements, "ab");
            item.Point1.Y = 0;

            item.Point2.X = GetValue(Measurements, "at") + GetValue(Measurements, "tw");
            item.Point2.Y = GetValue(Measurements, "bb");

            item.Point3.X = GetValue(Measurements, "at") + GetValue(Measurements, "tw") + GetValue(Measurements, "ab");
            item.Point3.Y = GetValue(Measurements, "bb");

            MeshTable.Add(item);

            item = new Triangle2D();

            item.Point1 = new Vector2();
            item.Point2 = new Vector2();
            item.Point3 = new Vector2();

            // The top plate runs from the left edge x = 0 to the strip's left face at x = at,
            // between y = H - bt and H, so its right edge lies along the strip without overlapping
            // it.
            item.Point1.X = 0;
            item.Point1.Y = GetValue(Measurements, "H") - GetValue(Measurements, "bt");

            item.Point2.X = 0;
            item.Point2.Y = GetValue(Measurements, "H");

            item.Point3.X = GetValue(Measurements, "at");
            item.Point3.Y = GetValue(Measurements, "H") - GetValue(Measurements, "bt");

            MeshTable.Add(item);

            item = new Triangle2D();

            item.Point1 = new Vector2();
            item.Point2 = new Vector2();
            item.Point3 = new Vector2();

            item.Point1.X = GetValue(Measurements, "at");
            item.Point1.Y = GetValue(Measurements, "H") - GetValue(Measurements, "bt");

            item.Point2.X = 0;
            item.Point2.Y = GetValue(Measurements, "H");

            item.Point3.X = GetValue(Measurements, "at");
            item.Point3.Y = GetValue(Measurements, "H");

            MeshTable.Add(item);

            item = new Triangle2D();

            item.Point1 = new Vector2();
            item.Point2 = new Vector2();
            item.Point3 = new Vector2();

            return MeshTable;
        }

        /// <summary>
        /// Meshes a section with a vertical web of width tw on the left edge and top and bottom
        /// flanges of thickness tf reaching to x = B. Round fillets of radius r sit where the web
        /// meets each flange. Six triangles cover the straight part before the fillets add 2 * Prec
        /// more; with Prec = 4 the list holds 14 triangles.
        /// </summary>
        private static List<Triangle2D> TriangulationSection8(List<Measurement> Measurements)
        {
            var MeshTable = new List<Triangle2D>();
            var item = new Triangle2D();

            item.Point1 = new Vector2();
            item.Point2 = new Vector2();
            item.Point3 = new Vector2();

            // The first four triangles fan out from the origin through (0, H), (tw, H - tf), (tw,
            // tf), (B, tf) and (B, 0), covering the web and the bottom flange. The fan stays free
            // of overlaps only while each next vertex lies clockwise of the last as seen from the
            // origin, that is while H > 2 * tf and B > tw. For example, H = 100, tf = 10, tw = 8
            // and B = 50 satisfy both.
            item.Point1.X = 0;
            item.Point1.Y = 0;

            item.Point2.X = 0;
            item.Point2.Y = GetValue(Measurements, "H");

            item.Point3.X = GetValue(Measurements, "tw");
            item.Point3.Y = GetValue(Measurements, "H") - GetValue(Measurements, "tf");

            MeshTable.Add(item);

            item = new Triangle2D();

            item.Point1 = new Vector2();
            item.Point2 = new Vector2();
            item.Point3 = new Vector2();

            item.Point1.X = 0;
            item.Point1.Y = 0;

            item.Point2.X = GetValue(Measurements, "tw");
            item.Point2.Y = GetValue(Measurements, "H") - GetValue(Measurements, "tf");

            item.Point3.X = GetValue(Measurements, "tw");
            item.Point3.Y = GetValue(Measurements, "tf");

            MeshTable.Add(item);

            item = new Triangle2D();

            item.Point1 = new Vector2();
            item.Point2 = new Vector2();
            item.Point3 = new Vector2();

            item.Point1.X = 0;
            item.Point1.Y = 0;

            item.Point2.X = GetValue(Measurements, "tw");
            item.Point2.Y = GetValue(Measurements, "tf");

            item.Point3.X = GetValue(Measurements, "B");
            item.Point3.Y = GetValue(Measurements, "tf");

            MeshTable.Add(item);

            item = new Triangle2D();

            item.Point1 = new Vector2();
            item.Point2 = new Vector2();
            item.Point3 = new Vector2();

            item.Point1.X = 0;
            item.Point1.Y = 0;

            item.Point2.X = GetValue(Measurements, "B");
            item.Point2.Y = GetValue(Measurements, "tf");

            item.Point3.X = GetValue(Measurements, "B");
            item.Point3.Y = 0;

            MeshTable.Add(item);

            item = new Triangle2D();

            item.Point1 = new Vector2();
            item.Point2 = new Vector2();
            item.Point3 = new Vector2();

            // The last two straight triangles cover the top flange beyond the fan: the
            // quadrilateral (0, H), (B, H), (B, H - tf), (tw, H - tf), split along the diagonal
            // from (0, H) to (B, H - tf). Its edge from (0, H) to (tw, H - tf) is shared with the
            // fan's first triangle, so no gap is left over the top end of the web.
            item.Point1.X = 0;
            item.Point1.Y = GetValue(Measurements, "H");

            item.Point2.X = GetValue(Measurements, "B");
            item.Point2.Y = GetValue(Measurements, "H");

            item.Point3.X = GetValue(Measurements, "B");
            item.Point3.Y = GetValue(Measurements, "H") - GetValue(Measurements, "tf");

            MeshTable.Add(item);

            item = new Triangle2D();

            item.Point1 = new Vector2();
            item.Point2 = new Vector2();
            item.Point3 = new Vector2();

            item.Point1.X = 0;
            item.Point1.Y = GetValue(Measurements, "H");

            item.Point2.X = GetValue(Measurements, "B");
            item.Point2.Y = GetValue(Measurements, "H") - GetValue(Measurements, "tf");

            item.Point3.X = GetValue(Measurements, "tw");
            item.Point3.Y = GetValue(Measurements, "H") - GetValue(Measurements, "tf");

            MeshTable.Add(item);

            item = new Triangle2D();

            item.Point1 = new Vector2();
            item.Point2 = new Vector2();
            item.Point3 = new Vector2();

            Vector2 P1, P2;

            P1 = new Vector2();
            P2 = new Vector2();

            // P1 is the inner corner where the web face meets the bottom flange. P2 is the centre
            // of the fillet arc, offset by r along both axes into the open side of the corner.
            P1.X = GetValue(Measurements, "tw");
            P1.Y = GetValue(Measurements, "tf");

            P2.X = P1.X + GetValue(Measurements, "r");
            P2.Y = P1.Y + GetValue(Measurements, "r");

            // Splits the quarter arc into Prec equal steps of angle pi / (2 * Prec) and joins each
            // step to the corner P1, a fan that fills the area between the corner and the arc. At
            // angle 0 the arc point is (tw, tf + r) on the web face; at pi / 2 it is (tw + r, tf)
            // on the flange face. With Prec = 2 the points sit at 0, 45 and 90 degrees. If Prec is
            // zero or negative the loop is skipped and no fillet is added.
            for (int i = 1; i <= Prec; i++)
            {
                Vector2 P3 = new Vector2();
                Vector2 P4 = new Vector2();

                P3.X = P2.X - GetValue(Measurements, "r") * System.Math.Cos((i - 1) * System.Math.PI / (2 * Prec));
                P3.Y = P2.Y - GetValue(Measurements, "r") * System.Math.Sin((i - 1) * System.Math.PI / (2 * Prec));

                P4.X = P2.X - GetValue(Measurements, "r") * System.Math.Cos(i * System.Math.PI / (2 * Prec));
                P4.Y = P2.Y - GetValue(Measurements, "r") * System.Math.Sin(i * System.Math.PI / (2 * Prec));

                // Clones are stored rather than P1 itself, since the same P1 serves every
                // iteration and is moved to the top corner after this loop.
                item.Point1 = P1.Clone() as Vector2;
                item.Point2 = P3.Clone() as Vector2;
                item.Point3 = P4.Clone() as Vector2;

                MeshTable.Add(item);

                item = new Triangle2D();

                item.Point1 = new Vector2();
                item.Point2 = new Vector2();
                item.Point3 = new Vector2();

            }

            // The same construction is mirrored for the top flange. P1 becomes the corner under
            // the top flange and P2 lies r to the right of it and r below it. The arc then runs
            // from (tw, H - tf - r) on the web face to (tw + r, H - tf) on the flange.
            P1.X = GetValue(Measurements, "tw");
            P1.Y = GetValue(Measurements, "H") - GetValue(Measurements, "tf");

            P2.X = P1.X + GetValue(Measurements, "r");
            P2.Y = P1.Y - GetValue(Measurements, "r");

            for (int i = 1; i <= Prec; i++)
            {
                Vector2 P3 = new Vector2();
                Vector2 P4 = new Vector2();

                // The sine term is added here instead of subtracted, which keeps the arc points
                // between the centre P2 and the top flange. Both fillets fit without crossing each
                // other or the flange ends only while 2 * r <= H - 2 * tf and tw + r <= B.
                P3.X = P2.X - GetValue(Measurements, "r") * System.Math.Cos((i - 1) * System.Math.PI / (2 * Prec));
                P3.Y = P2.Y + GetValue(Measurements, "r") * System.Math.Sin((i - 1) * System.Math.PI / (2 * Prec));

                P4.X = P2.X - GetValue(Measurements, "r") * System.Math.Cos(i * System.Math.PI / (2 * Prec));
                P4.Y = P2.Y + GetValue(Measurements, "r") * System.Math.Sin(i * System.Math.PI / (2 * Prec));

                item.Point1 = P1.Clone() as Vector2;
                item.Point2 = P3.Clone() as Vector2;
                item.Point3 = P4.Clone() as Vector2;

                MeshTable.Add(item);

                item = new Triangle2D();

                item.Point1 = new Vector2();
                item.Point2 = new Vector2();
                item.Point3 = new Vector2();
            }

            return MeshTable;
        }

    }
}
