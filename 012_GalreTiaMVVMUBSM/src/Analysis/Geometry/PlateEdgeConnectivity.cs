/*
 * Wraps the connectivity of a plate edge as six BoundaryCondition wrappers: normal, in-plane
 * shear, out-of-plane shear, Mx, My and Mz. It has no scalar values of its own, so it never calls
 * OnPropertyChanged itself, and any change happens inside a nested condition. Equality is that of
 * the wrapped data.
 */
using Data = GalreTia.UBSM.Analysis.Geometry.PlateEdgeConnectivity;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
    public class PlateEdgeConnectivity : NotifyObject<Data>, System.IEquatable<PlateEdgeConnectivity>
    {
        #region Equals
        /// <summary>
        /// other must not be null, because its Data is read directly.
        /// </summary>
        public bool Equals(PlateEdgeConnectivity other)
        {
            return Data.Equals(other.Data);
        }
        #endregion

        #region Normal
        private BoundaryCondition i_Normal = null;
        public BoundaryCondition Normal { get { return i_Normal; } private set { i_Normal = value; } }
        #endregion

        #region InPlaneShear
        private BoundaryCondition i_InPlaneShear = null;
        public BoundaryCondition InPlaneShear { get { return i_InPlaneShear; } private set { i_InPlaneShear = value; } }
        #endregion

        #region OutOfPlaneShear
        private BoundaryCondition i_OutOfPlaneShear = null;
        public BoundaryCondition OutOfPlaneShear { get { return i_OutOfPlaneShear; } private set { i_OutOfPlaneShear = value; } }
        #endregion

        #region Mx
        private BoundaryCondition i_Mx = null;
        public BoundaryCondition Mx { get { return i_Mx; } private set { i_Mx = value; } }
        #endregion

        #region My
        private BoundaryCondition i_My = null;
        public BoundaryCondition My { get { return i_My; } private set { i_My = value; } }
        #endregion

        #region Mz
        private BoundaryCondition i_Mz = null;
        public BoundaryCondition Mz { get { return i_Mz; } private set { i_Mz = value; } }
        #endregion

    }
}
