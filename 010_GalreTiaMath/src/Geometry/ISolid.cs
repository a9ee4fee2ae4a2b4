using System;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    /// <summary>
    /// Represents a solid object with a volume.
    /// </summary>
    public interface ISolid : ICloneable
    {
        /// <summary>
        /// Gets the volume of this object.
        /// </summary>
        double Volume { get; }
        /// <summary>
        /// Gets the surface area of this object.
        /// </summary>
        double SurfaceArea { get; }
    }
}
