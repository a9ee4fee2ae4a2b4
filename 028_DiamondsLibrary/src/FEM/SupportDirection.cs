using DiamondsLibrary.FEM;


namespace DiamondsLibrary.FEM
{
   /// <summary>
   /// Implicit values are LocalX 0 and LocalZ 1, so unassigned fields read as LocalX.
   /// </summary>
   public enum SupportDirection
    {
        /// <summary>
        /// Local x direction of the line
        /// </summary>
        LocalX,
        /// <summary>
        /// Local z direction of the line
        /// </summary>
        LocalZ
    }
}
