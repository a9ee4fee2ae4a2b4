namespace GalreTia.UBSM.Visualisation
{
    /// <summary>
    /// Represents the visibility status of an entity.
    /// </summary>
    public enum Visibility
    {
        /// <summary>
        /// Solid visibility status.
        /// </summary>
        Solid,

        /// <summary>
        /// Wireframe visibility status.
        /// </summary>
        Wireframe,

        /// <summary>
        /// Hidden visibility status.
        /// </summary>
        Hidden
    }
}
