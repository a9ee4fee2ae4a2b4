using System;

namespace GalreTia.Math.Geometry
{
    /// <summary>
    /// All sides of an Oriented Bounding Box.
    /// </summary>
    public enum OrientedBoundingBoxSide
    {
        /// <summary>
        /// Order sets the underlying values, Top = 0 through Back = 5.
        /// </summary>
        Top, Left, Bottom, Right, Front, Back
    }
}
