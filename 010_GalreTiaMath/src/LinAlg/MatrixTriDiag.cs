/*
 * Holds a tridiagonal matrix in three arrays indexed by row and solves linear systems with it. The
 * indexer maps column offset -1, 0 or +1 to the lower, main or upper array. It reads every other
 * entry as zero and rejects writes to it. Solve runs a forward sweep that eliminates the lower
 * diagonal, then back-substitutes from the bottom row upwards.
 */
using System;

namespace GalreTia.Math.LinAlg
{
    /// <summary>
    /// A square tridiagonal matrix: only the diagonal and its two neighbours are stored; every
    /// other entry reads as 0 and cannot be set.
    /// </summary>
    [Serializable]
    public class MatrixTriDiag : IMatrix
    {
        // _lower[i] = A[i, i-1], _diag[i] = A[i, i], _upper[i] = A[i, i+1]
        private double[] _lower, _diag, _upper;

        /// <summary>
        /// All three arrays have length size. For in-range indices the indexer never reaches
        /// _lower[0] or _upper[size-1], which lie outside the matrix.
        /// </summary>
        public MatrixTriDiag(int size)
        {
            _lower = new double[size];
            _diag = new double[size];
            _upper = new double[size];
        }

        public int Rows { get { return _diag.Length; } }
        public int Cols { get { return _diag.Length; } }

        public double this[int rowindex, int colindex]
        {
            get
            {
                switch (colindex - rowindex)
                {
                    case -1: return _lower[rowindex];
                    case 0: return _diag[rowindex];
                    case 1: return _upper[rowindex];
                    default: return 0.0;
                }
            }
            set
            {
                switch (colindex - rowindex)
                {
                    case -1: _lower[rowindex] = value; break;
                    case 0: _diag[rowindex] = value; break;
                    case 1: _upper[rowindex] = value; break;
                    default: throw new ArgumentOutOfRangeException("colindex", "Only the three central diagonals can be set");
                }
            }
        }

        public object Clone()
        {
            // The constructor's fresh arrays are replaced by copies, so the clone shares no
            // storage with the source.
            MatrixTriDiag clone = new MatrixTriDiag(Rows);
            clone._lower = (double[])_lower.Clone();
            clone._diag = (double[])_diag.Clone();
            clone._upper = (double[])_upper.Clone();
            return clone;
        }

        public string ToString(int rowindex)
        {
            string[] cells = new string[Cols];
            for (int j = 0; j < Cols; j++)
                cells[j] = this[rowindex, j].ToString(System.Globalization.CultureInfo.InvariantCulture);
            return string.Join(";", cells);
        }

        /// <summary>
        /// Solves A x = b by the Thomas algorithm (Gaussian elimination without pivoting); a zero
        /// pivot throws.
        /// </summary>
        public Vector Solve(Vector b)
        {
            int n = Rows;
            if (b.Rows != n)
                throw new ArgumentException("Vector dimension does not match the matrix");
            double[] c = new double[n];
            Vector x = new Vector(n);
            double pivot = 0;
            for (int i = 0; i < n; i++)
            {
                // The pivot is the diagonal minus the lower entry times the previous row's scaled
                // upper entry. c[i] keeps the upper entry divided by the pivot, and x holds the
                // forward-swept right-hand side. For example, [[2,1],[1,2]] with b = (3,3) gives
                // pivots 2 and 1.5, c0 = 0.5, and swept x = (1.5, 1).
                pivot = _diag[i] - (i > 0 ? _lower[i] * c[i - 1] : 0.0);
                if (pivot == 0)
                    throw new InvalidOperationException("The tridiagonal matrix is singular");
                c[i] = _upper[i] / pivot;
                x[i] = (b[i] - (i > 0 ? _lower[i] * x[i - 1] : 0.0)) / pivot;
            }
            // Back substitution starts at the second-to-last row, so c[n-1] and the last upper
            // entry never affect the result. The example above ends with x0 = 1.5 - 0.5*1 = 1,
            // giving (1, 1). With n = 0 both loops are skipped and an empty vector is returned.
            for (int i = n - 2; i >= 0; i--)
                x[i] -= c[i] * x[i + 1];
            return x;
        }
    }
}
