/*
 * Specialises the dense matrix to a fixed 2 x 2 size with a closed-form determinant and inverse.
 * Its products return Matrix2x2 and Vector2 instead of the general types.
 */
using System;

namespace GalreTia.Math.LinAlg
{
    /// <summary>
    /// A 2 x 2 matrix, mostly for plane rotations and scalings.
    /// </summary>
    [Serializable]
    public class Matrix2x2 : DenseMatrix
    {
        public Matrix2x2() : base(2) { }

        public double Determinant
        {
            get { return this[0, 0] * this[1, 1] - this[0, 1] * this[1, 0]; }
        }

        /// <summary>
        /// The inverse matrix; a singular matrix throws.
        /// </summary>
        public Matrix2x2 Inverse()
        {
            double det = Determinant;
            // Only an exact zero determinant throws; a nearly singular matrix yields very large
            // entries instead.
            if (det == 0)
                throw new InvalidOperationException("The matrix is singular");
            Matrix2x2 inv = new Matrix2x2();
            // The inverse is the adjugate divided by the determinant. For example, [[2,1],[1,1]]
            // has det 1 and inverse [[1,-1],[-1,2]].
            inv[0, 0] = this[1, 1] / det;
            inv[0, 1] = -this[0, 1] / det;
            inv[1, 0] = -this[1, 0] / det;
            inv[1, 1] = this[0, 0] / det;
            return inv;
        }

        public static Matrix2x2 operator *(Matrix2x2 a, Matrix2x2 b)
        {
            Matrix2x2 r = new Matrix2x2();
            for (int i = 0; i < 2; i++)
                for (int j = 0; j < 2; j++)
                    r[i, j] = a[i, 0] * b[0, j] + a[i, 1] * b[1, j];
            return r;
        }

        public static Vector2 operator *(Matrix2x2 a, Vector2 v)
        {
            return new Vector2(a[0, 0] * v.X + a[0, 1] * v.Y, a[1, 0] * v.X + a[1, 1] * v.Y);
        }
    }
}
