using System;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Calculus
{
    /// <summary>
    /// Interface to a basic function.
    /// </summary>
    public interface IFunction : ICloneable
    {
        /// <summary>
        /// Gets a y-value with respect to an x value.
        /// </summary>
        /// <param name="X">The x-value</param>
        /// <returns></returns>
        double Y(double X);
        /// <summary>
        /// Gets a x-value with respect to an y value.
        /// </summary>
        /// <param name="Y">The y-value</param>
        /// <returns></returns>
        double X(double Y);
        /// <summary>
        ///  Gets the derivative of this function at a specified x coordinate.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        double dYdx(double X);
    }
}
