using System;

namespace GalreTia.Math.LinAlg
{
    /// <summary>
    /// Represents an 1-dimensional array.
    /// </summary>
    public interface IVector : ICloneable
    {
        /// <summary>
        /// Gets the rows of this vector. In a geometrical sense, this represents the dimension of the vector.
        /// </summary>
        int  Rows { get; }
        /// <summary>
        /// Gets the norm of this vector, which represents the length of a vector.
        /// </summary>
        double Norm { get; }
        /// <summary>
        /// Gets the value of this vector at a certain row index.
        /// </summary>
        double this[int rowindex] { get; set; }
    }
}
