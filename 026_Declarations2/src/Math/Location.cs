namespace Declarations2.Math
{
    /// <summary>
    /// Enum for defining a point's location
    /// </summary>
    public enum Location
    {
        /// <summary>
        /// Inside
        /// </summary>
        locIn,
        /// <summary>
        /// Outside
        /// </summary>
        locOut,
        /// <summary>
        /// Vertex
        /// </summary>
        locVertex,
        /// <summary>
        /// Surface
        /// </summary>
        locSurface,
        /// <summary>
        /// Edge
        /// </summary>
        locEdge,
        /// <summary>
        /// Intersected by a edge
        /// </summary>
        locIntersect
    }
}
