/*
 * Stores a dense matrix in a two-dimensional double array and provides element access,
 * transposition, symmetrisation and arithmetic operators. Each operator checks sizes and builds a
 * new matrix. Addition, subtraction and scalar scaling all go through one Combine helper, which
 * adds a scaled second operand to the first. Clone copies the array, so a clone shares no storage
 * with its source.
 */
using System;
using System.Globalization;
using System.Linq;

namespace GalreTia.Math.LinAlg
{
    /// <summary>
    /// A full rows x cols matrix of doubles, zero on creation.
    /// </summary>
    [Serializable]
    public class DenseMatrix : IMatrix
    {
        /// <summary>
        /// Indexed [row, column]. The array's own bounds are what Rows and Cols report, and an
        /// out-of-range index throws from the array itself.
        /// </summary>
        protected double[,] _values;

        public DenseMatrix(int size) : this(size, size) { }

        public DenseMatrix(int rows, int cols)
        {
            _values = new double[rows, cols];
        }

        public int Rows { get { return _values.GetLength(0); } }
        public int Cols { get { return _values.GetLength(1); } }

        public double this[int rowindex, int colindex]
        {
            get { return _values[rowindex, colindex]; }
            set { _values[rowindex, colindex] = value; }
        }

        public virtual object Clone()
        {
            DenseMatrix clone = (DenseMatrix)MemberwiseClone();
            // MemberwiseClone alone would leave both matrices on the same array, so the array is
            // copied explicitly.
            clone._values = (double[,])_values.Clone();
            return clone;
        }

        public string ToString(int rowindex)
        {
            // Invariant culture keeps the decimal point a dot whatever the locale, so the
            // ';'-separated row text reads the same on every machine.
            return string.Join(";", Enumerable.Range(0, Cols).Select(j => _values[rowindex, j].ToString(CultureInfo.InvariantCulture)));
        }

        public DenseMatrix Transpose()
        {
            DenseMatrix t = new DenseMatrix(Cols, Rows);
            for (int i = 0; i < Rows; i++)
                for (int j = 0; j < Cols; j++)
                    t._values[j, i] = _values[i, j];
            return t;
        }

        /// <summary>
        /// Copies the upper triangle onto the lower one, so that a matrix filled above the diagonal
        /// becomes symmetric.
        /// </summary>
        public void MakeSymmetricLowerTriangle()
        {
            // For a 3 x 3 matrix this copies [0,1] to [1,0], [0,2] to [2,0] and [1,2] to [2,1];
            // the diagonal is left unchanged.
            for (int i = 0; i < Rows; i++)
                for (int j = i + 1; j < Cols; j++)
                    _values[j, i] = _values[i, j];
        }

        public static DenseMatrix operator *(DenseMatrix a, DenseMatrix b)
        {
            if (a.Cols != b.Rows)
                throw new ArgumentException("Matrix dimensions do not match");
            DenseMatrix r = new DenseMatrix(a.Rows, b.Cols);
            // The i-k-j loop order lets a zero a[i,k] skip its whole row of products. The result
            // starts at zero, so the sums accumulate in place.
            for (int i = 0; i < a.Rows; i++)
                for (int k = 0; k < a.Cols; k++)
                {
                    double aik = a._values[i, k];
                    if (aik != 0)
                        for (int j = 0; j < b.Cols; j++)
                            r._values[i, j] += aik * b._values[k, j];
                }
            return r;
        }

        public static Vector operator *(DenseMatrix a, Vector v)
        {
            if (a.Cols != v.Rows)
                throw new ArgumentException("Matrix and vector dimensions do not match");
            // When the result has the operand's dimension, cloning v keeps its runtime type, so a
            // 2 x 2 matrix times a Vector2 yields a Vector2. Every entry is then overwritten, and
            // reads still come from v's own array.
            Vector r = a.Rows == v.Rows ? (Vector)v.Clone() : new Vector(a.Rows);
            for (int i = 0; i < a.Rows; i++)
            {
                double sum = 0;
                for (int j = 0; j < a.Cols; j++)
                    sum += a._values[i, j] * v[j];
                r[i] = sum;
            }
            return r;
        }

        public static DenseMatrix operator +(DenseMatrix a, DenseMatrix b)
        {
            return Combine(a, b, 1);
        }

        public static DenseMatrix operator -(DenseMatrix a, DenseMatrix b)
        {
            return Combine(a, b, -1);
        }

        public static DenseMatrix operator *(double f, DenseMatrix a)
        {
            // Scaling is Combine applied to a zero matrix, that is 0 + f*a.
            return Combine(new DenseMatrix(a.Rows, a.Cols), a, f);
        }

        public static DenseMatrix operator *(DenseMatrix a, double f)
        {
            return f * a;
        }

        public static DenseMatrix operator /(DenseMatrix a, double f)
        {
            // Division multiplies by the reciprocal, so f = 0 produces infinities or NaN rather
            // than an exception.
            return (1.0 / f) * a;
        }

        private static DenseMatrix Combine(DenseMatrix a, DenseMatrix b, double fb)
        {
            if (a.Rows != b.Rows || a.Cols != b.Cols)
                throw new ArgumentException("Matrix dimensions do not match");
            DenseMatrix r = new DenseMatrix(a.Rows, a.Cols);
            for (int i = 0; i < a.Rows; i++)
                for (int j = 0; j < a.Cols; j++)
                    r._values[i, j] = a._values[i, j] + fb * b._values[i, j];
            return r;
        }
    }
}
