/*
 * Builds a fixed triangulation of an L-shaped cross-section from named measurements. The vertical
 * leg spans x 0..t and y 0..H, and the horizontal leg spans x 0..B and y 0..t. One outer corner at
 * each leg's end is rounded with radius r2, and the inner corner gets a fillet of radius r1. Eight
 * straight-edged triangles come first, then three fans of Prec triangles each approximate the
 * three quarter-circle arcs. Every vertex comes from GetValue results for H, B, t, r1 and r2, and
 * the triangles are returned in build order.
 */
using System;
using System.Collections.Generic;

using GalreTia.UBSM;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.General;

using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;

namespace GalreTia.UBSM.Tools
{
    public partial class LegacyMesher
    {
        #region Triangulation

        /// <summary>
        /// Returns 8 + 3 * Prec triangles. For example, Prec = 2 gives 14. If Prec is zero or
        /// negative, the three loops add nothing and only the eight straight triangles come back.
        /// </summary>
        private static List<Triangle2D> TriangulationSection6(List<Measurement> Measurements)
        {
            List<Triangle2D> Triangles = new List<Triangle2D>();
            
            // Each triangle gets its own Vector2 objects, because Vector2 is a reference type (the
            // later "as Vector2" casts require that). If point objects were shared, writing to the
            // next triangle's coordinates would move vertices of triangles already in the list.
            Triangle2D t = new Triangle2D();
            t.Point1 = new Vector2();
            t.Point2 = new Vector2();
            t.Point3 = new Vector2();

            //UL
            t.Point1.X = 0;
            // The first two triangles fan from (0,0) and (0,H) to the r2 arc centre at (t - r2, H
            // - r2). They leave the quarter-circle notch between (t - r2, H) and (t, H - r2) open
            // for the first arc fan.
            t.Point1.Y = 0;
            t.Point2.X = 0;
            t.Point2.Y = GetValue(Measurements, "H");
            t.Point3.X = GetValue(Measurements, "t") - GetValue(Measurements, "r2");
            t.Point3.Y = GetValue(Measurements, "H") - GetValue(Measurements, "r2");
            Triangles.Add(t);
            t = new Triangle2D();
            t.Point1 = new Vector2();
            t.Point2 = new Vector2();
            t.Point3 = new Vector2();
            t.Point1.X = 0;
            t.Point1.Y = GetValue(Measurements, "H");
            t.Point2.X = GetValue(Measurements, "t") - GetValue(Measurements, "r2");
            t.Point2.Y = GetValue(Measurements, "H");
            t.Point3.X = GetValue(Measurements, "t") - GetValue(Measurements, "r2");
            t.Point3.Y = GetValue(Measurements, "H") - GetValue(Measurements, "r2");
            Triangles.Add(t);
            // These two triangles close the rest of the vertical leg down to (t,t), the point
            // where the root fillet fan is anchored. With H = 100, t = 10 and r2 = 4, they span
            // (0,0), (6,96), (10,10) and (10,10), (6,96), (10,96).
            t = new Triangle2D();
            t.Point1 = new Vector2();
            t.Point2 = new Vector2();
            t.Point3 = new Vector2();
            t.Point1.X = 0;
            t.Point1.Y = 0;
            t.Point2.X = GetValue(Measurements, "t") - GetValue(Measurements, "r2");
            t.Point2.Y = GetValue(Measurements, "H") - GetValue(Measurements, "r2");
            t.Point3.X = GetValue(Measurements, "t");
            t.Point3.Y = GetValue(Measurements, "t");
            Triangles.Add(t);
            t = new Triangle2D();
            t.Point1 = new Vector2();
            t.Point2 = new Vector2();
            t.Point3 = new Vector2();
            t.Point1.X = GetValue(Measurements, "t");
            t.Point1.Y = GetValue(Measurements, "t");
            t.Point2.X = GetValue(Measurements, "t") - GetValue(Measurements, "r2");
            t.Point2.Y = GetValue(Measurements, "H") - GetValue(Measurements, "r2");
            t.Point3.X = GetValue(Measurements, "t");
            t.Point3.Y = GetValue(Measurements, "H") - GetValue(Measurements, "r2");
            Triangles.Add(t);

            //UR
            t = new Triangle2D();
            t.Point1 = new Vector2();
            t.Point2 = new Vector2();
            t.Point3 = new Vector2();
            // The horizontal leg mirrors the vertical one. The r2 arc centre sits at (B - r2, t -
            // r2), and the notch runs from (B - r2, t) to (B, t - r2). Two triangles reach back to
            // (t,t) so the legs meet without a gap.
            t.Point1.X = 0;
            t.Point1.Y = 0;
            t.Point2.X = GetValue(Measurements, "B");
            t.Point2.Y = 0;
            t.Point3.X = GetValue(Measurements, "B") - GetValue(Measurements, "r2");
            t.Point3.Y = GetValue(Measurements, "t") - GetValue(Measurements, "r2");
            Triangles.Add(t);
            t = new Triangle2D();
            t.Point1 = new Vector2();
            t.Point2 = new Vector2();
            t.Point3 = new Vector2();
            t.Point1.X = GetValue(Measurements, "B");
            t.Point1.Y = 0;
            t.Point2.X = GetValue(Measurements, "B") - GetValue(Measurements, "r2");
            t.Point2.Y = GetValue(Measurements, "t") - GetValue(Measurements, "r2");
            t.Point3.X = GetValue(Measurements, "B");
            t.Point3.Y = GetValue(Measurements, "t") - GetValue(Measurements, "r2");
            Triangles.Add(t);
            t = new Triangle2D();
            t.Point1 = new Vector2();
            t.Point2 = new Vector2();
            t.Point3 = new Vector2();
            t.Point1.X = 0;
            t.Point1.Y = 0;
            t.Point2.X = GetValue(Measurements, "t");
            t.Point2.Y = GetValue(Measurements, "t");
            t.Point3.X = GetValue(Measurements, "B") - GetValue(Measurements, "r2");
            t.Point3.Y = GetValue(Measurements, "t") - GetValue(Measurements, "r2");
            Triangles.Add(t);
            t = new Triangle2D();
            t.Point1 = new Vector2();
            t.Point2 = new Vector2();
            t.Point3 = new Vector2();
            t.Point1.X = GetValue(Measurements, "t");
            t.Point1.Y = GetValue(Measurements, "t");
            t.Point2.X = GetValue(Measurements, "B") - GetValue(Measurements, "r2");
            t.Point2.Y = GetValue(Measurements, "t");
            t.Point3.X = GetValue(Measurements, "B") - GetValue(Measurements, "r2");
            t.Point3.Y = GetValue(Measurements, "t") - GetValue(Measurements, "r2");
            Triangles.Add(t);

            //Quadrant circles
            t = new Triangle2D();
            t.Point1 = new Vector2();
            t.Point2 = new Vector2();
            t.Point3 = new Vector2();

            // Q is one object reused as the centre of all three fans. It is overwritten before
            // each loop, which is why each triangle stores a clone of Q instead of Q itself.
            Vector2 Q = new Vector2();
            Vector2 P1;
            Vector2 P2;

            Q.X = GetValue(Measurements, "t") - GetValue(Measurements, "r2");
            Q.Y = GetValue(Measurements, "H") - GetValue(Measurements, "r2");

            // Step i covers the angle range (i-1)·π/(2·Prec) to i·π/(2·Prec), so Prec steps sweep
            // exactly a quarter turn. Sine drives X and cosine drives Y, so the sweep starts
            // straight above Q at angle 0 and ends straight to its right.
            for (int i = 1; i <= Prec; i++)
            {
                P1 = new Vector2();
                P2 = new Vector2();

                // Example with Q = (6,96), r2 = 4 and Prec = 2. Step 1 runs from (6,100) to (6 +
                // 4·0.707, 96 + 2.83) = (8.83, 98.83). Step 2 ends at (10,96), which closes the
                // notch left by the straight triangles.
                P1.X = Q.X + GetValue(Measurements, "r2") * System.Math.Sin((((double)i - 1.0) * System.Math.PI) / (2.0 * Prec));
                P1.Y = Q.Y + GetValue(Measurements, "r2") * System.Math.Cos((((double)i - 1.0) * System.Math.PI) / (2.0 * Prec));

                P2.X = Q.X + GetValue(Measurements, "r2") * System.Math.Sin((((double)i - 0.0) * System.Math.PI) / (2.0 * Prec));
                P2.Y = Q.Y + GetValue(Measurements, "r2") * System.Math.Cos((((double)i - 0.0) * System.Math.PI) / (2.0 * Prec));

                t.Point1 = Q.Clone() as Vector2;
                t.Point2 = P1.Clone() as Vector2;
                t.Point3 = P2.Clone() as Vector2;

                Triangles.Add(t);

                // A new triangle with new points is created after each Add. Without it, the next
                // iteration's writes would land on the triangle just stored.
                t = new Triangle2D();
                t.Point1 = new Vector2();
                t.Point2 = new Vector2();
                t.Point3 = new Vector2();
            }

            //UR
            Q.X = GetValue(Measurements, "B") - GetValue(Measurements, "r2");
            // The same quarter sweep around the horizontal leg's r2 centre runs from (B - r2, t)
            // to (B, t - r2).
            Q.Y = GetValue(Measurements, "t") - GetValue(Measurements, "r2");

            for (int i = 1; i <= Prec; i++)
            {
                P1 = new Vector2();
                P2 = new Vector2();

                P1.X = Q.X + GetValue(Measurements, "r2") * System.Math.Sin((((double)i - 1.0) * System.Math.PI) / (2.0 * Prec));
                P1.Y = Q.Y + GetValue(Measurements, "r2") * System.Math.Cos((((double)i - 1.0) * System.Math.PI) / (2.0 * Prec));

                P2.X = Q.X + GetValue(Measurements, "r2") * System.Math.Sin((((double)i - 0.0) * System.Math.PI) / (2.0 * Prec));
                P2.Y = Q.Y + GetValue(Measurements, "r2") * System.Math.Cos((((double)i - 0.0) * System.Math.PI) / (2.0 * Prec));

                t.Point1 = Q.Clone() as Vector2;
                t.Point2 = P1.Clone() as Vector2;
                t.Point3 = P2.Clone() as Vector2;

                Triangles.Add(t);

                t = new Triangle2D();
                t.Point1 = new Vector2();
                t.Point2 = new Vector2();
                t.Point3 = new Vector2();
            }
            
            //Mid circle
            Q.X = GetValue(Measurements, "t");
            Q.Y = GetValue(Measurements, "t");

            // This fan is anchored at the inner corner (t,t), not at the arc's centre. Its
            // triangles fill the area between that corner and the fillet curve.
            for (int i = 1; i <= Prec; i++)
            {
                P1 = new Vector2();
                P2 = new Vector2();

                // The arc's centre is (t + r1, t + r1), and subtracting the sine and cosine terms
                // sweeps it from (t + r1, t) to (t, t + r1). With t = 10, r1 = 8 and Prec = 2, the
                // middle point is (18 - 5.66, 18 - 5.66) = (12.34, 12.34).
                P1.X = Q.X + GetValue(Measurements, "r1") - GetValue(Measurements, "r1") * System.Math.Sin((((double)i - 1.0) * System.Math.PI) / (2.0 * Prec));
                P1.Y = Q.Y + GetValue(Measurements, "r1") - GetValue(Measurements, "r1") * System.Math.Cos((((double)i - 1.0) * System.Math.PI) / (2.0 * Prec));

                P2.X = Q.X + GetValue(Measurements, "r1") - GetValue(Measurements, "r1") * System.Math.Sin((((double)i - 0.0) * System.Math.PI) / (2.0 * Prec));
                P2.Y = Q.Y + GetValue(Measurements, "r1") - GetValue(Measurements, "r1") * System.Math.Cos((((double)i - 0.0) * System.Math.PI) / (2.0 * Prec));

                t.Point1 = Q.Clone() as Vector2;
                t.Point2 = P1.Clone() as Vector2;
                t.Point3 = P2.Clone() as Vector2;

                Triangles.Add(t);

                t = new Triangle2D();
                t.Point1 = new Vector2();
                t.Point2 = new Vector2();
                t.Point3 = new Vector2();
            }

            // The order is: the four vertical-leg triangles, the four horizontal-leg triangles,
            // then the r2 fan at the vertical leg, the r2 fan at the horizontal leg and the r1
            // fan.
            return Triangles;
        }

        #endregion
    }
    
}
