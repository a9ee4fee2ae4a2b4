using System;

namespace GalreTia.Math.Mesh.Entities
{
    /// <summary>
    /// Possible values for all sides of a trianbel.
    /// </summary>
    public enum TriangleSide
    {
        /// <summary>
        /// Each side is named by the two vertices it joins, in order.
        /// </summary>
        AB, BC, CA
    }
}
