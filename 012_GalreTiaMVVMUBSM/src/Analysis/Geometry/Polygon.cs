/*
 * Wraps a polygon as an observable list of integer vertex IDs, each held in an intNotifyObject.
 * Equality follows the wrapped data.
 */
using Data = GalreTia.UBSM.Analysis.Geometry.Polygon;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
    public class Polygon : NotifyObject<Data>, System.IEquatable<Polygon>
    {
        #region Equals
        public bool Equals(Polygon other)
        {
            return Data.Equals(other.Data);
        }
        #endregion

        #region Vertices
        private ObservableNotifyCollection<intNotifyObject, int> i_Vertices = null;
        public ObservableNotifyCollection<intNotifyObject, int> Vertices { get { return i_Vertices; } private set { i_Vertices = value; } }
        #endregion

    }
}
