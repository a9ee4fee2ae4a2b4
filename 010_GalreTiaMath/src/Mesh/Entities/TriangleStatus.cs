using System;

namespace GalreTia.Math.Mesh.Entities
{
    /// <summary>
    /// Triangle status.
    /// </summary>
    public enum TriangleStatus
    {
        /// <summary>
        /// Underlying values follow this order, from Done = 0 to Unknown = 4.
        /// </summary>
        Done, Active, Waiting, External, Unknown
    }
}
