/*
 * Turns a parametric cross-section into a list of 2D triangles for display or meshing. TryGetMesh
 * picks a type-specific triangulation routine by section type, and each routine builds triangles
 * from named measurements in local coordinates. TryGetMesh then asks Sections for the section's
 * gravity centre and moves every vertex in place by one offset derived from the triangles'
 * coordinate range and that centre. An unknown type, or a failed gravity-centre lookup, yields an
 * empty list.
 */
using System;
using System.Collections.Generic;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using GalreTia.UBSM.Physical;

namespace GalreTia.UBSM.Tools
{
    using Math = System.Math;

    public partial class LegacyMesher
    {
        private static double Prec = 30;
        
        /// <summary>
        /// Builds a flanged section with its origin at the bottom-left and y upward. The top flange
        /// is the rectangle x 0..B, y H-tf..H, split into two triangles. The web is a trapezoid
        /// centred on B/2, twb wide at y=0 and twt wide where it meets the flange, also split into
        /// two. With B=100, H=200, tf=10, twb=8 and twt=6, the flange triangles are
        /// (0,200)(100,200)(100,190) and (0,200)(0,190)(100,190). The web triangles are
        /// (46,0)(47,190)(54,0) and (53,190)(47,190)(54,0).
        /// </summary>
        private static List<Triangle2D> TriangulationSection26(List<Measurement> Measurements)
        {
            List<Triangle2D> tri = new List<Triangle2D>();
            Triangle2D Trian = new Triangle2D { Point1 = new Vector2(), Point2 = new Vector2(), Point3 = new Vector2() };
            Trian.Point1.X = 0;
            Trian.Point1.Y = GetValue(Measurements, "H");
            Trian.Point2.X = GetValue(Measurements, "B");
            Trian.Point2.Y = GetValue(Measurements, "H");
            Trian.Point3.X = GetValue(Measurements, "B");
            Trian.Point3.Y = GetValue(Measurements, "H")- GetValue(Measurements, "tf");
            tri.Add(Trian);

            // Coordinates are copied as numbers rather than sharing the first triangle's Vector2
            // objects, so the later in-place translation moves each vertex exactly once.
            Trian = new Triangle2D { Point1 = new Vector2(), Point2 = new Vector2(), Point3 = new Vector2() };
            Trian.Point1.X = tri[0].Point1.X;
            Trian.Point1.Y = tri[0].Point1.Y;
            Trian.Point2.X = 0;
            Trian.Point2.Y = GetValue(Measurements, "H") - GetValue(Measurements, "tf");
            Trian.Point3.X = tri[0].Point3.X;
            Trian.Point3.Y = tri[0].Point3.Y;
            tri.Add(Trian);
            Trian = new Triangle2D { Point1 = new Vector2(), Point2 = new Vector2(), Point3 = new Vector2() };
            // The web's bottom edge uses twb and its top edge uses twt, so the two web triangles
            // together cover a tapered web.
            Trian.Point1.X = GetValue(Measurements, "B") / 2 - GetValue(Measurements, "twb") / 2;
            Trian.Point1.Y = 0;
            Trian.Point2.X = GetValue(Measurements, "B") / 2 - GetValue(Measurements, "twt") / 2;
            Trian.Point2.Y = GetValue(Measurements, "H") - GetValue(Measurements, "tf");
            Trian.Point3.X = GetValue(Measurements, "B") / 2 + GetValue(Measurements, "twb") / 2;
            Trian.Point3.Y = 0;
            tri.Add(Trian);
            Trian = new Triangle2D { Point1 = new Vector2(), Point2 = new Vector2(), Point3 = new Vector2() };
            Trian.Point1.X = GetValue(Measurements, "B") / 2 + GetValue(Measurements, "twt") / 2;
            Trian.Point1.Y = GetValue(Measurements, "H") - GetValue(Measurements, "tf");
            Trian.Point2.X = tri[2].Point2.X;
            Trian.Point2.Y = tri[2].Point2.Y;
            Trian.Point3.X = tri[2].Point3.X;
            Trian.Point3.Y = tri[2].Point3.Y;
            tri.Add(Trian);
            Trian = new Triangle2D { Point1 = new Vector2(), Point2 = new Vector2(), Point3 = new Vector2() };
            return tri;
        }

        /// <summary>
        /// Approximates a hollow tube as an octagonal ring centred at the origin. It yields 16
        /// triangles: for each of the 8 sides, the quad formed by two outer and two inner corners
        /// is split along one diagonal.
        /// </summary>
        private static List<Triangle2D> TriangulationSection27(List<Measurement> Measurements)
        {
            List<Triangle2D> tri = new List<Triangle2D>();
            Triangle2D Trian = new Triangle2D { Point1 = new Vector2(), Point2 = new Vector2(), Point3 = new Vector2() };
            Vector2 P = new Vector2 { X = 0, Y = 0 };
            for (int i = 1; i <= 8; i++)
            {
                Vector2 T1 = new Vector2();
                Vector2 T2 = new Vector2();
                Vector2 T3 = new Vector2();
                Vector2 T4 = new Vector2();

                // Dividing by cos(pi/8) turns the half-height into the octagon's corner radius, so
                // the flat sides lie H/2 from the centre. Starting at pi/8 puts corners at 22.5
                // degrees and flats on the axes. For H=100 and tw=5, the outer corner radius is
                // about 54.12 and the inner one about 48.71.
                T1.X = P.X + (GetValue(Measurements, "H") / 2) / Math.Cos(Math.PI / 8) * Math.Cos(Math.PI / 8 + (i - 1) * Math.PI / 4);
                T1.Y = P.Y + (GetValue(Measurements, "H") / 2) / Math.Cos(Math.PI / 8) * Math.Sin(Math.PI / 8 + (i - 1) * Math.PI / 4);
                T2.X = P.X + (GetValue(Measurements, "H") / 2) / Math.Cos(Math.PI / 8) * Math.Cos(Math.PI / 8 + i * Math.PI / 4);
                T2.Y = P.Y + (GetValue(Measurements, "H") / 2) / Math.Cos(Math.PI / 8) * Math.Sin(Math.PI / 8 + i * Math.PI / 4);
                // T4 and T3 are the inner corners at the same angles as T1 and T2, giving a wall
                // thickness of tw measured across the flats.
                T4.X = P.X + (GetValue(Measurements, "H") / 2 - GetValue(Measurements, "tw")) / Math.Cos(Math.PI / 8) * Math.Cos(Math.PI / 8 + (i - 1) * Math.PI / 4);
                T4.Y = P.Y + (GetValue(Measurements, "H") / 2 - GetValue(Measurements, "tw")) / Math.Cos(Math.PI / 8) * Math.Sin(Math.PI / 8 + (i - 1) * Math.PI / 4);
                T3.X = P.X + (GetValue(Measurements, "H") / 2 - GetValue(Measurements, "tw")) / Math.Cos(Math.PI / 8) * Math.Cos(Math.PI / 8 + i * Math.PI / 4);
                T3.Y = P.Y + (GetValue(Measurements, "H") / 2 - GetValue(Measurements, "tw")) / Math.Cos(Math.PI / 8) * Math.Sin(Math.PI / 8 + i * Math.PI / 4);

                // Each triangle gets cloned points, so no Vector2 is shared between triangles and
                // TryGetMesh's in-place Translate cannot shift a shared corner twice.
                Trian.Point1 = T1.Clone() as Vector2;
                Trian.Point2 = T2.Clone() as Vector2;
                Trian.Point3 = T3.Clone() as Vector2;
                tri.Add(Trian);
                Trian = new Triangle2D { Point1 = new Vector2(), Point2 = new Vector2(), Point3 = new Vector2() };
                Trian.Point1 = T1.Clone() as Vector2;
                Trian.Point2 = T3.Clone() as Vector2;
                Trian.Point3 = T4.Clone() as Vector2;
                tri.Add(Trian);
                Trian = new Triangle2D { Point1 = new Vector2(), Point2 = new Vector2(), Point3 = new Vector2() };
            }
            return tri;
        }

        /// <summary>
        /// Each case hands the section's measurements to its routine, and the routine reads the
        /// named values it needs from them.
        /// </summary>
        public static List<Triangle2D> TryGetMesh(ParametricSection section)
        {
            List<Triangle2D> MyTriangles =new List<Triangle2D>();
            switch (section.SectionType)
            {
                case ParametricSectionType.I:
                    MyTriangles = TriangulationSection1(section.Measurements);
                    break;

                case ParametricSectionType.UPE:
                    MyTriangles = TriangulationSection13(section.Measurements);
                    break;

                case ParametricSectionType.LD:
                    MyTriangles = TriangulationSection9(section.Measurements);
                    break;


                case ParametricSectionType.HEA:
                    MyTriangles = TriangulationSection10(section.Measurements);
                    break;

                case ParametricSectionType.HEB:
                    MyTriangles = TriangulationSection11(section.Measurements);
                    break;

                case ParametricSectionType.HEM:
                    MyTriangles = TriangulationSection12(section.Measurements);
                    break;
                case ParametricSectionType.Tube:
                    MyTriangles = TriangulationSection27(section.Measurements);
                    break;

                case ParametricSectionType.SHSWelded:
                    MyTriangles = TriangulationSection25(section.Measurements);
                    break;

                case ParametricSectionType.IPE:
                    MyTriangles = TriangulationSection2(section.Measurements);
                    break;

                case ParametricSectionType.NPIW:
                    MyTriangles = TriangulationSection26(section.Measurements);
                    break;

                case ParametricSectionType.DIN1025B:
                    MyTriangles = TriangulationSection4(section.Measurements);
                    break;

                case ParametricSectionType.UPN:
                    MyTriangles = TriangulationSection16(section.Measurements);
                    break;

                case ParametricSectionType.DIN1025C:
                    MyTriangles = TriangulationSection5(section.Measurements);
                    break;

                case ParametricSectionType.LNPStand:
                    MyTriangles = TriangulationSection8(section.Measurements);
                    break;

                case ParametricSectionType.SHSRolled:
                    MyTriangles = TriangulationSection6(section.Measurements);
                    break;

                case ParametricSectionType.STab:
                    MyTriangles = TriangulationSection7(section.Measurements);
                    break;

                // Section types without a routine return an empty list, and the gravity-centre
                // step below is then skipped.
                default:
                    MyTriangles = new List<Triangle2D>();
                    break;

            }
            if (MyTriangles.Count > 0)
            {
                Sections.Result Result;
                GalreTia.UBSM.Math.Vector2 Cg = new GalreTia.UBSM.Math.Vector2();
                // The centre is needed before any translation; if the lookup does not report
                // SUCCESS, the triangles are discarded rather than returned unpositioned.
                Sections.TryGetGravityCenter(section, out Result, out Cg);
                if (Result == Sections.Result.SUCCESS)
                {
                    // The range starts from the first triangle's first vertex and is widened by
                    // all three vertices of every later triangle.
                    double Xmin = MyTriangles[0].Point1.X,
                        Ymin = MyTriangles[0].Point1.Y,
                        Xmax = MyTriangles[0].Point1.X,
                        Ymax = MyTriangles[0].Point1.Y;
                    for (int i = 1; i < MyTriangles.Count; i++)
                    {
                        Xmin = Math.Min(Xmin, MyTriangles[i].Point1.X);
                        Xmin = Math.Min(Xmin, MyTriangles[i].Point2.X);
                        Xmin = Math.Min(Xmin, MyTriangles[i].Point3.X);
                        Ymin = Math.Min(Ymin, MyTriangles[i].Point1.Y);
                        Ymin = Math.Min(Ymin, MyTriangles[i].Point2.Y);
                        Ymin = Math.Min(Ymin, MyTriangles[i].Point3.Y);
                        Xmax = Math.Max(Xmax, MyTriangles[i].Point1.X);
                        Xmax = Math.Max(Xmax, MyTriangles[i].Point2.X);
                        Xmax = Math.Max(Xmax, MyTriangles[i].Point3.X);
                        Ymax = Math.Max(Ymax, MyTriangles[i].Point1.Y);
                        Ymax = Math.Max(Ymax, MyTriangles[i].Point2.Y);
                        Ymax = Math.Max(Ymax, MyTriangles[i].Point3.Y);
                    }
                    // The offset moves the midpoint of the coordinate range to (-Cg.X, -Cg.Y). For
                    // the flanged example above, X spans 0..100, so with Cg.X=0 the offset dx is
                    // -50 and the section ends up spanning -50..50.
                    double dx = -(Xmax + Xmin) / 2 - Cg.X;
                    double dy = -(Ymax + Ymin) / 2 - Cg.Y;
                    var Correct = new Vector2(dx, dy);
                    // Vertices are shifted in place, so the returned triangles carry the corrected
                    // positions with no further copy.
                    for (int i = 0; i < MyTriangles.Count; i++)
                    {
                        MyTriangles[i].Point1.Translate(Correct);
                        MyTriangles[i].Point2.Translate(Correct);
                        MyTriangles[i].Point3.Translate(Correct);
                    }
                }
                else
                {
                    // Clearing, rather than returning a new list, keeps the single return path
                    // below; callers receive an empty list on failure.
                    MyTriangles.Clear();
                }
            }
            return MyTriangles;
        }
    }
}
