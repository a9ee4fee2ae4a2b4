/*
 * Builds lists of 2D triangles for two cross-section shapes from named measurements read through
 * GetValue. The shapes are an I-shaped section with two flanges, a web and four rounded fillets,
 * and a trapezoid. Each method starts with an empty list, fills each rectangular part with two
 * triangles and each fillet with a fan of Prec triangles, then returns the list. Later triangles
 * take vertices from earlier list entries by index, so the order in which triangles are added is
 * part of how the result is built. Both shapes have their bottom edge at y = 0 and center the top
 * width over the bottom width.
 */
using System;
using System.Collections.Generic;

using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;

using GalreTia.UBSM.Physical;

namespace GalreTia.UBSM.Tools
{
    /// <summary>
    /// Create triangulation that's based on mesher.oct
    /// </summary>
    public partial class LegacyMesher
    {
        #region Method
        /// <summary>
        /// Builds the I-shaped section. Entries 0 to 5 are two triangles each for the bottom
        /// flange, the web and the top flange, followed by four fillet fans of Prec triangles each,
        /// so a positive Prec gives 6 + 4·Prec triangles. If Prec is zero or less, the fillet loops
        /// add nothing.
        /// </summary>
        private static List<Triangle2D> TriangulationSection16(List<Measurement> Measurements)
        {
            List<Triangle2D> result = new List<Triangle2D>();

            Triangle2D t1 = new Triangle2D();

            t1.Point1 = new Vector2();
            t1.Point2 = new Vector2();
            t1.Point3 = new Vector2();

            Vector2 p0 = new Vector2();

            // p0 is the bottom-left corner of the bottom flange. It moves right only when the top
            // flange is wider, which puts the wider flange at x = 0. With Bt = 300 and Bb = 200,
            // p0.X = 50 and the top flange starts at 50 + 100 − 150 = 0.
            if (GetValue(Measurements, "Bt") > GetValue(Measurements, "Bb"))
            {
                p0.X = (GetValue(Measurements, "Bt") - GetValue(Measurements, "Bb")) / 2;
            }
            else
            {
                p0.X = 0;
            }
            p0.Y = 0;


            // The first bottom-flange triangle uses the bottom-left corner, the top-left corner
            // (tfb higher) and the bottom-right corner (Bb further right).
            t1.Point1.X = p0.X;
            t1.Point1.Y = p0.Y;

            t1.Point2 = t1.Point1.Clone() as Vector2;
            t1.Point2.Y += GetValue(Measurements, "tfb");

            t1.Point3 = t1.Point1.Clone() as Vector2;
            t1.Point3.X += GetValue(Measurements, "Bb");

            result.Add(t1);

            t1 = new Triangle2D();

            t1.Point1 = new Vector2();
            t1.Point2 = new Vector2();
            t1.Point3 = new Vector2();

            // This triangle reuses result[0]'s bottom-right and top-left vertices and adds the
            // top-right corner, closing the flange rectangle along that diagonal.
            t1.Point1 = result[0].Point3.Clone() as Vector2;
            t1.Point2 = result[0].Point2.Clone() as Vector2;

            t1.Point3 = t1.Point1.Clone() as Vector2;
            t1.Point3.Y += GetValue(Measurements, "tfb");

            result.Add(t1);

            t1 = new Triangle2D();

            t1.Point1 = new Vector2();
            t1.Point2 = new Vector2();
            t1.Point3 = new Vector2();

            // The web starts on top of the bottom flange, offset by (Bb − tw)/2 so that it is
            // centered on it. Its height, H − tfb − tft, reaches the underside of the top flange.
            t1.Point1.X = p0.X + (GetValue(Measurements, "Bb") - GetValue(Measurements, "tw")) / 2;
            t1.Point1.Y = p0.Y + GetValue(Measurements, "tfb");

            t1.Point2 = t1.Point1.Clone() as Vector2;
            t1.Point2.Y += GetValue(Measurements, "H") - GetValue(Measurements, "tfb") - GetValue(Measurements, "tft");

            t1.Point3 = t1.Point1.Clone() as Vector2;
            t1.Point3.X += GetValue(Measurements, "tw");

            result.Add(t1);

            t1 = new Triangle2D();

            t1.Point1 = new Vector2();
            t1.Point2 = new Vector2();
            t1.Point3 = new Vector2();

            // Closes the web rectangle with result[2]'s bottom-right and top-left vertices plus
            // the top-right corner.
            t1.Point1 = result[2].Point3.Clone() as Vector2;
            t1.Point2 = result[2].Point2.Clone() as Vector2;

            t1.Point3 = t1.Point2.Clone() as Vector2;
            t1.Point3.X += GetValue(Measurements, "tw");

            result.Add(t1);

            t1 = new Triangle2D();

            t1.Point1 = new Vector2();
            t1.Point2 = new Vector2();
            t1.Point3 = new Vector2();

            // The top flange's bottom-left corner is at height H − tft, offset from p0 by (Bb −
            // Bt)/2 to center it over the bottom flange. With Bb = 300 and Bt = 200 it starts at x
            // = 50.
            t1.Point1.X = p0.X + GetValue(Measurements, "Bb") / 2 - GetValue(Measurements, "Bt") / 2;
            t1.Point1.Y = p0.Y + GetValue(Measurements, "H") - GetValue(Measurements, "tft");

            t1.Point2 = t1.Point1.Clone() as Vector2;
            t1.Point2.Y += GetValue(Measurements, "tft");

            t1.Point3 = t1.Point1.Clone() as Vector2;
            t1.Point3.X += GetValue(Measurements, "Bt");

            result.Add(t1);


            t1 = new Triangle2D();

            t1.Point1 = new Vector2();
            t1.Point2 = new Vector2();
            t1.Point3 = new Vector2();

            // Closes the top flange with vertices from result[4], so entries 0 to 5 must keep this
            // order.
            t1.Point1 = result[4].Point3.Clone() as Vector2;
            t1.Point2 = result[4].Point2.Clone() as Vector2;

            t1.Point3 = t1.Point2.Clone() as Vector2;
            t1.Point3.X += GetValue(Measurements, "Bt");

            result.Add(t1);

            t1 = new Triangle2D();

            t1.Point1 = new Vector2();
            t1.Point2 = new Vector2();
            t1.Point3 = new Vector2();

            //brb  orrb  up rb
            Vector2 c1 = new Vector2();
            // c1 is the apex of each fan, the web corner where web and flange meet, and c2 is the
            // center of that corner's fillet arc. Both are shifted from their previous values from
            // one fillet to the next, so the four fillet blocks must run in this order.
            Vector2 c2 = new Vector2();

            #region rb
            // For the bottom-left fillet, c1 is the web's bottom-left corner and c2 lies rb to the
            // left of it and rb above it.
            c1.X = p0.X + (GetValue(Measurements, "Bb") - GetValue(Measurements, "tw")) / 2;
            c1.Y = p0.Y + GetValue(Measurements, "tfb");

            c2.X = c1.X - GetValue(Measurements, "rb");
            c2.Y = c1.Y + GetValue(Measurements, "rb");

            // The angle runs from 0 to π/2 in Prec equal steps. The point (c2.X + rb·sin, c2.Y −
            // rb·cos) moves from (c1.X − rb, c1.Y) on the flange top to (c1.X, c1.Y + rb) on the
            // web face. Each step adds triangle c1, p1, p2.
            for (int i = 1; i <= Prec; i++)
            {
                Vector2 p1 = new Vector2();
                Vector2 p2 = new Vector2();

                p1.X = c2.X + GetValue(Measurements, "rb") * System.Math.Sin(((i - 1) * System.Math.PI) / ((2) * Prec));
                p1.Y = c2.Y - GetValue(Measurements, "rb") * System.Math.Cos(((i - 1) * System.Math.PI) / ((2) * Prec));

                p2.X = c2.X + GetValue(Measurements, "rb") * System.Math.Sin((i * System.Math.PI) / ((2) * Prec));
                p2.Y = c2.Y - GetValue(Measurements, "rb") * System.Math.Cos((i * System.Math.PI) / ((2) * Prec));

                t1.Point1 = c1.Clone() as Vector2;
                t1.Point2 = p1.Clone() as Vector2;
                t1.Point3 = p2.Clone() as Vector2;

                result.Add(t1);

                t1 = new Triangle2D();

                t1.Point1 = new Vector2();
                t1.Point2 = new Vector2();
                t1.Point3 = new Vector2();
            }

            //orb
            c1.X = c1.X + GetValue(Measurements, "tw");
            // Moves to the bottom-right corner. c1 shifts right by tw and c2 by 2·rb + tw, which
            // puts c2 rb to the right of the new c1. Subtracting the sine term mirrors the arc,
            // which now runs from (c1.X + rb, c1.Y) to (c1.X, c1.Y + rb).
            c2.X = c2.X + 2 * GetValue(Measurements, "rb") + GetValue(Measurements, "tw");

            for (int i = 1; i <= Prec; i++)
            {
                Vector2 p1 = new Vector2();
                Vector2 p2 = new Vector2();

                p1.X = c2.X - GetValue(Measurements, "rb") * System.Math.Sin(((i - 1) * System.Math.PI) / ((2) * Prec));
                p1.Y = c2.Y - GetValue(Measurements, "rb") * System.Math.Cos(((i - 1) * System.Math.PI) / ((2) * Prec));

                p2.X = c2.X - GetValue(Measurements, "rb") * System.Math.Sin((i * System.Math.PI) / ((2) * Prec));
                p2.Y = c2.Y - GetValue(Measurements, "rb") * System.Math.Cos((i * System.Math.PI) / ((2) * Prec));

                t1.Point1 = c1.Clone() as Vector2;
                t1.Point2 = p1.Clone() as Vector2;
                t1.Point3 = p2.Clone() as Vector2;

                result.Add(t1);

                t1 = new Triangle2D();

                t1.Point1 = new Vector2();
                t1.Point2 = new Vector2();
                t1.Point3 = new Vector2();
            }
            #endregion

            //above rb
            #region rt

            c1.Y = c1.Y + GetValue(Measurements, "H") - GetValue(Measurements, "tfb") - GetValue(Measurements, "tft");
            // Moves up to the web's top-right corner. c1 rises by the web height to H − tft above
            // p0.Y, and c2.Y changes from tfb + rb to H − tft − rt, which is rt below the new c1.
            c2.Y = c2.Y + GetValue(Measurements, "H") - GetValue(Measurements, "tfb") - GetValue(Measurements, "tft") - GetValue(Measurements, "rb") - GetValue(Measurements, "rt");

            // c2.X changes from c1.X + rb to c1.X + rt, so this fillet uses radius rt. With the
            // +cos term the arc runs from (c1.X + rt, c1.Y) under the top flange down to (c1.X,
            // c1.Y − rt) on the web.
            c2.X = c2.X - GetValue(Measurements, "rb") + GetValue(Measurements, "rt");

            for (int i = 1; i <= Prec; i++)
            {
                Vector2 p1 = new Vector2();
                Vector2 p2 = new Vector2();

                p1.X = c2.X - GetValue(Measurements, "rt") * System.Math.Sin(((i - 1) * System.Math.PI) / ((2) * Prec));
                p1.Y = c2.Y + GetValue(Measurements, "rt") * System.Math.Cos(((i - 1) * System.Math.PI) / ((2) * Prec));

                p2.X = c2.X - GetValue(Measurements, "rt") * System.Math.Sin((i * System.Math.PI) / ((2) * Prec));
                p2.Y = c2.Y + GetValue(Measurements, "rt") * System.Math.Cos((i * System.Math.PI) / ((2) * Prec));

                t1.Point1 = c1.Clone() as Vector2;
                t1.Point2 = p1.Clone() as Vector2;
                t1.Point3 = p2.Clone() as Vector2;

                result.Add(t1);

                t1 = new Triangle2D();

                t1.Point1 = new Vector2();
                t1.Point2 = new Vector2();
                t1.Point3 = new Vector2();
            }


            //upt
            c1.X = c1.X - GetValue(Measurements, "tw");
            // Moves to the top-left corner. c1 shifts left by tw, and c2 shifts by 2·rt + tw to rt
            // left of the new c1. The arc runs from (c1.X − rt, c1.Y) to (c1.X, c1.Y − rt).
            c2.X = c2.X - 2 * GetValue(Measurements, "rt") - GetValue(Measurements, "tw");

            for (int i = 1; i <= Prec; i++)
            {
                Vector2 p1 = new Vector2();
                Vector2 p2 = new Vector2();

                p1.X = c2.X + GetValue(Measurements, "rt") * System.Math.Sin(((i - 1) * System.Math.PI) / ((2) * Prec));
                p1.Y = c2.Y + GetValue(Measurements, "rt") * System.Math.Cos(((i - 1) * System.Math.PI) / ((2) * Prec));

                p2.X = c2.X + GetValue(Measurements, "rt") * System.Math.Sin((i * System.Math.PI) / ((2) * Prec));
                p2.Y = c2.Y + GetValue(Measurements, "rt") * System.Math.Cos((i * System.Math.PI) / ((2) * Prec));

                t1.Point1 = c1.Clone() as Vector2;
                t1.Point2 = p1.Clone() as Vector2;
                t1.Point3 = p2.Clone() as Vector2;

                result.Add(t1);

                t1 = new Triangle2D();

                t1.Point1 = new Vector2();
                t1.Point2 = new Vector2();
                t1.Point3 = new Vector2();
            }
            
            #endregion

            return result;
        }

        /// <summary>
        /// Builds a trapezoid of height H with bottom width Bb at y = 0 and top width Bt, split
        /// along one diagonal into two triangles.
        /// </summary>
        private static List<Triangle2D> TriangulationSection25(List<Measurement> Measurements)
        {
            List<Triangle2D> result = new List<Triangle2D>();

            Triangle2D t1 = new Triangle2D();

            t1.Point1 = new Vector2();
            t1.Point2 = new Vector2();
            t1.Point3 = new Vector2();

           

            if (GetValue(Measurements, "Bb") > GetValue(Measurements, "Bt"))
            {
                t1.Point1.X = (GetValue(Measurements, "Bb") - GetValue(Measurements, "Bt")) / 2;
                t1.Point1.Y = 0;
            }
            else
            {
                t1.Point1.X = 0;
                t1.Point1.Y = 0;
            }

            // The top-left vertex is offset from the bottom-left by (Bb − Bt)/2, which centers the
            // top over the bottom. With Bb = 6 and Bt = 10, Point1.X = 0 and Point2.X = −2, so the
            // top spans −2 to 8. With Bb = 10 and Bt = 6, Point1.X = 2 and the top spans 4 to 10.
            t1.Point2.X = t1.Point1.X - (GetValue(Measurements, "Bt") - GetValue(Measurements, "Bb")) / 2;
            t1.Point2.Y = t1.Point1.Y + GetValue(Measurements, "H");

            t1.Point3.X = t1.Point1.X + GetValue(Measurements, "Bb");
            t1.Point3.Y = t1.Point1.Y;

            result.Add(t1);

            t1 = new Triangle2D();
            t1.Point1 = new Vector2();
            t1.Point2 = new Vector2();
            t1.Point3 = new Vector2();

            // The second triangle reuses the first one's bottom-right and top-left vertices and
            // adds the top-right vertex at Point2.X + Bt.
            t1.Point1.X = result[0].Point3.X;
            t1.Point1.Y = result[0].Point3.Y;

            t1.Point2.X = result[0].Point2.X;
            t1.Point2.Y = result[0].Point2.Y;

            t1.Point3.X = t1.Point2.X + GetValue(Measurements, "Bt");
            t1.Point3.Y = t1.Point2.Y;

            result.Add(t1);

            t1 = new Triangle2D();
            t1.Point1 = new Vector2();
            t1.Point2 = new Vector2();
            t1.Point3 = new Vector2();
            
            return result;
        }  

        #endregion
    }
}
