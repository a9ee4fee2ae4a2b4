/*
 * Checks MathTools angle and coordinate conversions, clamping, tolerance comparisons and list
 * copying, then vector operators and cloning. It finishes with dense, 2×2 and tridiagonal
 * matrices, each on a small case whose result is worked by hand.
 */
using System.Collections.Generic;
using GalreTia.Math;
using GalreTia.Math.LinAlg;
using Xunit;

namespace Tests.GalreTiaMath
{
    public class LinAlgTests
    {
        [Fact]
        public void MathToolsConversionsAndComparisons()
        {
            Assert.Equal(180.0, MathTools.ToDegrees(System.Math.PI), 12);
            Assert.Equal(System.Math.PI / 2, MathTools.ToRadian(90), 12);
            Vector3 c = MathTools.SphericalToCartesian(2f, 0.3, 0.4);
            MathTools.CartesianToSpherical(c, out double r, out double polar, out double elevation);
            // Converting to Cartesian and back must return the radius 2 and the two angles 0.3 and
            // 0.4 unchanged.
            Assert.Equal(2.0, r, 12);
            Assert.Equal(0.3, polar, 12);
            Assert.Equal(0.4, elevation, 12);
            Vector2 p = MathTools.CartesianToPolar(new Vector2(0, 2));
            // The point (0, 2) lies at radius 2 and angle π/2, returned as the pair (2, π/2).
            Assert.True(p.Equals(new Vector2(2, System.Math.PI / 2), 1e-12));
            Assert.True(MathTools.PolarToCartesian(p).Equals(new Vector2(0, 2), 1e-12));
            // With a single argument, Clamp is expected to cap the value at 100.
            Assert.Equal(100, MathTools.Clamp(150));
            Assert.Equal(-1, MathTools.Clamp(-5, -1, 1));
            // The default tolerance accepts a gap of 1e−10. With an explicit tolerance of 1e−9, a
            // gap of 1e−9 is expected to count as unequal.
            Assert.True(MathTools.Equals(1.0, 1.0 + 1e-10) && !MathTools.Equals(1.0, 1.0 + 1e-9, 1e-9));
            Assert.True(MathTools.IsGreaterThanOrEqual(1.0 - 1e-10, 1.0) && !MathTools.IsLessThanOrEqual(1.1, 1.0));
            var list = new List<Vector2> { new Vector2(1, 2), null };
            // Clone copies each element and drops the null, so the copy has one item. Editing it
            // leaves the original's X at 1; ToList below also drops the null.
            List<Vector2> clone = MathTools.Clone(list);
            clone[0].X = 5;
            Assert.Single(clone);
            Assert.Equal(1.0, list[0].X);
            Assert.Single(MathTools.ToList(new Vector3[] { null, new Vector3() }));
        }

        [Fact]
        public void VectorOperatorsAndCloneKeepTheirType()
        {
            var a = new Vector2(3, 4);
            // The * operator between two vectors is the dot product, 3·3 + 4·4 = 25.
            Assert.Equal(25.0, a * a);
            Assert.Equal(5.0, a.Norm);
            object clone = a.Clone();
            Assert.IsType<Vector2>(clone);
            a.Normalize();
            Assert.Equal(0.6, a.X, 12);
            Assert.True(Vector3.CrossProduct(new Vector3(1, 0, 0), new Vector3(0, 1, 0)).Equals(new Vector3(0, 0, 1), 0));
            Assert.Equal(3, new Vector3().Rows);
            Assert.True(Vector2.LinesIntersectionPointOrNull(new Vector2(0, 0), new Vector2(1, 1), new Vector2(0, 2), new Vector2(2, 0)).Equals(new Vector2(1, 1), 1e-12));
            // The lines through these pairs meet at (1.5, 1.5), past (1, 1), and Intersection is
            // expected to return null for them.
            Assert.Null(Vector2.Intersection(new Vector2(0, 0), new Vector2(1, 1), new Vector2(0, 3), new Vector2(3, 0)));
        }

        [Fact]
        public void MatricesMultiplyTransposeAndSolve()
        {
            var m = new DenseMatrix(2, 3);
            m[0, 0] = 1; m[0, 1] = 2; m[0, 2] = 3; m[1, 2] = 1;
            // The rows of m are (1, 2, 3) and (0, 0, 1), so mᵀm is 3 × 3 and its [2, 2] entry is
            // 3·3 + 1·1 = 10.
            DenseMatrix mtm = m.Transpose() * m;
            Assert.Equal(3, mtm.Rows);
            Assert.Equal(10.0, mtm[2, 2]);
            Assert.Equal("1;2;3", m.ToString(0));
            var u = new DenseMatrix(2);
            u[0, 1] = 7;
            // The upper entry at [0, 1] is mirrored into [1, 0].
            u.MakeSymmetricLowerTriangle();
            Assert.Equal(7.0, u[1, 0]);
            // After mirroring, u has 7 in both off-diagonal places. (u + u)/2·3 is 3u, and times
            // (1, 0) it gives u's first column scaled by 3, so v[1] = 21.
            Vector v = ((u + u) / 2 * 3.0) * new Vector2(1, 0);
            Assert.Equal(21.0, v[1]);

            var rotation = new Matrix2x2();
            rotation[0, 0] = 0; rotation[0, 1] = -1; rotation[1, 0] = 1; rotation[1, 1] = 0;
            Assert.True((rotation.Inverse() * (rotation * new Vector2(1, 2))).Equals(new Vector2(1, 2), 1e-12));

            var tri = new MatrixTriDiag(3);
            for (int i = 0; i < 3; i++) tri[i, i] = 2;
            tri[0, 1] = tri[1, 0] = tri[1, 2] = tri[2, 1] = 1;
            // The matrix has 2 on the diagonal and 1 beside it, and multiplied by (1, 2, 3) it
            // gives (4, 8, 8).
            Vector x = tri.Solve(new Vector(4.0, 8.0, 8.0));
            Assert.True(x.Equals(new Vector(1.0, 2.0, 3.0), 1e-12));
            // An entry outside the three bands reads as 0.
            Assert.Equal(0.0, tri[0, 2]);
            Assert.Throws<System.InvalidOperationException>(() => new MatrixTriDiag(2).Solve(new Vector(1.0, 1.0)));
            // m is 2 × 3, so m·m has inner sizes 3 and 2 that do not match, and is expected to
            // throw.
            Assert.Throws<System.ArgumentException>(() => m * m);
        }
    }
}
