using System;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    /// <summary>
    /// A representation of a geometric curve.
    /// </summary>
    public interface ICurve : ICloneable
    {
        /// <summary>
        /// Gets the length of this curve.
        /// </summary>
        double Length
        {
            // Read-only, so implementations decide how length is computed.
            get;
        }
    }
}
