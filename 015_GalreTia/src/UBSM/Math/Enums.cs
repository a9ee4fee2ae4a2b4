using System;

namespace GalreTia.UBSM.Math
{
    /// <summary>
    /// Implicit values 0 and 1 follow declaration order, so only add members at the end.
    /// </summary>
    public enum CoordinateSystemType
    {
        /// <summary>
        /// Cartesian coordinate system.
        /// </summary>
        Cartesian,

        /// <summary>
        /// Polar coordinate system.
        /// </summary>
        Polar
    }

    /// <summary>
    /// The default value of a field of this type is Unknown, since it is declared first.
    /// </summary>
    public enum Interpolation
    {
        Unknown,
        Discrete,
        Stepped,
        Linear,
        Polynomial,
        Spline
    }
}
