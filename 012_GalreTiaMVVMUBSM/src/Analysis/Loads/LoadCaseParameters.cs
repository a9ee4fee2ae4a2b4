/*
 * Wraps one parameter set for a load case: a Standard stored in _data with a change notice, and a
 * General.KeyValues wrapper with the values. Equality follows the wrapped data, so other must not
 * be null.
 */
using Data = GalreTia.UBSM.Analysis.Loads.LoadCaseParameters;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class LoadCaseParameters : NotifyObject<Data>, System.IEquatable<LoadCaseParameters>
    {
        #region Equals
        public bool Equals(LoadCaseParameters other)
        {
            return Data.Equals(other.Data);
        }
        #endregion

        #region Standard
        public GalreTia.UBSM.General.Standards Standard { get { return _data.Standard; } set { _data.Standard = value; OnPropertyChanged("Standard"); } }
        #endregion

        #region Values
        private General.KeyValues i_Values = null;
        public General.KeyValues Values { get { return i_Values; } private set { i_Values = value; } }
        #endregion

    }
}
