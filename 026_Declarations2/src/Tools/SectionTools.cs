/*
 * Computes two shear factors, lambdaU and lambdaV, for I-like, trapezoidal, rounded rectangular
 * hollow, triangular hollow and L-shaped cross-sections given by their dimensions. Each shape
 * method describes the section twice: once as rectangles and right triangles whose area moments
 * are summed in SectionProperties to find the centroid and principal axes, and once as corner
 * points that are moved into that centroidal principal frame and grouped into Rectangle and
 * Triangle pieces. DetermineLambdas then sweeps straight cuts across the pieces along each
 * principal direction, and DetermineLambda rates each cut as first moment times area over width
 * times principal moment; the largest value per direction is kept. The two sweeps run concurrently
 * and only read the shared piece lists. DetermineShearFactorRHS uses a closed formula instead of
 * the sweep.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GalreTia.Math.LinAlg;

namespace Declarations2.Tools
{
    using Math = System.Math;
    /// <summary>
    /// Contains helper methods to determine shear factors of cross-sections
    /// </summary>
    public static class SectionTools
    {
        /// <summary>
        /// Threshold below which a size, radius, side-direction denominator or cut width counts as
        /// zero; every EXISTS_ and RADIUS_ flag compares against it.
        /// </summary>
        private const double eps = 1.0e-12;
        /// <summary>
        /// Multiplies a radius at a 90-degree corner to give the leg length of the right triangle
        /// used for that corner, both in the moment sums and in the cut pieces.
        /// </summary>
        private const double tr_eq90 = 0.655136;
        /// <summary>
        /// Same role as tr_eq90 for the 60-degree corners of the triangular hollow section.
        /// </summary>
        private const double tr_eq60 = 1.257617;

        /// <summary>
        /// Main B×H rectangle spans y 0..H and z c..c+B; optional c×d sits at z 0..c, y 0..d, e×f
        /// at z c−e..c along the top, a×b at the top past c+B, g×h at the bottom past c+B. A part
        /// exists only when both of its sizes exceed eps, so passing zeros drops it; B and H are
        /// required.
        /// </summary>
        public static void DetermineShearFactorGeneralI(
            out double lambdaU, out double lambdaV, 
            double B, double H, double a = 0, double b = 0, double c = 0, double d = 0, double e = 0, double f = 0, double g = 0, double h = 0)
        {
            // The flags are independent, so any subset of the four outer parts may be present.
            bool EXISTS_PART1 = (c > eps && d > eps);
            bool EXISTS_PART2 = (B > eps && H > eps);
            bool EXISTS_PART3 = (a > eps && b > eps);
            bool EXISTS_PART4 = (g > eps && h > eps);
            bool EXISTS_PART5 = (e > eps && f > eps);

            if (!EXISTS_PART2)
            {
                throw new ArgumentOutOfRangeException("You must provide non-zero B,H");
            }

            // A lone rectangle needs no sweep: at its centroid S·A/(t·I) is
            // (b·h²/8)·(b·h)/(b·b·h³/12) = 1.5, the same value DetermineLambda gives there.
            if (!EXISTS_PART1 && !EXISTS_PART3 && !EXISTS_PART4 && !EXISTS_PART5)
            {
                lambdaU = 1.5;
                lambdaV = 1.5;
                return;
            }

            
            // Each call adds a part's area and moments from its size and centroid (y, z). These
            // calls must describe the same parts as the rectangles built from P below, since the
            // sums fix the axes and the points fix the cut geometry.
            SectionProperties props = new SectionProperties();
            if (EXISTS_PART1)
            {
                AddRectangleToCharacteristics(props, c, d, 0.5 * d, 0.5 * c);
            }
            // Always added; its centroid is at y = H/2 and z = c + B/2, e.g. c = 10, B = 5 gives z
            // = 12.5.
            AddRectangleToCharacteristics(props, B, H, 0.5 * H, c + 0.5 * B);
            if (EXISTS_PART3)
            {
                AddRectangleToCharacteristics(props, a, b, H - 0.5 * b, c + B + 0.5 * a);
            }
            if (EXISTS_PART4)
            {
                AddRectangleToCharacteristics(props, g, h, 0.5 * h, c + B + 0.5 * g);
            }
            if (EXISTS_PART5)
            {
                // With e larger than c this part reaches negative z; the sums accept any sign of
                // coordinates.
                AddRectangleToCharacteristics(props, e, f, H - 0.5 * f, c - 0.5 * e);
            }
            
            // Read only after every part is added, because the matrix is derived from the
            // accumulated sums and would otherwise describe a partial section.
            var R = props.RotationMatrix;
            var P = new Vector2[17];
            // P[0] keeps the centroid in the original frame; the loop below starts at 1, so it is
            // never moved, and DetermineLambdas also skips it.
            P[00] = new Vector2(props.yG, props.zG);
            // Corner points in the original (y, z) frame, indexed as the rectangles below use
            // them.
            P[01] = new Vector2(H, c + B + a); P[02] = new Vector2(H, c); P[03] = new Vector2(d, c);
            P[04] = new Vector2(d, 0); P[05] = new Vector2(0, 0); P[06] = new Vector2(0, c + B); P[07] = new Vector2(H - b, c + B);
            P[08] = new Vector2(H - b, c + B + a); P[09] = new Vector2(H, c + B); P[10] = new Vector2(0, c);
            P[11] = new Vector2(H, c - e); P[12] = new Vector2(H - f, c - e); P[13] = new Vector2(H - f, c);
            P[14] = new Vector2(0, c + B + g); P[15] = new Vector2(h, c + B + g); P[16] = new Vector2(h, c + B);
            // Shifts each corner so the centroid becomes the origin, then rotates it; afterwards X
            // and Y are coordinates along the two principal axes, which is what the U and V sweeps
            // scan.
            for (int i = 1; i < P.Length; i++)
            {
                var p = (R * (P[i] - P[0])) as Vector;
                P[i] = new Vector2(p[0], p[1]);
            }

            // Each rectangle lists its corners in order round its outline, which IntersectionData
            // relies on to pair up sides.
            List<Rectangle> rects = new List<Rectangle>();
            if (EXISTS_PART1)
            {
                rects.Add(new Rectangle(P[3], P[4], P[5], P[10]));
            }
            // Main rectangle: (H, c+B), (H, c), (0, c), (0, c+B).
            rects.Add(new Rectangle(P[9], P[2], P[10], P[6]));
            if (EXISTS_PART3)
            {
                rects.Add(new Rectangle(P[1], P[9], P[7], P[8]));
            }
            if (EXISTS_PART4)
            {
                rects.Add(new Rectangle(P[15], P[16], P[6], P[14]));
            }
            if (EXISTS_PART5)
            {
                rects.Add(new Rectangle(P[2], P[11], P[12], P[13]));
            }

            // This shape has no triangles, so null is passed and DetermineLambda skips that list.
            DetermineLambdas(out lambdaU, out lambdaV, rects, null, props.A, props.Iu, props.Iv, P);
        }

        /// <summary>
        /// Main B×H rectangle spans z g..g+B, so g is both the width of the lower-left part and the
        /// offset of the web. Parts: a×b upper right, c×d upper left, e×f lower right, g×h lower
        /// left; r1..r4 add fillet triangles at the four corners where a part meets the main
        /// rectangle.
        /// </summary>
        public static void DetermineShearFactorArbitraryI(
            out double lambdaU, out double lambdaV, double B, double H,
            double a = 0, double b = 0, double c = 0, double d = 0,
            double e = 0, double f = 0, double g = 0, double h = 0,
            double r1 = 0, double r2 = 0, double r3 = 0, double r4 = 0)            
        {
            bool EXISTS_PART1 = (a > eps && b > eps);
            bool EXISTS_PART2 = (B > eps && H > eps);            
            bool EXISTS_PART3 = (c > eps && d > eps);
            bool EXISTS_PART4 = (e > eps && f > eps);
            bool EXISTS_PART5 = (g > eps && h > eps);

            // A radius counts only above eps; fillets are added whether or not the neighbouring
            // part exists.
            bool RADIUS_1 = r1 > eps;
            bool RADIUS_2 = r2 > eps;
            bool RADIUS_3 = r3 > eps;
            bool RADIUS_4 = r4 > eps;

            if (!EXISTS_PART2)
            {
                throw new ArgumentException("section needs width and height");
            }

            // The 1.5 shortcut needs every part and every radius absent, leaving a plain
            // rectangle.
            if (!EXISTS_PART1 && !EXISTS_PART3 && !EXISTS_PART4 && !EXISTS_PART5 &&
                !RADIUS_1 && !RADIUS_2 && !RADIUS_3 && !RADIUS_4)
            {
                lambdaU = 1.5;
                lambdaV = 1.5;
                return;
            }

            SectionProperties props = new SectionProperties();
            if (EXISTS_PART1)
            {
                AddRectangleToCharacteristics(props, a, b, H - 0.5 * b, g + B + 0.5 * a);
            }
            AddRectangleToCharacteristics(props, B, H, 0.5 * H, g + 0.5 * B);
            if (EXISTS_PART3)
            {
                AddRectangleToCharacteristics(props, c, d, H - 0.5 * d, g - 0.5 * c);
            }
            if (EXISTS_PART4)
            {
                AddRectangleToCharacteristics(props, e, f, 0.5 * f, g + B + 0.5 * e);
            }
            if (EXISTS_PART5)
            {
                AddRectangleToCharacteristics(props, g, h, 0.5 * h, 0.5 * g);
            }
            // Each fillet is a right triangle with legs tr_eq90·r whose right angle sits in the
            // corner; its centroid lies a third of a leg from that corner. For r1 = 10 the legs
            // are 6.55136 and the centroid is about 2.18 from (H−b, g+B) along each axis.
            if (RADIUS_1)
            {
                AddTriangleToCharacteristics(props, tr_eq90 * r1, tr_eq90 * r1, H - b - tr_eq90 * r1 / 3, g + B + tr_eq90 * r1 / 3);
            }
            if (RADIUS_2)
            {
                // yzPos false marks the mirrored orientation, which flips the sign of the
                // triangle's own product-of-inertia term.
                AddTriangleToCharacteristics(props, tr_eq90 * r2, tr_eq90 * r2, H - d - tr_eq90 * r2 / 3, g - tr_eq90 * r2 / 3, false);
            }
            if (RADIUS_3)
            {
                AddTriangleToCharacteristics(props, tr_eq90 * r3, tr_eq90 * r3, f + tr_eq90 * r3 / 3, g + B + tr_eq90 * r3 / 3, false);
            }
            if (RADIUS_4)
            {
                AddTriangleToCharacteristics(props, tr_eq90 * r4, tr_eq90 * r4, h + tr_eq90 * r4 / 3, g - tr_eq90 * r4 / 3);
            }

            var R = props.RotationMatrix;
            var P = new Vector2[25];
            P[00] = new Vector2(props.yG, props.zG);
            // Besides part corners, the list holds the leg ends of each fillet (P6, P8, P9, P11,
            // P18, P20, P21, P23).
            P[01] = new Vector2(H, g + B + a); P[02] = new Vector2(H, g + B); P[03] = new Vector2(H, g); P[04] = new Vector2(H, g - c);
            P[05] = new Vector2(H - d, g - c); P[06] = new Vector2(H - d, g - tr_eq90 * r2); P[07] = new Vector2(H - d, g);
            P[08] = new Vector2(H - d - tr_eq90 * r2, g); P[09] = new Vector2(h + tr_eq90 * r4, g); P[10] = new Vector2(h, g);
            P[11] = new Vector2(h, g - tr_eq90 * r4); P[12] = new Vector2(h, 0); P[13] = new Vector2(0, 0); P[14] = new Vector2(0, g);
            P[15] = new Vector2(0, g + B); P[16] = new Vector2(0, g + B + e); P[17] = new Vector2(f, g + B + e); P[18] = new Vector2(f, g + B + tr_eq90 * r3);
            P[19] = new Vector2(f, g + B); P[20] = new Vector2(f + tr_eq90 * r3, g + B); P[21] = new Vector2(H - b - tr_eq90 * r1, g + B);
            P[22] = new Vector2(H - b, g + B); P[23] = new Vector2(H - b, g + B + tr_eq90 * r1); P[24] = new Vector2(H - b, g + B + a);
            for (int i = 1; i < P.Length; i++)
            {
                var p = (R * (P[i] - P[0])) as Vector;
                P[i] = new Vector2(p[0], p[1]);
            }

            List<Rectangle> rects = new List<Rectangle>();
            if (EXISTS_PART1)
            {
                rects.Add(new Rectangle(P[1], P[2], P[22], P[24]));
            }
            rects.Add(new Rectangle(P[2], P[3], P[14], P[15]));
            if (EXISTS_PART3)
            {
                rects.Add(new Rectangle(P[3], P[4], P[5], P[7]));
            }
            if (EXISTS_PART4)
            {
                rects.Add(new Rectangle(P[17], P[19], P[15], P[16]));
            }
            if (EXISTS_PART5)
            {
                rects.Add(new Rectangle(P[10], P[12], P[13], P[14]));
            }

            // Each fillet triangle joins its two leg ends and the corner between them, matching
            // the triangles added to props above.
            List<Triangle> tris = new List<Triangle>();
            if (RADIUS_1)
            {
                tris.Add(new Triangle(P[23], P[22], P[21]));
            }
            if (RADIUS_2)
            {
                tris.Add(new Triangle(P[7], P[6], P[8]));
            }
            if (RADIUS_3)
            {
                tris.Add(new Triangle(P[18], P[20], P[19]));
            }
            if (RADIUS_4)
            {
                tris.Add(new Triangle(P[9], P[11], P[10]));
            }

            // Both pieces lists are passed; DetermineLambda adds a piece's width and moment unless
            // it is marked negative.
            DetermineLambdas(out lambdaU, out lambdaV, rects, tris, props.A, props.Iu, props.Iv, P);
        }

        
        /// <summary>
        /// Section symmetric about z = 0: width B1 at y = 0 widening to B2 at y = H−hp, topped by a
        /// bp×hp plate from y = H−hp to H. B2 below B1 is rejected.
        /// </summary>
        public static void DetermineShearFactorTrapezoid(
            out double lambdaU, out double lambdaV, double B1, double B2, double H, double bp = 0, double hp = 0)
        {
            bool EXISTS_PART1 = (hp > eps && bp > eps);
            bool EXISTS_PART2 = (H - hp > eps && B1 > eps);
            // The two side triangles exist only when B2 > B1 and always together, so the fourth
            // flag copies the third.
            bool EXISTS_PART3 = (B2 > B1);
            bool EXISTS_PART4 = EXISTS_PART3;

            // && binds tighter than ||, so this throws when no part exists at all or when B2 < B1.
            if (!EXISTS_PART1 && !EXISTS_PART2 && !EXISTS_PART3 && !EXISTS_PART4 ||
                B2 < B1)
            {
                throw new ArgumentOutOfRangeException("Section not well defined");
            }

            // Reached without triangles only when B2 equals B1; a single remaining rectangle then
            // gets the plain-rectangle value 1.5.
            if (EXISTS_PART1 && !EXISTS_PART2 && !EXISTS_PART3 && !EXISTS_PART4 ||
                EXISTS_PART2 && !EXISTS_PART1 && !EXISTS_PART3 && !EXISTS_PART4)
            {
                lambdaU = 1.5;
                lambdaV = 1.5; 
                return;
            }

            SectionProperties props = new SectionProperties();
            if (EXISTS_PART1)
            {
                AddRectangleToCharacteristics(props, bp, hp, H - 0.5 * hp, 0);
            }
            if (EXISTS_PART2)
            {
                AddRectangleToCharacteristics(props, B1, H - hp, 0.5 * (H - hp), 0);
            }
            if (EXISTS_PART3)
            {
                // Overhang of each side triangle beyond the B1 core; B1 = 2, B2 = 4 gives eH = 1.
                double eH = (B2 - B1) * 0.5;
                // Right angle at the top, so the centroid is two thirds of the height up; with H −
                // hp = 3 and the numbers above the area is 1.5 at y = 2, z = 1 + 1/3.
                AddTriangleToCharacteristics(props, eH, H - hp, 2.0/3 * (H - hp), 0.5 * B1 + eH / 3);
                // Mirror image at negative z, so yzPos is false.
                AddTriangleToCharacteristics(props, eH, H - hp, 2.0/3 * (H - hp), -0.5 * B1 - eH / 3, false);
            }

            var R = props.RotationMatrix;
            var P = new Vector2[11];
            P[00] = new Vector2(props.yG, props.zG);
            // Plate corners P1..P4, core corners P5..P8, and the wide ends of the taper P9 and
            // P10.
            P[01] = new Vector2(H, bp * 0.5); P[02] = new Vector2(H, -bp * 0.5); P[03] = new Vector2(H - hp, -bp * 0.5);
            P[04] = new Vector2(H - hp, bp * 0.5); P[05] = new Vector2(H - hp, 0.5 * B1); P[06] = new Vector2(H - hp, -0.5 * B1);
            P[07] = new Vector2(0, -0.5 * B1); P[08] = new Vector2(0, 0.5 * B1); P[09] = new Vector2(H - hp, 0.5 * B2);
            P[10] = new Vector2(H - hp, -0.5 * B2);
            for (int i = 1; i < P.Length; i++)
            {
                var p = (R * (P[i] - P[0])) as Vector;
                P[i] = new Vector2(p[0], p[1]);
            }
            
            List<Rectangle> rects = new List<Rectangle>();
            if (EXISTS_PART1)
            {
                rects.Add(new Rectangle(P[1], P[2], P[3], P[4]));
            }
            if (EXISTS_PART2)
            {
                rects.Add(new Rectangle(P[5], P[6], P[7], P[8]));
            }

            List<Triangle> tris = new List<Triangle>();
            if (EXISTS_PART3)
            {
                // Right angle at P5 (y = H−hp, z = B1/2), legs reaching P9 and P8.
                tris.Add(new Triangle(P[9], P[5], P[8]));
            }
            if (EXISTS_PART4)
            {
                tris.Add(new Triangle(P[10], P[7], P[6]));
            }

            DetermineLambdas(out lambdaU, out lambdaV, rects, tris, props.A, props.Iu, props.Iv, P);
        }

        
        /// <summary>
        /// Hollow rectangle with outer box y 0..H, z 0..B and wall thicknesses t1 at y = 0, t2 at y
        /// = H, t4 at z = 0, t3 at z = B. The t3 and t4 walls are split along y into a and b strips
        /// reaching the ends; the t1 and t2 walls into a and b strips between t4 and B−t3. r1..r4
        /// trim the outer corners, r5..r8 fill the inner ones.
        /// </summary>
        public static void DetermineShearFactorArbitraryRRHS(
            out double lambdaU, out double lambdaV, double B, double H,
            double t1, double t2, double t3, double t4,
            double a1, double b1, double a2, double b2, double a3, double b3, double a4, double b4,
            double r1 = 0, double r2 = 0, double r3 = 0, double r4 = 0, double r5 = 0, double r6 = 0, double r7 = 0, double r8 = 0)
        {
            // Radii are scaled first, so the RADIUS_ flags and every position below use the
            // triangle leg lengths, not the raw radii.
            r1 *= tr_eq90; r2 *= tr_eq90; r3 *= tr_eq90; r4 *= tr_eq90;
            r5 *= tr_eq90; r6 *= tr_eq90; r7 *= tr_eq90; r8 *= tr_eq90;

            bool EXISTS_PART1 = (t1 > eps && a1 > eps);
            bool EXISTS_PART2 = (t1 > eps && b1 > eps);
            bool EXISTS_PART3 = (t4 > eps && b4 > eps);
            bool EXISTS_PART4 = (t4 > eps && a4 > eps);
            bool EXISTS_PART5 = (t2 > eps && b2 > eps);
            bool EXISTS_PART6 = (t2 > eps && a2 > eps);
            bool EXISTS_PART7 = (t3 > eps && a3 > eps);
            bool EXISTS_PART8 = (t3 > eps && b3 > eps);

            bool RADIUS_1 = r1 > eps;
            bool RADIUS_2 = r2 > eps;
            bool RADIUS_3 = r3 > eps;
            bool RADIUS_4 = r4 > eps;
            bool RADIUS_5 = r5 > eps;
            bool RADIUS_6 = r6 > eps;
            bool RADIUS_7 = r7 > eps;
            bool RADIUS_8 = r8 > eps;

            // Throws only when no wall strip exists; this shape has no 1.5 shortcut.
            if (!EXISTS_PART1 && !EXISTS_PART2 && !EXISTS_PART3 &&
                !EXISTS_PART4 && !EXISTS_PART5 && !EXISTS_PART6 &&
                !EXISTS_PART7 && !EXISTS_PART8)
            {
                throw new ArgumentOutOfRangeException("One or more measurements are wrong");
            }

            SectionProperties props = new SectionProperties();
            if (EXISTS_PART1)
            {
                AddRectangleToCharacteristics(props, a1, t1, 0.5 * t1, B - t3 - 0.5 * a1);
            }
            if (EXISTS_PART2)
            {
                AddRectangleToCharacteristics(props, b1, t1, 0.5 * t1, t4 + 0.5 * b1);
            }
            if (EXISTS_PART3)
            {
                AddRectangleToCharacteristics(props, t4, b4, 0.5 * b4, 0.5 * t4);
            }
            if (EXISTS_PART4)
            {
                AddRectangleToCharacteristics(props, t4, a4, H - 0.5 * a4, 0.5 * t4);
            }
            if (EXISTS_PART5)
            {
                AddRectangleToCharacteristics(props, b2, t2, H - 0.5 * t2, t4 + 0.5 * b2);
            }
            if (EXISTS_PART6)
            {
                AddRectangleToCharacteristics(props, a2, t2, H - 0.5 * t2, B - t3 - 0.5 * a2);
            }
            if (EXISTS_PART7)
            {
                AddRectangleToCharacteristics(props, t3, a3, H - 0.5 * a3, B - 0.5 * t3);
            }
            if (EXISTS_PART8)
            {
                AddRectangleToCharacteristics(props, t3, b3, 0.5 * b3, B - 0.5 * t3);
            }
            // Outer corners are removed (substract true); their cut triangles are marked
            // IsNegative below, so widths and moments shrink too.
            if (RADIUS_1)
            {
                // r1 trims the corner (H, B), with its centroid a third of a leg inside it.
                AddTriangleToCharacteristics(props, r1, r1, H - r1 / 3, B - r1 / 3, false, true);
            }
            if (RADIUS_2)
            {
                AddTriangleToCharacteristics(props, r2, r2, H - r2 / 3, r2 / 3, true, true);
            }
            if (RADIUS_3)
            {
                AddTriangleToCharacteristics(props, r3, r3, r3 / 3, r3 / 3, false, true);
            }
            if (RADIUS_4)
            {
                AddTriangleToCharacteristics(props, r4, r4, r4 / 3, B - r4 / 3, true, true);
            }
            if (RADIUS_5)
            {
                // Inner fillets are added; r5 sits in the corner (H−t2, B−t3).
                AddTriangleToCharacteristics(props, r5, r5, H - t2 - r5 / 3, B - t3 - r5 / 3, false, false);
            }
            if (RADIUS_6)
            {
                AddTriangleToCharacteristics(props, r6, r6, H - t2 - r6 / 3, t4 + r6 / 3);
            }
            if (RADIUS_7)
            {
                AddTriangleToCharacteristics(props, r7, r7, t1 + r7 / 3, t4 + r7 / 3, false, false);
            }
            if (RADIUS_8)
            {
                AddTriangleToCharacteristics(props, r8, r8, t1 + r8 / 3, B - t3 - r8 / 3);
            }

            var R = props.RotationMatrix;
            // P1..P20 and P37..P44 are strip corners, P21..P36 the leg ends of the eight corner
            // triangles.
            var P = new Vector2[45];
            P[00] = new Vector2(props.yG, props.zG);
            P[01] = new Vector2(t1, B - t3); P[02] = new Vector2(t1, B - t3 - a1); P[03] = new Vector2(0, B - t3 - a1);
            P[04] = new Vector2(0, B - t3); P[05] = new Vector2(t1, t4); P[06] = new Vector2(0, t4);
            P[07] = new Vector2(H - a4, t4); P[08] = new Vector2(H - a4, 0); P[09] = new Vector2(0, 0);
            P[10] = new Vector2(H, t4); P[11] = new Vector2(H, 0); P[12] = new Vector2(H, t4 + b2);
            P[13] = new Vector2(H - t2, t4); P[14] = new Vector2(H - t2, t4 + b2); P[15] = new Vector2(H, B - t3);
            P[16] = new Vector2(H - t2, B - t3); P[17] = new Vector2(H, B); P[18] = new Vector2(b3, B - t3); P[19] = new Vector2(b3, B);
            P[20] = new Vector2(0, B); P[21] = new Vector2(H, B - r1); P[22] = new Vector2(H - r1, B); P[23] = new Vector2(H, r2);
            P[24] = new Vector2(H - r2, 0); P[25] = new Vector2(r3, 0); P[26] = new Vector2(0, r3); P[27] = new Vector2(0, B - r4);
            P[28] = new Vector2(r4, B); P[29] = new Vector2(H - t2 - r5, B - t3); P[30] = new Vector2(H - t2, B - t3 - r5);
            P[31] = new Vector2(H - t2, t4 + r6); P[32] = new Vector2(H - t2 - r6, t4); P[33] = new Vector2(t1 + r7, t4);
            P[34] = new Vector2(t1, t4 + r7); P[35] = new Vector2(t1, B - t3 - r8); P[36] = new Vector2(t1 + r8, B - t3);
            P[37] = new Vector2(t1, t4 + b1); P[38] = new Vector2(0, t4 + b1); P[39] = new Vector2(b4, t4); P[40] = new Vector2(b4, 0);
            P[41] = new Vector2(H, B - t3 - a2); P[42] = new Vector2(H - t2, B - t3 - a2); P[43] = new Vector2(H - a3, B); P[44] = new Vector2(H - a3, B - t3);
            
            for (int i = 1; i < P.Length; i++)
            {
                var p = (R * (P[i] - P[0])) as Vector;
                P[i] = new Vector2(p[0], p[1]);
            }
            
            List<Rectangle> rects = new List<Rectangle>();
            if (EXISTS_PART1)
            {
                rects.Add(new Rectangle(P[1], P[2], P[3], P[4]));
            }
            if (EXISTS_PART2)
            {
                rects.Add(new Rectangle(P[37], P[5], P[6], P[38]));
            }
            if (EXISTS_PART3)
            {
                rects.Add(new Rectangle(P[39], P[40], P[9], P[6]));
            }
            if (EXISTS_PART4)
            {
                rects.Add(new Rectangle(P[10], P[11], P[8], P[7]));
            }
            if (EXISTS_PART5)
            {
                rects.Add(new Rectangle(P[12], P[10], P[13], P[14]));
            }
            if (EXISTS_PART6)
            {
                rects.Add(new Rectangle(P[15], P[41], P[42], P[16]));
            }
            if (EXISTS_PART7)
            {
                rects.Add(new Rectangle(P[17], P[15], P[44], P[43]));
            }
            if (EXISTS_PART8)
            {
                rects.Add(new Rectangle(P[19], P[18], P[4], P[20]));
            }

            List<Triangle> tris = new List<Triangle>();
            if (RADIUS_1)
            {
                // Same outer-corner triangles as the subtracted props terms, marked negative so
                // DetermineLambda subtracts them.
                tris.Add(new Triangle(P[17], P[21], P[22]) { IsNegative = true });
            }
            if (RADIUS_2)
            {
                tris.Add(new Triangle(P[23], P[11], P[24]) { IsNegative = true });
            }
            if (RADIUS_3)
            {
                tris.Add(new Triangle(P[25], P[9], P[26]) { IsNegative = true });
            }
            if (RADIUS_4)
            {
                tris.Add(new Triangle(P[27], P[20], P[28]) { IsNegative = true });
            }
            if (RADIUS_5)
            {
                // Inner fillets count positively, matching their added props terms.
                tris.Add(new Triangle(P[16], P[30], P[29]));
            }
            if (RADIUS_6)
            {
                tris.Add(new Triangle(P[31], P[13], P[32]));
            }
            if (RADIUS_7)
            {
                tris.Add(new Triangle(P[33], P[5], P[34]));
            }
            if (RADIUS_8)
            {
                tris.Add(new Triangle(P[35], P[1], P[36]));
            }

            DetermineLambdas(out lambdaU, out lambdaV, rects, tris, props.A, props.Iu, props.Iv, P);
        }
        
        /// <summary>
        /// Triangular hollow section: outer triangle with its base on y = 0 from z = 0 to B and its
        /// apex at y = B2, z = B/2; inner triangle set in by the wall t. No input is checked, and
        /// there is no 1.5 shortcut.
        /// </summary>
        public static void DetermineShearFactorTHS(
            out double lambdaU, out double lambdaV, 
            double B, double t, double r_out = 0, double r_in = 0)
        {
            var hasOutside = r_out > eps;
            var hasInside = r_in > eps;

            // The flags were set from the raw radii above, so scaling happens after the tests
            // here.
            r_out = r_out * tr_eq60;
            r_in = r_in * tr_eq60;

            var root3 = Math.Sqrt(3);

            var B2 = 0.5 * root3 * B; // height of the outer triangle
            // a1 is how far along the base the inner corner sits from the outer one, √3·t.
            var a1 = root3 * t;
            var l1 = Math.Sqrt(t * t + a1 * a1); // length of the diagonal edge of the inner triangle
            var a2 = B - 2 * a1; // full width of the inner triangle
            var B1 = 0.5 * root3 * a2; // height of the inner triangle 

            // Each corner triangle has width r/2 across and height √3/2·r.
            var e_out = 0.5 * root3 * r_out;
            var e_in = 0.5 * root3 * r_in;

            // With B = 10, t = 1: B2 ≈ 8.660, a1 ≈ 1.732, l1 = 2, a2 ≈ 6.536, B1 ≈ 5.660, and the
            // inner apex at t + B1 ≈ 6.660 equals B2 − l1.
            SectionProperties props = new SectionProperties();
            
            // The outer triangle is added as two right triangles meeting at z = B/2, mirrored
            // through yzPos.
            AddTriangleToCharacteristics(props, B * 0.5, B2, B2 / 3, 2.0 / 3 * B, false);
            AddTriangleToCharacteristics(props, 0.5 * B, B2, B2 / 3, B / 3, true);
            // The inner triangle is removed the same way, its halves raised by t.
            AddTriangleToCharacteristics(props, 0.5 * a2, B1, t + B1 / 3, 0.5 * B + a2 / 6, false, true);
            AddTriangleToCharacteristics(props, 0.5 * a2, B1, t + B1 / 3, 0.5 * B - a2 / 6, true, true);
            
            // Each of the three outer corners is trimmed by two half triangles, six subtractions
            // in all.
            if (hasOutside)
            {
                AddTriangleToCharacteristics(props, 0.5 * r_out, e_out, e_out / 3, B - r_out / 3, false, true);
                AddTriangleToCharacteristics(props, 0.5 * r_out, e_out, e_out / 3, B - 2.0 / 3 * r_out, true, true);
                AddTriangleToCharacteristics(props, 0.5 * r_out, e_out, e_out / 3, 2.0 / 3 * r_out, false, true);
                AddTriangleToCharacteristics(props, 0.5 * r_out, e_out, e_out / 3, r_out / 3, true, true);
                AddTriangleToCharacteristics(props, 0.5 * r_out, e_out, B2 - 2.0 / 3 * e_out, 0.5 * B + r_out / 6, false, true);
                AddTriangleToCharacteristics(props, 0.5 * r_out, e_out, B2 - 2.0 / 3 * e_out, 0.5 * B - r_out / 6, true, true);
            }

            // Inner corners get their fillet halves added back.
            if (hasInside)
            {
                AddTriangleToCharacteristics(props, 0.5 * r_in, e_in, t + e_in / 3, B - a1 - r_in / 3, false);
                AddTriangleToCharacteristics(props, 0.5 * r_in, e_in, t + e_in / 3, B - a1 - 2.0 / 3 * r_in, true);
                AddTriangleToCharacteristics(props, 0.5 * r_in, e_in, t + e_in / 3, a1 + 2.0 / 3 * r_in, false);
                AddTriangleToCharacteristics(props, 0.5 * r_in, e_in, t + e_in / 3, a1 + r_in / 3, true);
                AddTriangleToCharacteristics(props, 0.5 * r_in, e_in, B2 - l1 - 2.0 / 3 * e_in, 0.5 * B + r_in / 6, false, false);
                AddTriangleToCharacteristics(props, 0.5 * r_in, e_in, B2 - l1 - 2.0 / 3 * e_in, 0.5 * B - r_in / 6, true, false);
            }

            var R = props.RotationMatrix;
            var P = new Vector2[27];
            P[00] = new Vector2(props.yG, props.zG);
            // P1..P4 outline the outer triangle and P5..P8 the inner one, each with its base
            // midpoint.
            P[01] = new Vector2(0, B); P[02] = new Vector2(0, 0.5 * B); P[03] = new Vector2(0, 0); P[04] = new Vector2(B2, 0.5 * B);
            P[05] = new Vector2(t, B - a1); P[06] = new Vector2(t, 0.5 * B); P[07] = new Vector2(t, a1);
            P[08] = new Vector2(B2 - l1, 0.5 * B);
            // The corner points are derived from the base points while still in the original
            // frame, so they must be built before the rotation loop.
            P[09] = P[01] + new Vector2(0, -r_out); P[10] = P[03] + new Vector2(0, r_out);
            P[11] = P[03] + new Vector2(e_out, 0.5 * r_out); P[12] = P[04] + new Vector2(-e_out, -0.5 * r_out);
            P[13] = P[04] + new Vector2(-e_out, 0.5 * r_out); P[14] = P[01] + new Vector2(e_out, -0.5 * r_out); P[15] = (P[01] + P[09]) * 0.5;
            P[16] = (P[10] + P[03]) * 0.5; P[17] = (P[13] + P[12]) * 0.5;
            P[18] = P[5] + new Vector2(0, -r_in); P[19] = P[7] + new Vector2(0, r_in);
            P[20] = P[7] + new Vector2(e_in, 0.5 * r_in); P[21] = P[8] + new Vector2(-e_in, -0.5 * r_in);
            P[22] = P[8] + new Vector2(-e_in, 0.5 * r_in); P[23] = P[5] + new Vector2(e_in, -0.5 * r_in);
            P[24] = (P[5] + P[18]) * 0.5; P[25] = (P[19] + P[7]) * 0.5; P[26] = (P[22] + P[21]) * 0.5;

            for (int i = 1; i < P.Length; i++)
            {
                var p = (R * (P[i] - P[0])) as Vector;
                P[i] = new Vector2(p[0], p[1]);
            }
            
            List<Triangle> tris = new List<Triangle>();
            // The triangle list repeats the props terms: outer halves positive, inner halves
            // negative, outer trims negative, inner fillets positive.
            tris.Add(new Triangle(P[1], P[2], P[4]));
            tris.Add(new Triangle(P[2], P[3], P[4]));
            tris.Add(new Triangle(P[5], P[6], P[8]) { IsNegative = true });
            tris.Add(new Triangle(P[6], P[7], P[8]) { IsNegative = true });

            if (hasOutside)
            {
                tris.Add(new Triangle(P[1], P[15], P[14]) { IsNegative = true });
                tris.Add(new Triangle(P[15], P[9], P[14]) { IsNegative = true });
                tris.Add(new Triangle(P[10], P[16], P[11]) { IsNegative = true });
                tris.Add(new Triangle(P[16], P[3], P[11]) { IsNegative = true });
                tris.Add(new Triangle(P[13], P[17], P[4]) { IsNegative = true });
                tris.Add(new Triangle(P[17], P[12], P[4]) { IsNegative = true });
            }

            if (hasInside)
            {
                tris.Add(new Triangle(P[5], P[24], P[23]));
                tris.Add(new Triangle(P[24], P[18], P[23]));
                tris.Add(new Triangle(P[19], P[25], P[20]));
                tris.Add(new Triangle(P[25], P[7], P[20]));
                tris.Add(new Triangle(P[22], P[26], P[8]));
                tris.Add(new Triangle(P[26], P[21], P[8]));
            }

            // This shape is all triangles, so no rectangle list is passed.
            DetermineLambdas(out lambdaU, out lambdaV, null, tris, props.A, props.Iu, props.Iv, P);
        }
        
        /// <summary>
        /// L section: leg 1 is b1 wide in z starting at b2 and h1 tall from y = 0; leg 2 is b2 wide
        /// from z = 0 and h2 tall. r3 and r5 trim the corners (h1, b2) and (h2, 0); r4 fills the
        /// corner (h2, b2).
        /// </summary>
        public static void DetermineShearFactorL(out double lambdaU, out double lambdaV, 
            double b1, double b2, double h1, double h2, double r3 = 0, double r4 = 0, double r5 = 0) 
        {
            // Radii are scaled before the flags, so the flags test the leg lengths.
            r3 *= tr_eq90; r4 *= tr_eq90; r5 *= tr_eq90; 

            bool EXISTS_PART1 = (b1 > eps && h1 > eps);
            bool EXISTS_PART2 = (b2 > eps && h2 > eps);
            bool RADIUS_3 = r3 > eps;
            bool RADIUS_4 = r4 > eps;
            bool RADIUS_5 = r5 > eps;

            // The sweep runs only when both legs exist.
            if (EXISTS_PART1 && EXISTS_PART2)
            {
                SectionProperties props = new SectionProperties();

                if (EXISTS_PART1)
                {
                    AddRectangleToCharacteristics(props, b1, h1, 0.5 * h1, b2 + 0.5 * b1);
                }
                if (EXISTS_PART2)
                {
                    AddRectangleToCharacteristics(props, b2, h2, 0.5 * h2, 0.5 * b2);
                }
                if (RADIUS_3)
                {
                    // r3 and r5 are subtracted here and their triangles marked IsNegative below;
                    // r4 is added.
                    AddTriangleToCharacteristics(props, r3, r3, h1 -  r3/3, b2 + r3/3, true, true);
                }
                if (RADIUS_4)
                {
                    AddTriangleToCharacteristics(props, r4, r4, h2 + r4/3, b2 - r4/3, true);
                }
                if (RADIUS_5)
                {
                    AddTriangleToCharacteristics(props, r5, r5, h2 - r5/3, r5 / 3, true, true);
                }

                var R = props.RotationMatrix;
                var P = new Vector2[14];

                P[00] = new Vector2(props.yG, props.zG);
                P[01] = new Vector2(h1, b1 + b2);
                P[02] = new Vector2(h1, b2); P[03] = new Vector2(0, b2); P[04] = new Vector2(0, b1 + b2); P[05] = new Vector2(h2, b2); P[06] = new Vector2(h2, 0); P[07] = new Vector2(0, 0);
                P[08] = new Vector2(h1, b2 + r3); P[09] = new Vector2(h1 - r3, b2); P[10] = new Vector2(h2 + r4, b2);
                P[11] = new Vector2(h2, b2 - r4); P[12] = new Vector2(h2, r5); P[13] = new Vector2(h2 - r5, 0);
                for (int i = 1; i < P.Length; i++)
                {
                    var p = (R * (P[i] - P[0])) as Vector;
                    P[i] = new Vector2(p[0], p[1]);
                }
                
                List<Rectangle> rects = new List<Rectangle>();
                if (EXISTS_PART1)
                {
                    rects.Add(new Rectangle(P[1], P[2], P[3], P[4]));
                }
                if (EXISTS_PART2)
                {
                    rects.Add(new Rectangle(P[5], P[6], P[7], P[3]));
                }

                List<Triangle> tris = new List<Triangle>();
                if (RADIUS_3)
                {
                    tris.Add(new Triangle(P[8], P[2], P[9]) { IsNegative = true });
                }
                if (RADIUS_4)
                {
                    tris.Add(new Triangle(P[10], P[11], P[5]));
                }
                if (RADIUS_5)
                {
                    tris.Add(new Triangle(P[12], P[6], P[13]) { IsNegative = true });
                }

                DetermineLambdas(out lambdaU, out lambdaV, rects, tris, props.A, props.Iu, props.Iv, P);
            }
            else if (EXISTS_PART1 && !EXISTS_PART2 && !RADIUS_3 && !RADIUS_4 && !RADIUS_5 || 
                !EXISTS_PART1 && EXISTS_PART2 && !RADIUS_3 && !RADIUS_4 && !RADIUS_5) 
            {
                // Exactly one leg and no radius leaves a plain rectangle, factor 1.5.
                lambdaU = 1.5; lambdaV = 1.5;
                return;
            }
            else
            {
                // Every other combination lands here, including no leg at all or a single leg with
                // radii.
                throw new ArgumentException("Some measurements are wrong");
            }
        }
        /// <summary>
        /// Closed-form factors for a rectangular hollow section B wide and H tall with webs tw and
        /// flanges tf; no cut sweep is done.
        /// </summary>
        public static void DetermineShearFactorRHS(out double         lambdaU, out double lambdaV, double B, double H, double tw, double tf)
        {
            // Inner hole size, h across and e tall.
            double h = B - 2 * tw;
            double e = H - 2 * tf;
            // Second moments of the outer rectangle minus the hole, one for each axis.
            double J_u = (B * H * H * H - h * e * e * e) / 12;
            double J_v = (H * B * B * B - e * h * h * h) / 12;
            // Wall ratios: twice the wall over the outer size.
            double s_w = 2 * tw / B;
            double s_f = 2 * tf / H;

            // lambdaV uses the same expression with s_w and s_f swapped; for B = H and tw = tf
            // both ratios match and the two factors are equal.
            lambdaU = (1.5 / s_w) * (1 - (1 - s_w) * (1 - s_f) * (2 - s_f - (1 - s_w) * (1 - s_f) * (1 - s_f))) / (1 - (1 - s_w) * (1 - s_f) * (1 - s_f) * (1 - s_f));
            lambdaV = (1.5 / s_f) * (1 - (1 - s_f) * (1 - s_w) * (2 - s_w - (1 - s_f) * (1 - s_w) * (1 - s_w))) / (1 - (1 - s_f) * (1 - s_w) * (1 - s_w) * (1 - s_w));

            // correcting factors
            if (J_u < J_v) 
            {
                // The factors are swapped when J_u is the smaller moment. With B = 100, H = 200,
                // tw = tf = 10: J_u ≈ 2.78e7 exceeds J_v ≈ 8.99e6, so nothing swaps.
                double temp = lambdaV; lambdaV = lambdaU; lambdaU = temp;
            }
        }

        #region Helpers

        /// <summary>
        /// Adds (or with substract removes) a b×h rectangle, b along z and h along y, centred at
        /// (y, z). Each second moment is the own-axis term plus A·distance²; an axis-aligned
        /// rectangle has no own product term, so the product sum gets A·y·z only.
        /// </summary>
        private static void AddRectangleToCharacteristics(SectionProperties props, double b, double h, double y, double z, bool substract = false)
        {
            double A = b * h;
            if (substract)
            {
                props.A -= A;
                props.S1Z -= A * y;
                props.I1Z -= b * h * h * h / 12.0 + A * y * y;
                props.S1Y -= A * z;
                props.I1Y -= b * b * b * h / 12.0 + A * z * z;
                props.I1YZ -= A * y * z;
            }
            else
            {
                props.A += A;
                props.S1Z += A * y;
                props.I1Z += b * h * h * h / 12.0 + A * y * y;
                props.S1Y += A * z;
                props.I1Y += b * b * b * h / 12.0 + A * z * z;
                props.I1YZ += A * y * z;
            }
        }

        /// <summary>
        /// Adds or removes a right triangle with legs h along y and b along z, centroid at (y, z).
        /// The own-axis terms b·h³/36, b³·h/36 and b²·h²/72 are those of such a triangle; yzPos
        /// sets the sign of the product term, which depends on where the right angle points.
        /// </summary>
        private static void AddTriangleToCharacteristics(
            SectionProperties props, double b, double h, double y, double z, bool yzPos = true, bool substract = false)
        {
            double A = 0.5 * b * h;
            if (substract)
            {
                props.A -= A;
                props.S1Z -= A * y;
                props.I1Z -= b * h * h * h / 36.0 + A * y * y;
                props.S1Y -= A * z;
                props.I1Y -= b * b * b * h / 36.0 + A * z * z;
                props.I1YZ -= (yzPos ? 1 : -1) * b * b * h * h / 72.0 + A * y * z;
            }
            else
            {
                props.A += A;
                props.S1Z += A * y;
                props.I1Z += b * h * h * h / 36.0 + A * y * y;
                props.S1Y += A * z;
                props.I1Y += b * b * b * h / 36.0 + A * z * z;
                props.I1YZ += (yzPos ? 1 : -1) * b * b * h * h / 72.0 + A * y * z;
            }
        }
        
        private static double DetermineLambda(Vector2 P, Vector2 dir, 
            List<Rectangle> rects, List<Triangle> tris, double A, double Iu, double Iv)
        {
            // dir is normalised so n is a unit vector and projections onto it are real lengths.
            dir /= (dir as Vector).Norm;
            // n is dir turned a quarter turn counter-clockwise: dir (0, 1) gives n (−1, 0), dir
            // (1, 0) gives n (0, 1).
            Vector2 n = new Vector2(-dir.Y, dir.X);
            double thickness = 0;
            double firstMomentOfArea = 0;

            // Pieces marked IsNegative remove their width and moment, so holes and trimmed corners
            // reduce the totals.
            if (rects != null)
            {
                for (int r = 0; r < rects.Count; r++)
                {
                    var A_r = new IntersectionData(rects[r], P, dir, n);
                    if (rects[r].IsNegative)
                    {
                        thickness -= A_r.Thickness;
                        firstMomentOfArea -= A_r.FirstMomentOfArea;
                    }
                    else
                    {
                        thickness += A_r.Thickness;
                        firstMomentOfArea += A_r.FirstMomentOfArea;
                    }
                }
            }
            
            if (tris != null)
            {
                for (int t = 0; t < tris.Count; t++)
                {
                    var A_t = new IntersectionData(tris[t], P, dir, n);                    
                    if (tris[t].IsNegative)
                    {
                        thickness -= A_t.Thickness;
                        firstMomentOfArea -= A_t.FirstMomentOfArea;
                    }
                    else
                    {
                        thickness += A_t.Thickness;
                        firstMomentOfArea += A_t.FirstMomentOfArea;
                    }
                }
            }
            
            // Angles of n and dir to the second axis select I. For dir (0, 1): ad = 0, cos 0 = 1,
            // I = Iu. For dir (1, 0): an = 0, ad = π/2, cos π = −1, I = Iv.
            double an = Math.Acos(n * new Vector2(0, 1));
            double ad = Math.Acos(dir * new Vector2(0, 1));
            if (an > Math.PI / 2) { ad = -ad; }

            double I = 0.5 * (Iu + Iv) - 0.5 * (Iv - Iu) * Math.Cos(2 * ad);

            // Cuts that miss the section, or where negative parts cancel the whole width (up to a
            // rounding rest no larger than eps), return 0 rather than divide by zero, by that rest
            // or by a negative width. The !(>eps) form also catches NaN.
            if (!(thickness > eps))
            {
                return 0;
            }
            // For a plain rectangle cut through its centroid this gives 1.5.
            return firstMomentOfArea * A / (thickness * I);
        }

        /// <summary>
        /// Signature of DetermineLambdaV, so it can be started with BeginInvoke.
        /// </summary>
        private delegate double DetermineALambdaDelegate(double a, double b, List<Rectangle> r, List<Triangle> t, double A, double Iu, double Iv);
        
        /// <summary>
        /// calculates lambda given the characteristics of a Cross section
        /// </summary>
        /// <param name="rects"></param>
        /// <param name="tris"></param>
        /// <param name="A"></param>
        /// <param name="Iu"></param>
        /// <param name="Iv"></param>
        private static void DetermineLambdas(out double lambdaU, out double lambdaV, List<Rectangle> rects, List<Triangle> tris, double A, double Iu, double Iv, Vector2[] p)
        {
            // calculate max and min point
            double umax = 0; double umin = 0;
            double vmax = 0; double vmin = 0;
            // Both bounds start at 0, the centroid, so each range always contains it. umax and
            // vmax collect the smallest coordinates and umin and vmin the largest; the calls below
            // pass them in that order.
            for (int i = 1; i < p.Length; i++)
            {
                umax = Math.Min(umax, p[i].X);
                umin = Math.Max(umin, p[i].X);
                vmax = Math.Min(vmax, p[i].Y);
                vmin = Math.Max(vmin, p[i].Y);
            }

            // The V sweep is started asynchronously while the U sweep runs on the calling thread;
            // both only read rects and tris and build their own IntersectionData.
            DetermineALambdaDelegate dm = DetermineLambdaV;
            var h = dm.BeginInvoke(vmin, vmax, rects, tris, A, Iu, Iv, null, null); 
            // Cuts for U are placed at successive first coordinates, within the first
            // coordinate's bounds; those for V within the second coordinate's.
            lambdaU = DetermineLambdaU(umin, umax, rects, tris, A, Iu, Iv);
            // EndInvoke blocks until the V sweep finishes and returns its result.
            lambdaV = dm.EndInvoke(h);
        }

        /// <summary>
        /// Places 999 cuts along the second axis at X = (1−f)·Umax + f·Umin for f = 0.001..0.999,
        /// skipping both ends. With Umax = 2 and Umin = −3, f = 0.5 puts the cut at X = −0.5.
        /// </summary>
        private static double DetermineLambdaU(double Umax, double Umin, List<Rectangle> rects, List<Triangle> tris, double A, double Iu, double Iv)
        {
            double lambda = 0; Vector2 dir = new Vector2(0, 1);
            for (int i = 1; i < 1000; i++)
            {
                double f = i * 0.001;
                // The running maximum starts at 0, so the result is never negative.
                lambda = Math.Max(lambda, DetermineLambda(new Vector2((1 - f) * Umax + f * Umin, 0), dir, rects, tris, A, Iu, Iv));
            }
            return lambda;
        }

        /// <summary>
        /// Same scan as DetermineLambdaU with cuts along the first axis at successive Y values.
        /// </summary>
        private static double DetermineLambdaV(double Vmax, double Vmin, List<Rectangle> rects, List<Triangle> tris, double A, double Iu, double Iv)
        {
            double lambda = 0; Vector2 dir = new Vector2(1, 0);
            for (int i = 1; i < 1000; i++)
            {
                double f = i * 0.001;
                lambda = Math.Max(lambda, DetermineLambda(new Vector2(0, (1 - f) * Vmax + f * Vmin), dir, rects, tris, A, Iu, Iv));
            }
            return lambda;
        }

        /// <summary>
        /// Accumulates area and moments about the original axes; everything else is recomputed from
        /// the sums on every read, so all parts must be added before any derived value is used. A
        /// zero area makes the centroid a division by zero.
        /// </summary>
        private class SectionProperties
        {
            public double A { get; set; }
            /// <summary>
            /// S1Z sums A·y and S1Y sums A·z; I1Z, I1Y and I1YZ are the matching second and product
            /// moments about the origin.
            /// </summary>
            public double S1Z { get; set; }
            public double I1Z { get; set; }
            public double S1Y { get; set; }
            public double I1Y { get; set; }
            public double I1YZ { get; set; }

            /// <summary>
            /// Centroid: first moment over area.
            /// </summary>
            public double yG { get { return S1Z / A; } }
            public double zG { get { return S1Y / A; } }
            /// <summary>
            /// Parallel-axis shift of the origin moments to the centroid.
            /// </summary>
            public double Iz { get { return I1Z - A * yG * yG; } }
            public double Iy { get { return I1Y - A * zG * zG; } }
            public double Iyz { get { return I1YZ - A * yG * zG; } }
            /// <summary>
            /// Principal axis angle; Math.Atan keeps it strictly between −π/4 and π/4, so Iu is not
            /// always the larger moment.
            /// </summary>
            public double Alpha
            {
                get
                {
                    // A product of inertia below 1e-6 in size is treated as zero, giving a rotation
                    // angle of 0.
                    if (Math.Abs(Iyz) < 1e-6)
                    {
                        return 0;
                    }
                    // Guards the division when Iz and Iy are close; that case uses 45 degrees.
                    if (Math.Abs(Iz - Iy) < 1e-6)
                    {
                        return Math.PI / 4;
                    }
                    return 0.5 * Math.Atan(2 * Iyz / (Iz - Iy));
                }
            }
            /// <summary>
            /// Moment after rotating by Alpha; Iu + Iv always equals Iz + Iy.
            /// </summary>
            public double Iu
            {
                get { return Iz * Math.Cos(Alpha) * Math.Cos(Alpha) + Math.Sin(2 * Alpha) * Iyz + Iy * (Math.Sin(Alpha) * Math.Sin(Alpha)); }
            }
            public double Iv
            {
                get { return 0.5 * (Iy + Iz) - 0.5 * (Iz - Iy) * Math.Cos(2 * Alpha) - Iyz * Math.Sin(2 * Alpha); }
            }
            /// <summary>
            /// Applied to a (y, z) offset it gives (cos·y + sin·z, −sin·y + cos·z), the coordinates
            /// along the principal axes.
            /// </summary>
            public DenseMatrix RotationMatrix
            {
                get
                {
                    // we need the sines and cosines of alpha
                    var matrix = new DenseMatrix(2);
                    matrix[0, 0] = Math.Cos(Alpha);
                    matrix[0, 1] = Math.Sin(Alpha);
                    matrix[1, 0] = -matrix[0, 1];
                    matrix[1, 1] = matrix[0, 0];
                    return matrix;
                }
            }
        }

        /// <summary>
        /// Width of one cut through one piece and the first moment of that piece's part on the
        /// positive-n side, both computed in the constructor.
        /// </summary>
        private class IntersectionData
        {
            public double Thickness { get; private set; }
            public double FirstMomentOfArea { get; private set; }

            /// <summary>
            /// Slot i holds the crossing with side i and whether that crossing lies on the side.
            /// </summary>
            public bool[] Intersects = new bool[4];
            public Vector2[] IntersectionPoints = new Vector2[4];

            public IntersectionData(Rectangle r, Vector2 P, Vector2 dir, Vector2 n)
            {
                Determine(r, P, dir, n);
            }

            public IntersectionData(Triangle tr, Vector2 P, Vector2 dir, Vector2 n)
            {
                Determine(tr, P, dir, n);
            }

            /// <summary>
            /// Calculates relevant properties of the intersection between the cross-section
            /// in direction @dir and reference point @P
            /// </summary>
            /// <param name="r"></param>
            /// <param name="P"></param>
            /// <param name="dir"></param>
            private void Determine(Rectangle r, Vector2 P, Vector2 dir, Vector2 n)
            {
                // Side i runs from r[i+1] to r[i+2]; the wrapping indexer gives P1–P2, P2–P3,
                // P3–P4 and P4–P1.
                for (int i = 0; i < 4; i++)
                {
                    InitializeSide(i, P, dir, r[i + 1], r[i + 2]);
                }

                // The first pair of crossed sides in this order picks the split; a cut through a
                // corner counts on both neighbouring sides, since the side parameter range is
                // inclusive.
                if (Intersects[0] && Intersects[1])
                {
                    DetermineR_A_B(r, P, n);
                }
                else if (Intersects[0] && Intersects[2])
                {
                    DetermineR_A_C(r, P, n);
                }
                else if (Intersects[0] && Intersects[3])
                {
                    DetermineR_A_D(r, P, n);
                }
                else if (Intersects[1] && Intersects[2])
                {
                    DetermineR_B_C(r, P, n);
                }
                else if (Intersects[1] && Intersects[3])
                {
                    DetermineR_B_D(r, P, n);
                }
                else if (Intersects[2] && Intersects[3])
                {
                    DetermineR_C_D(r, P, n);
                }
                else
                {
                    DetermineR_None(r, P, n);
                }
            }
            /// <summary>
            /// The cut crosses sides P1–P2 and P2–P3, cutting off corner P2. The rest is fanned
            /// from P4 into three triangles, and each triangle lies wholly on one side of the cut,
            /// so its centroid test is exact.
            /// </summary>
            private void DetermineR_A_B(Rectangle r, Vector2 P, Vector2 n)
            {

                Thickness = (IntersectionPoints[1] - IntersectionPoints[0] as Vector).Norm;

                FirstMomentOfArea = TriangleFirstMomentOfArea(r.Point4, r.Point1, IntersectionPoints[0], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(r.Point4, IntersectionPoints[0], IntersectionPoints[1], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(r.Point4, IntersectionPoints[1], r.Point3, P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(r.Point2, IntersectionPoints[1], IntersectionPoints[0], P, n);
            }
            /// <summary>
            /// The cut crosses the opposite sides P1–P2 and P3–P4; each half is split into two
            /// triangles.
            /// </summary>
            private void DetermineR_A_C(Rectangle r, Vector2 P, Vector2 n)
            {
                Thickness = (IntersectionPoints[2] - IntersectionPoints[0] as Vector).Norm;

                FirstMomentOfArea = TriangleFirstMomentOfArea(r.Point4, r.Point1, IntersectionPoints[0], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(r.Point4, IntersectionPoints[0], IntersectionPoints[2], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(IntersectionPoints[0], r.Point2, IntersectionPoints[2], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(IntersectionPoints[2], r.Point2, r.Point3, P, n);
            }
            /// <summary>
            /// The cut crosses P1–P2 and P4–P1, cutting off corner P1; the rest is fanned from P3.
            /// </summary>
            private void DetermineR_A_D(Rectangle r, Vector2 P, Vector2 n)
            {
                Thickness = (IntersectionPoints[3] - IntersectionPoints[0] as Vector).Norm;

                FirstMomentOfArea = TriangleFirstMomentOfArea(r.Point1, IntersectionPoints[0], IntersectionPoints[3], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(r.Point3, r.Point4, IntersectionPoints[3], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(r.Point3, IntersectionPoints[3], IntersectionPoints[0], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(r.Point3, IntersectionPoints[0], r.Point2, P, n);
            }
            /// <summary>
            /// The cut crosses P2–P3 and P3–P4, cutting off corner P3.
            /// </summary>
            private void DetermineR_B_C(Rectangle r, Vector2 P, Vector2 n)
            {
                Thickness = (IntersectionPoints[2] - IntersectionPoints[1] as Vector).Norm;

                FirstMomentOfArea = TriangleFirstMomentOfArea(r.Point4, r.Point1, IntersectionPoints[2], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(r.Point1, IntersectionPoints[1], IntersectionPoints[2], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(r.Point1, r.Point2, IntersectionPoints[1], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(r.Point3, IntersectionPoints[2], IntersectionPoints[1], P, n);
            }
            /// <summary>
            /// The cut crosses the opposite sides P2–P3 and P4–P1.
            /// </summary>
            private void DetermineR_B_D(Rectangle r, Vector2 P, Vector2 n)
            {
                Thickness = (IntersectionPoints[3] - IntersectionPoints[1] as Vector).Norm;

                FirstMomentOfArea = TriangleFirstMomentOfArea(r.Point1, r.Point2, IntersectionPoints[1], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(r.Point1, IntersectionPoints[1], IntersectionPoints[3], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(r.Point4, IntersectionPoints[3], IntersectionPoints[1], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(r.Point4, IntersectionPoints[1], r.Point3, P, n);
            }
            /// <summary>
            /// The cut crosses P3–P4 and P4–P1, cutting off corner P4.
            /// </summary>
            private void DetermineR_C_D(Rectangle r, Vector2 P, Vector2 n)
            {
                Thickness = (IntersectionPoints[3] - IntersectionPoints[2] as Vector).Norm;

                FirstMomentOfArea = TriangleFirstMomentOfArea(r.Point1, r.Point2, IntersectionPoints[3], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(r.Point2, IntersectionPoints[2], IntersectionPoints[3], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(r.Point2, r.Point3, IntersectionPoints[2], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(r.Point4, IntersectionPoints[3], IntersectionPoints[2], P, n);
            }
            /// <summary>
            /// The cut misses the piece, so its width is 0 and the whole rectangle, as two
            /// triangles on the same side, counts or not together.
            /// </summary>
            private void DetermineR_None(Rectangle r, Vector2 P, Vector2 n)
            {
                Thickness = 0;

                FirstMomentOfArea = TriangleFirstMomentOfArea(r.Point1, r.Point2, r.Point4, P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(r.Point2, r.Point3, r.Point4, P, n);
            }


            private void Determine(Triangle tr, Vector2 P, Vector2 dir, Vector2 n)
            {
                // Sides are P1–P2, P2–P3 and P3–P1 through the wrapping indexer.
                for (int i = 0; i < 3; i++)
                {
                    InitializeSide(i, P, dir, tr[i + 1], tr[i + 2]);
                }

                if (Intersects[0] && Intersects[1])
                {
                    DetermineT_A_B(tr, P, n);
                }
                else if (Intersects[0] && Intersects[2])
                {
                    DetermineT_A_C(tr, P, n);
                }
                else if (Intersects[1] && Intersects[2])
                {
                    DetermineT_B_C(tr, P, n);
                }
                else
                {
                    DetermineT_None(tr, P, n);
                }
            }
            /// <summary>
            /// The cut crosses P1–P2 and P2–P3, cutting off corner P2; the other part is a
            /// quadrilateral split into two triangles.
            /// </summary>
            private void DetermineT_A_B(Triangle t, Vector2 P, Vector2 n)
            {
                Thickness = (IntersectionPoints[1] - IntersectionPoints[0] as Vector).Norm;

                FirstMomentOfArea = TriangleFirstMomentOfArea(t.Point1, IntersectionPoints[0], t.Point3, P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(t.Point3, IntersectionPoints[0], IntersectionPoints[1], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(t.Point2, IntersectionPoints[1], IntersectionPoints[0], P, n);
            }
            /// <summary>
            /// The cut crosses P1–P2 and P3–P1, cutting off corner P1.
            /// </summary>
            private void DetermineT_A_C(Triangle t, Vector2 P, Vector2 n)
            {
                Thickness = (IntersectionPoints[2] - IntersectionPoints[0] as Vector).Norm;

                FirstMomentOfArea = TriangleFirstMomentOfArea(t.Point1, IntersectionPoints[0], IntersectionPoints[2], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(IntersectionPoints[0], t.Point3, IntersectionPoints[2], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(IntersectionPoints[0], t.Point2, t.Point3, P, n);
            }
            /// <summary>
            /// The cut crosses P2–P3 and P3–P1, cutting off corner P3.
            /// </summary>
            private void DetermineT_B_C(Triangle t, Vector2 P, Vector2 n)
            {
                Thickness = (IntersectionPoints[2] - IntersectionPoints[1] as Vector).Norm;

                FirstMomentOfArea = TriangleFirstMomentOfArea(t.Point3, IntersectionPoints[2], IntersectionPoints[1], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(IntersectionPoints[2], t.Point1, IntersectionPoints[1], P, n);
                FirstMomentOfArea += TriangleFirstMomentOfArea(t.Point1, t.Point2, IntersectionPoints[1], P, n);
            }
            /// <summary>
            /// The cut misses the triangle: width 0, and the whole triangle counts by its centroid.
            /// </summary>
            private void DetermineT_None(Triangle t, Vector2 P, Vector2 n)
            {
                Thickness = 0;
                FirstMomentOfArea = TriangleFirstMomentOfArea(t.Point1, t.Point2, t.Point3, P, n);
            }


            private void InitializeSide(int index, Vector2 P, Vector2 dir, Vector2 Pb, Vector2 Pe)
            {
                // solve vector Pb + ( Pe - Pb ) * alpha = P + lambda * dir for alpha
                Vector2 PbPe = Pe - Pb;
                Vector2 PbP = Pb - P;
                // Cross product of dir and the side; near zero means the side runs parallel to the
                // cut.
                double denominator = dir.Y * PbPe.X - dir.X * PbPe.Y;
                // Named lambda, this is the position along the side (0 at Pb, 1 at Pe). Parallel
                // sides get 1e15 so they never count as crossed. Example: Pb (0, 0), Pe (2, 0), P
                // (0.5, −1), dir (0, 1) gives denominator 2, value 0.25 and point (0.5, 0).
                double lambda = Math.Abs(denominator) > eps ? (dir.X * PbP.Y - dir.Y * PbP.X) / denominator : 1e15;


                // Both ends are included, so a crossing at a shared corner is reported on each
                // neighbouring side.
                Intersects[index] = lambda >= 0 && lambda <= 1;
                // The point is stored even when the side is not crossed; the callers read only
                // slots whose flag is true.
                IntersectionPoints[index] = Pb + lambda * PbPe;
            }

            /// <summary>
            /// First moment of one triangle: its area times the projection of its centroid on n.
            /// The projection is measured from the origin, which is the section centroid after the
            /// transform, while the side test uses the cut through pRef.
            /// </summary>
            private double TriangleFirstMomentOfArea(Vector2 pA, Vector2 pB, Vector2 pC, Vector2 pRef, Vector2 n, bool above = true)
            {
                Vector2 d1 = pB - pA;
                Vector2 d2 = pC - pA;
                // Area is half the absolute cross product of two edges, so corner order and
                // orientation do not matter.
                double A = Math.Abs(Vector2.CrossProduct(d1,d2)) * 0.5;
                Vector2 cG = (pA + pB + pC) / 3;
                double distance_cG = n * cG;
                Vector2 d3 = cG - pRef;
                bool abv = n * d3 > 0;
                // above defaults to true, and every call in this file uses the default, so only
                // the positive-n side is counted.
                if ((above && abv) || (!above && !abv))
                {
                    return distance_cG * A;
                }
                else
                {
                    return 0;
                }
            }

        }

        /// <summary>
        /// Four corners in order round the outline; IsNegative makes DetermineLambda subtract this
        /// piece.
        /// </summary>
        private class Rectangle
        {
            public Vector2 Point1;
            public Vector2 Point2;
            public Vector2 Point3;
            public Vector2 Point4;

            public bool IsNegative;

            public Rectangle(Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4)
            {
                Point1 = p1;
                Point2 = p2;
                Point3 = p3;
                Point4 = p4;
            }

            /// <summary>
            /// Index taken mod 4, with 0 mapping to Point4, so i+1 and i+2 wrap from the last
            /// corner back to the first.
            /// </summary>
            public Vector2 this[int index]
            {
                get
                {
                    switch (index % 4)
                    {
                        case 1: return Point1;
                        case 2: return Point2;
                        case 3: return Point3;
                        default: return Point4;
                    }
                }
            }
        }
        /// <summary>
        /// Three corners of a triangular piece; IsNegative makes DetermineLambda subtract it.
        /// </summary>
        private class Triangle
        {
            public Vector2 Point1;
            public Vector2 Point2;
            public Vector2 Point3;

            public bool IsNegative;

            public Triangle(Vector2 p1, Vector2 p2, Vector2 p3)
            {
                Point1 = p1;
                Point2 = p2;
                Point3 = p3;
            }

            /// <summary>
            /// Index taken mod 3, with 0 mapping to Point3, so side 2 wraps from Point3 back to
            /// Point1.
            /// </summary>
            public Vector2 this[int index]
            {
                get
                {
                    switch (index % 3)
                    {
                        case 1: return Point1;
                        case 2: return Point2;
                        default: return Point3;
                    }
                }
            }
        }
        #endregion
    }
}
