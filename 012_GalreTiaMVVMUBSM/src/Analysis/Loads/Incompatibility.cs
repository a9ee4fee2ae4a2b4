/*
 * Wraps a pair of IDs, ID1 and ID2, each stored in the wrapped _data with a change notice.
 * Equality follows the wrapped data. Nothing here prevents ID1 from equalling ID2.
 */
using Data = GalreTia.UBSM.Analysis.Loads.Incompatibility;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class Incompatibility : NotifyObject<Data>, System.IEquatable<Incompatibility>
    {
        #region Equals
        public bool Equals(Incompatibility other)
        {
            return Data.Equals(other.Data);
        }
        #endregion

        #region ID1
        public int ID1 { get { return _data.ID1; } set { _data.ID1 = value; OnPropertyChanged("ID1"); } }
        #endregion

        #region ID2
        public int ID2 { get { return _data.ID2; } set { _data.ID2 = value; OnPropertyChanged("ID2"); } }
        #endregion

    }
}
