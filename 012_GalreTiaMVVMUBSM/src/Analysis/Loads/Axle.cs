/*
 * Wraps one axle of a moving load: a distance stored in _data with a change notice, plus force F
 * and moment M as nested Vector3 wrappers. Equality follows the wrapped data.
 */
using Data = GalreTia.UBSM.Analysis.Loads.Axle;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class Axle : NotifyObject<Data>, System.IEquatable<Axle>
    {
        #region Equals
        public bool Equals(Axle other)
        {
            return Data.Equals(other.Data);
        }
        #endregion

        #region Distance
        /// <summary>
        /// Stored as any double, with no range check, so zero or negative values are kept as given.
        /// </summary>
        public double Distance { get { return _data.Distance; } set { _data.Distance = value; OnPropertyChanged("Distance"); } }
        #endregion

        #region F
        private Math.Vector3 i_F = null;
        public Math.Vector3 F { get { return i_F; } private set { i_F = value; } }
        #endregion

        #region M
        private Math.Vector3 i_M = null;
        public Math.Vector3 M { get { return i_M; } private set { i_M = value; } }
        #endregion

    }
}
