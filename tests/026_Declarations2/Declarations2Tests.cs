using System;
using System.Collections.Generic;
using System.Linq;
using Declarations2.Math;
using Declarations2.Math.Functions;
using Declarations2.Tools;
using GalreTia.Math.LinAlg;
using Xunit;

namespace Tests.Declarations2
{
    public class FunctionTests
    {
        [Fact]
        public void MultiLinearInterpolatesInvertsAndAdds()
        {
            var ml = new MultiLinear(new Vector2(2, 4), new Vector2(0, 0));
            Assert.Equal(2.0, ml.Y(1));
            Assert.Equal(6.0, ml.Y(3));
            Assert.Equal(1.0, ml.X(2));
            Assert.Equal(2.0, ml.dYdx(5));
            var sum = new MultiLinear(new Vector2(0, 0), new Vector2(10, 10)) + new MultiLinear(new Vector2(1, 1), new Vector2(2, 2));
            Assert.Equal(new[] { 0.0, 1, 2, 10 }, sum.Nodes.Select(n => n.X));
            Assert.Equal(new[] { 0.0, 2, 4, 20 }, sum.Nodes.Select(n => n.Y));
            Assert.Equal(8.0, (ml * 2).Y(2));
        }

        [Fact]
        public void SplineCubicIsANaturalSplineThroughTheNodes()
        {
            var nodes = new List<Vector2> { new Vector2(0, 0), new Vector2(1, 1), new Vector2(2, 0), new Vector2(3, 1) };
            var spline = new SplineCubic(nodes);
            Assert.Equal(1.0, spline.Y(1), 12);
            Assert.Equal(0.0, spline.Y(2), 12);
            Assert.Equal(0.75, spline.Y(0.5), 12);
            Assert.Equal(0.5, spline.Y(1.5), 12);
            Assert.Equal(0.0, spline.Parts[0].ScndDerivative(0), 12);
            Assert.Equal(spline.Parts[0].FrstDerivative(1), spline.Parts[1].FrstDerivative(1), 12);
            // Unequal spacing: slope and curvature stay continuous at the inner nodes.
            var uneven = new SplineCubic(new List<Vector2> { new Vector2(0, 0), new Vector2(1, 1), new Vector2(3, 0), new Vector2(4, 2) });
            Assert.Equal(uneven.Parts[0].FrstDerivative(1), uneven.Parts[1].FrstDerivative(1), 9);
            Assert.Equal(uneven.Parts[1].FrstDerivative(3), uneven.Parts[2].FrstDerivative(3), 9);
            Assert.Equal(uneven.Parts[1].ScndDerivative(3), uneven.Parts[2].ScndDerivative(3), 9);
        }

        [Fact]
        public void CustomConstantExponentialAndIsoSpacedFunctionsEvaluate()
        {
            var data = new[] { new Vector2(0, 0), new Vector2(1, 1), new Vector2(2, 0), new Vector2(3, 1) };
            Assert.Equal(0.5, new CustomFunction(data, CustomFunction.InterpolationType.LinearSpline).Y(0.5), 12);
            var cubic = new CustomFunction(data, CustomFunction.InterpolationType.CubicSpline);
            Assert.Equal(0.75, cubic.Y(0.5), 12);
            Assert.Equal(3.0, cubic.Xmax);
            var none = new CustomFunction(data, CustomFunction.InterpolationType.None);
            Assert.Equal(0.0, none.Y(1));
            Assert.True(double.IsNaN(none.X(1)));

            Assert.Equal(3.0, new ConstantFunction(3).Y(100));
            var exp = new ExponentialCurve(1, 2, 0.5);
            Assert.Equal(1 + 2 * System.Math.E, exp.Y(2), 12);
            Assert.Equal(2.0, exp.X(1 + 2 * System.Math.E), 12);
            Assert.True(double.IsNaN(exp.X(0)));

            var iso = new IsoSpaced(new double[] { 1, 3, 2 }, 0, 0.5);
            Assert.Equal(2.5, iso.Y(0.75), 12);
            Assert.Equal(1.0, iso.Y(-1));
            Assert.Equal(2.0, iso.Y(5));
        }
    }

    public class GeometryTests
    {
        [Fact]
        public void CoordinateSystemAndPlane()
        {
            var cs = new CoordinateSystem(new Vector3(1, 1, 1), new Vector3(0, 1, 0), new Vector3(-1, 0, 0), new Vector3(0, 0, 1));
            Vector mapped = cs.TransformMatrix * new Vector3(1, 2, 3);
            Assert.True(mapped.Equals(new Vector3(-2, 1, 3), 1e-12));
            var rounded = new CoordinateSystem(new Vector3(), new Vector3(0.70710678, 0.70710678, 0), new Vector3(0, 1, 0), new Vector3(0, 0, 1), 2);
            Assert.Equal(0.71, rounded.AxisX.X);
            var copy = (CoordinateSystem)cs.Clone();
            copy.Origin.X = 5;
            Assert.Equal(1.0, cs.Origin.X);

            var plane = new global::Declarations2.Math.Plane(0, 0, 2, -4);
            Assert.Equal(1.0, plane.C);
            Assert.Equal(-2.0, plane.D);
            var through = new global::Declarations2.Math.Plane(new Vector3(0, 0, 1), new Vector3(1, 0, 1), new Vector3(0, 1, 1));
            Assert.True(through.N.Equals(new Vector3(0, 0, 1), 1e-12));
            Assert.Equal(-1.0, through.D, 12);
            Assert.Throws<ArgumentException>(() => new global::Declarations2.Math.Plane(new Vector3(0, 0, 0), new Vector3(1, 1, 1), new Vector3(2, 2, 2)));
        }

        [Fact]
        public void ShearFactorsOfARectangleAndAnIShape()
        {
            // A 100 x 200 rectangle given as two stacked parts goes through the cut sweep: 1.5.
            SectionTools.DetermineShearFactorTrapezoid(out double lu, out double lv, 100, 100, 200, 100, 50);
            Assert.Equal(1.5, lu, 6);
            Assert.Equal(1.5, lv, 6);
            SectionTools.DetermineShearFactorGeneralI(out lu, out lv, 10, 50);
            Assert.Equal(1.5, lu);
            // A tall triangle (30 wide, 300 high) has its largest shear at mid-height, 50 below the
            // centroid: 1.5. The sweep must reach it.
            SectionTools.DetermineShearFactorTrapezoid(out lu, out lv, 1e-3, 30, 300);
            Assert.Equal(1.5, lu, 4);

            // I 200 high, web 10, flanges 100 x 10: A = 3800, Iu = 22926666.7, Iv = 1681666.7.
            // Strong axis: S = 135500 at the centroid over the web; weak axis: S = 24750 over
            // both flanges (t = 20) at the web face.
            SectionTools.DetermineShearFactorGeneralI(out lu, out lv, 10, 200, 45, 10, 45, 10, 45, 10, 45, 10);
            Assert.Equal(135500.0 * 3800 / (10 * 22926666.667), lu, 3);
            Assert.Equal(24750.0 * 3800 / (20 * 1681666.667), lv, 3);
        }

        [Fact]
        public void AnAngleKeepsItsShearFactorsWhenMirroredOrLaidDown()
        {
            // An L 100 x 50 x 10 standing, its 40 wide flange to the left (product of inertia > 0)
            // and to the right (< 0), and laid down (web 50 high, flange 90 wide: Iz < Iy). The
            // principal axes follow the shape, so mirroring keeps both factors and laying it down
            // swaps them.
            SectionTools.DetermineShearFactorGeneralI(out double lu, out double lv, 10, 100, c: 40, d: 10);
            SectionTools.DetermineShearFactorGeneralI(out double mirroredU, out double mirroredV, 10, 100, g: 40, h: 10);
            SectionTools.DetermineShearFactorGeneralI(out double lyingU, out double lyingV, 10, 50, c: 90, d: 10);
            Assert.Equal(lu, mirroredU, 6);
            Assert.Equal(lv, mirroredV, 6);
            Assert.Equal(lv, lyingU, 6);
            Assert.Equal(lu, lyingV, 6);
        }

        [Fact]
        public void AZSectionKeepsItsShearFactorsWhenMirrored()
        {
            // Z 100 high, web 10, flanges 40 x 10, top flange to the left and bottom to the right:
            // A = 1800, Iz = 2460000, Iy = 615000, Iyz = -900000, so the principal axes turn by
            // -22.146 degrees and Iv = 248699.69. The cut along the major axis through the
            // centroid crosses the web and both flanges at a slant, t = 10 / sin(22.146) +
            // 20 / cos(22.146) = 48.120, with S = 8938.59. The mirrored Z gives the same.
            SectionTools.DetermineShearFactorGeneralI(out double lu, out double lv, 10, 100, e: 40, f: 10, g: 40, h: 10);
            SectionTools.DetermineShearFactorGeneralI(out double mirroredU, out double mirroredV, 10, 100, c: 40, d: 10, a: 40, b: 10);
            Assert.Equal(8938.59 * 1800 / (48.120 * 248699.69), lv, 3);
            Assert.Equal(mirroredU, lu, 6);
            Assert.Equal(mirroredV, lv, 6);
        }

        [Fact]
        public void AHollowTriangleWithAnOuterRadiusKeepsItsShearFactor()
        {
            // Triangle 100 with wall 5 and outer radius 5: each corner loses an equilateral
            // triangle of side 1.257617 * 5. A = 1318.73 and I = 885853 about every axis. The cut
            // through the centroid crosses both side walls (t = 11.547) with S = 15177.78. Above
            // the apex fillet's lower edge the fillet takes the whole width, so no cut there counts.
            SectionTools.DetermineShearFactorTHS(out double lu, out double lv, 100, 5, 5);
            Assert.Equal(15177.78 * 1318.73 / (11.547 * 885853), lu, 3);
        }

        [Fact]
        public void ATriangleRoundedIntoAHexagonHasTheHexagonsShearFactor()
        {
            // Triangle 100 with wall 100 / (2 sqrt 3), which closes the void, and outer radius
            // 100 / 3 / 1.257617: each corner loses an equilateral triangle of side 100 / 3, which
            // leaves a regular hexagon of side a = 100 / 3. Cut across its flats through the
            // centre: S = 7 sqrt3 a^3 / 24, A = 3 sqrt3 a^2 / 2, I = 5 sqrt3 a^4 / 16, t = sqrt3 a,
            // so lambdaV = 63 / 45 = 1.4.
            SectionTools.DetermineShearFactorTHS(out double lu, out double lv, 100, 100 / (2 * Math.Sqrt(3)), 100 / 3.0 / 1.257617);
            Assert.Equal(1.4, lv, 3);
        }

        [Fact]
        public void AHollowTriangleWithBothRadiiHasItsHandShearFactors()
        {
            // Triangle 100 with wall 5, outer radius 10 and inner radius 5: the outer corners lose
            // and the void's corners gain equilateral triangles of side 1.257617 r. A = 1216.00 and
            // I = 748090.3 about every axis. The cut along the axis of symmetry crosses the base wall
            // and the apex wall, which the two apex fillets leave 3 * 5 - sqrt3 / 2 * (12.576 -
            // 6.288) = 9.5544 thick in all, with S = 13287.44. The cut through the centroid across
            // the axis crosses the two side walls (t = 11.547) with S = 13402.52.
            SectionTools.DetermineShearFactorTHS(out double lu, out double lv, 100, 5, 10, 5);
            Assert.Equal(13287.44 * 1216.00 / (9.5544 * 748090.3), lv, 3);
            Assert.Equal(13402.52 * 1216.00 / (11.547 * 748090.3), lu, 3);
        }
    }
}
