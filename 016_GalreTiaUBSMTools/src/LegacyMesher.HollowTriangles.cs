/*
 * Meshes the cross-section of a hollow equilateral triangle with rounded corners into a flat list
 * of 2D triangles. Side length H, wall thickness tw and inner corner radius r are read from the
 * measurement list through GetValue. The outer triangle has one side on the x axis starting at the
 * origin, and the inner triangle is set in by tw on every side. Each straight wall becomes a quad
 * of two triangles between the fillet tangent points. Each corner becomes a ring of Prec steps of
 * two triangles between the outer and inner arcs, and all of them are appended to one result list
 * in that order.
 */
using System;
using System.Collections.Generic;

using GalreTia.Math.LinAlg;
using GalreTia.Math.Geometry;
using GalreTia.UBSM;
using GalreTia.UBSM.Physical;

namespace GalreTia.UBSM.Tools
{
    using Math = System.Math;

    public partial class LegacyMesher
    {
        /// <summary>
        /// Result holds the 6 wall triangles, then 2*Prec triangles for each of the corners at the
        /// first, second and third vertex, 6 + 6*Prec in all. With Prec of zero or less the loops
        /// do not run and only the walls are returned.
        /// </summary>
        static List<Triangle2D> TriangulationSection12(List<Measurement> Measurements)
        {
            double H, tw, r, r2;
            H = GetValue(Measurements, "H");
            tw = GetValue(Measurements,"tw");
            // The outer fillet radius is the inner radius plus the wall thickness, so the two arcs
            // at a corner share a centre (see po1 and po12 below).
            r = GetValue(Measurements,"r")+tw;
            r2 = GetValue(Measurements,"r");
            double ht = H * Math.Sin(60 * Math.PI / 180);
            // x = tw / tan 30° = tw·√3 is how far the inner base corner sits along the base so
            // that the inner slanted sides stay tw from the outer ones; for example tw = 5 gives x
            // ≈ 8.66. The inner triangle then has side H - 2x and height (H - 2x)·sin 60°.
            double x = (tw) / Math.Tan(30 * Math.PI / 180);
            double http = ((H - 2 * x) * Math.Sin(60 * Math.PI / 180));
            Triangle2D t1 = new Triangle2D(
                new Vector2(0, 0), new Vector2(H / 2, ht), new Vector2(H, 0));
            Triangle2D t2 = new Triangle2D(
                new Vector2(x, tw), new Vector2(H / 2, http + tw), new Vector2(H - x, tw));
            // tinct is not a real triangle: it only carries the three unit edge directions of the
            // outer triangle, P1→P2, P2→P3 and P3→P1. The inner triangle's edges are parallel to
            // these, so the same directions serve for both.
            Triangle2D tinct = new Triangle2D(
                (t1.Point2 - t1.Point1) / (t1.Point2 - t1.Point1).Norm,
                (t1.Point3 - t1.Point2) / (t1.Point3 - t1.Point2).Norm,
                (t1.Point1 - t1.Point3) / (t1.Point1 - t1.Point3).Norm);
            // At a 60° corner, a circle of radius r touches both sides at a distance of r / tan
            // 30° = r·√3 from the vertex; for example r = 8 gives l ≈ 13.86.
            double l = r / Math.Tan(30.0 * Math.PI / 180);
            double l2 = r2 / Math.Tan(30.0 * Math.PI / 180);
            // Each pair marks where the straight part of one side begins and ends: pos1/pos12 on
            // side 1 near P1 and P2, pos2/pos22 on side 2, and pos3/pos32 on side 3. The
            // underscored points do the same on the inner triangle using l2.
            Vector2 pos1 = t1.Point1 + l * tinct.Point1;
            Vector2 pos12 = t1.Point2 - l * tinct.Point1;
            Vector2 pos2 = t1.Point2 + l * tinct.Point2;
            Vector2 pos22 = t1.Point3 - l * tinct.Point2;
            Vector2 pos3 = t1.Point3 + l * tinct.Point3;
            Vector2 pos32 = t1.Point1 - l * tinct.Point3;

            Vector2 pos1_ = t2.Point1 + l2 * tinct.Point1;
            Vector2 pos12_ = t2.Point2 - l2 * tinct.Point1;
            Vector2 pos2_ = t2.Point2 + l2 * tinct.Point2;
            Vector2 pos22_ = t2.Point3 - l2 * tinct.Point2;
            Vector2 pos3_ = t2.Point3 + l2 * tinct.Point3;
            Vector2 pos32_ = t2.Point1 - l2 * tinct.Point3;

            List<Triangle2D> Result = new List<Triangle2D>();


            Triangle2D tempT = new Triangle2D();
            #region triagelate
            // Two triangles per side fill the quad between the outer straight segment and the
            // inner one.
            tempT = new Triangle2D();
            tempT.Point1 = pos1.Clone() as Vector2;
            tempT.Point2 = pos12.Clone() as Vector2;
            tempT.Point3 = pos1_.Clone() as Vector2;
            Result.Add(tempT);
            tempT = new Triangle2D();
            tempT.Point1 = pos1_.Clone() as Vector2;
            tempT.Point2 = pos12.Clone() as Vector2;
            tempT.Point3 = pos12_.Clone() as Vector2;
            Result.Add(tempT);

            tempT = new Triangle2D();
            tempT.Point1 = pos2.Clone() as Vector2;
            tempT.Point2 = pos22.Clone() as Vector2;
            tempT.Point3 = pos2_.Clone() as Vector2;
            Result.Add(tempT);
            tempT = new Triangle2D();
            tempT.Point1 = pos2_.Clone() as Vector2;
            tempT.Point2 = pos22.Clone() as Vector2;
            tempT.Point3 = pos22_.Clone() as Vector2;
            Result.Add(tempT);

            tempT = new Triangle2D();
            tempT.Point1 = pos3.Clone() as Vector2;
            tempT.Point2 = pos32.Clone() as Vector2;
            tempT.Point3 = pos3_.Clone() as Vector2;
            Result.Add(tempT);
            tempT = new Triangle2D();
            tempT.Point1 = pos3_.Clone() as Vector2;
            tempT.Point2 = pos32.Clone() as Vector2;
            tempT.Point3 = pos32_.Clone() as Vector2;
            Result.Add(tempT);
            #endregion

            // d1 - d3 points along the inward bisector at the first vertex, and the fillet centre
            // lies r / sin 30° = 2r along it. The inner vertex sits 2·tw along the same bisector,
            // so po12 is 2(r2 + tw) = 2r from the outer vertex, which is the same point as po1 up
            // to rounding; for example, tw = 5 and r2 = 3 give po1 ≈ (13.86, 8).
            Vector2 unit = tinct.Point1 - tinct.Point3;
            unit.Normalize();
            Vector2 po1 = t1.Point1 + r / Math.Sin(30 * Math.PI / 180) * unit;
            Vector2 po12 = t2.Point1 + r2 / Math.Sin(30 * Math.PI / 180) * unit;
            unit = tinct.Point2 - tinct.Point1;
            unit.Normalize();
            Vector2 po2 = t1.Point2 + r / Math.Sin(30 * Math.PI / 180) * unit;
            Vector2 po22 = t2.Point2 + r2 / Math.Sin(30 * Math.PI / 180) * unit;
            unit = tinct.Point3 - tinct.Point2;
            unit.Normalize();
            Vector2 po3 = t1.Point3 + r / Math.Sin(30 * Math.PI / 180) * unit;
            Vector2 po32 = t2.Point3 + r2 / Math.Sin(30 * Math.PI / 180) * unit;

            Vector2 vu1 = new Vector2();
            Vector2 vu12 = new Vector2();
            Vector2 vu2 = new Vector2();
            Vector2 vu22 = new Vector2();
            
            // These are radius vectors from each corner centre to the tangent point on the side
            // that ends at that corner (pos32, pos12, pos22). They have length r for the outer
            // triangle and r2 for the inner one, and the loops below sweep them around the corner.
            Triangle2D unitTriAroundPoint1 = new Triangle2D(
                pos32 - po1, pos12 - po2, pos22 - po3);
            Triangle2D unitTriAroundPoint3 = new Triangle2D(
                pos32_ - po12, pos12_ - po22, pos22_ - po32);

            // Step i covers the angles from (i-1)·120/Prec to i·120/Prec degrees, applied as
            // negative rotations in radians. 120° is 180° minus the 60° corner angle, so the last
            // step reaches the tangent point on the next side.
            for (int i = 1; i <= Prec; i++)
            {
                // Rotate is called only for its effect on the vector, so a clone is rotated and
                // the base radius stays unchanged for the next step.
                vu1 = unitTriAroundPoint1.Point1.Clone() as Vector2;
                vu1.Rotate(-(i - 1) * (120.0 / Prec * Math.PI / 180));
                vu12 = unitTriAroundPoint1.Point1.Clone() as Vector2;
                vu12.Rotate(-(i) * (120.0 / Prec * Math.PI / 180));

                vu2 = unitTriAroundPoint3.Point1.Clone() as Vector2;
                vu2.Rotate(-(i - 1) * (120.0 / Prec * Math.PI / 180));
                vu22 = unitTriAroundPoint3.Point1.Clone() as Vector2;
                vu22.Rotate(-(i) * (120.0 / Prec * Math.PI / 180));

                // Two triangles join the chord of the outer arc to the chord of the inner arc,
                // forming one segment of the ring.
                tempT = new Triangle2D();
                tempT.Point1 = (po1+vu1).Clone() as Vector2;
                tempT.Point2 = (po1+vu12).Clone() as Vector2;
                tempT.Point3 = (po12+vu2).Clone() as Vector2;
                Result.Add(tempT);
                tempT = new Triangle2D();
                tempT.Point1 = (po12 + vu2).Clone() as Vector2;
                tempT.Point2 = (po1 + vu12).Clone() as Vector2;
                tempT.Point3 = (po12 + vu22).Clone() as Vector2;
                Result.Add(tempT);
            }
            // This is the same sweep at the second vertex, using centres po2/po22 and the second
            // pair of radius vectors.
            for (int i = 1; i <= Prec; i++)
            {
                vu1 = unitTriAroundPoint1.Point2.Clone() as Vector2;
                vu1.Rotate(-(i - 1) * (120.0 / Prec * Math.PI / 180));
                vu12 = unitTriAroundPoint1.Point2.Clone() as Vector2;
                vu12.Rotate(-(i) * (120.0 / Prec * Math.PI / 180));

                vu2 = unitTriAroundPoint3.Point2.Clone() as Vector2;
                vu2.Rotate(-(i - 1) * (120.0 / Prec * Math.PI / 180));
                vu22 = unitTriAroundPoint3.Point2.Clone() as Vector2;
                vu22.Rotate(-(i) * (120.0 / Prec * Math.PI / 180));

                tempT = new Triangle2D();
                tempT.Point1 = (po2 + vu1).Clone() as Vector2;
                tempT.Point2 = (po2 + vu12).Clone() as Vector2;
                tempT.Point3 = (po22 + vu2).Clone() as Vector2;
                Result.Add(tempT);
                tempT = new Triangle2D();
                tempT.Point1 = (po22 + vu2).Clone() as Vector2;
                tempT.Point2 = (po2 + vu12).Clone() as Vector2;
                tempT.Point3 = (po22 + vu22).Clone() as Vector2;
                Result.Add(tempT);
            }
            // This is the same sweep at the third vertex, using centres po3/po32 and the third
            // pair of radius vectors.
            for (int i = 1; i <= Prec; i++)
            {
                vu1 = unitTriAroundPoint1.Point3.Clone() as Vector2;
                vu1.Rotate(-(i - 1) * (120.0 / Prec * Math.PI / 180));
                vu12 = unitTriAroundPoint1.Point3.Clone() as Vector2;
                vu12.Rotate(-(i) * (120.0 / Prec * Math.PI / 180));

                vu2 = unitTriAroundPoint3.Point3.Clone() as Vector2;
                vu2.Rotate(-(i - 1) * (120.0 / Prec * Math.PI / 180));
                vu22 = unitTriAroundPoint3.Point3.Clone() as Vector2;
                vu22.Rotate(-(i) * (120.0 / Prec * Math.PI / 180));

                tempT = new Triangle2D();
                tempT.Point1 = (po3 + vu1).Clone() as Vector2;
                tempT.Point2 = (po3 + vu12).Clone() as Vector2;
                tempT.Point3 = (po32 + vu2).Clone() as Vector2;
                Result.Add(tempT);
                tempT = new Triangle2D();
                tempT.Point1 = (po32 + vu2).Clone() as Vector2;
                tempT.Point2 = (po3 + vu12).Clone() as Vector2;
                tempT.Point3 = (po32 + vu22).Clone() as Vector2;
                Result.Add(tempT);
            }

            return Result;
        }
    }
}
