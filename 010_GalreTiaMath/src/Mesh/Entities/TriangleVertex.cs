using System;

namespace GalreTia.Math.Mesh.Entities
{
    /// <summary>
    /// Possible values for the vertices of a triangle.
    /// </summary>
    public enum TriangleVertex
    {
        /// <summary>
        /// Vertex order defines the sides AB, BC and CA.
        /// </summary>
        A, B, C
    }
}
