using System;

namespace GalreTia.Math.LinAlg
{
    /// <summary>
    /// Represents a 2-dimensional matrix.
    /// </summary>
    public interface IMatrix : ICloneable
    {
        /// <summary>
        /// Gets the amount of rows in this matrix.
        /// </summary>
        int Rows { get; }
        /// <summary>
        /// Gets the amount of columns in this matrix.
        /// </summary>
        int Cols { get; }
        /// <summary>
        /// Gets the value of the matrix at a certain (row index, column index).
        /// </summary>
        double this[int rowindex, int colindex] { get; set; }
        /// <summary>
        /// Gets the row values of this matrix as a string separated by ;.
        /// </summary>
        /// <param name="rowindex">The row index</param>
        /// <returns></returns>
        string ToString(int rowindex);
    }
}
