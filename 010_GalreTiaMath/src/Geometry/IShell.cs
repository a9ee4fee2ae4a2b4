using System;

namespace GalreTia.Math.Geometry
{
    /// <summary>
    /// Represents a shell with an area and a perimeter.
    /// </summary>
    public interface IShell : ICloneable
    {
        /// <summary>
        /// Gets the area of this shell.
        /// </summary>
        double Area { get;}
        /// <summary>
        /// Gets the boundary length of this shell.
        /// </summary>
        double Perimeter { get; }
    }
}
