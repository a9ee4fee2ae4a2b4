/*
 * Wraps one plate edge: the ID of its begin point, which can be set with a change notice, and a
 * nested connectivity wrapper. Equality follows the wrapped data.
 */
using Data = GalreTia.UBSM.Analysis.Geometry.PlateEdge;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
    public class PlateEdge : NotifyObject<Data>, System.IEquatable<PlateEdge>
    {
        #region Equals
        public bool Equals(PlateEdge other)
        {
            return Data.Equals(other.Data);
        }
        #endregion

        #region BeginPointID
        public int BeginPointID { get { return _data.BeginPointID; } set { _data.BeginPointID = value; OnPropertyChanged("BeginPointID"); } }
        #endregion

        #region Connectivity
        private PlateEdgeConnectivity i_Connectivity = null;
        /// <summary>
        /// The connectivity is held as its own object, and its private setter raises no notice.
        /// Changes to the edge's conditions are reported by that object.
        /// </summary>
        public PlateEdgeConnectivity Connectivity { get { return i_Connectivity; } private set { i_Connectivity = value; } }
        #endregion

    }
}
