/*
 * Wraps crane load settings: a sample count stored in _data with a change notice, and a list of
 * CraneLoad wrappers that only this class can replace. Equality follows the wrapped data.
 */
using Data = GalreTia.UBSM.Analysis.Loads.CraneLoadSettings;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class CraneLoadSettings : NotifyObject<Data>, System.IEquatable<CraneLoadSettings>
    {
        #region Equals
        public bool Equals(CraneLoadSettings other)
        {
            return Data.Equals(other.Data);
        }
        #endregion

        #region SampleCount
        /// <summary>
        /// The count is stored as any int, with no lower bound, so zero or a negative number is
        /// kept as given.
        /// </summary>
        public int SampleCount { get { return _data.SampleCount; } set { _data.SampleCount = value; OnPropertyChanged("SampleCount"); } }
        #endregion

        #region LoadDefinition
        private ObservableNotifyCollection<CraneLoad, GalreTia.UBSM.Analysis.Loads.CraneLoad> i_LoadDefinition = null;
        public ObservableNotifyCollection<CraneLoad, GalreTia.UBSM.Analysis.Loads.CraneLoad> LoadDefinition { get { return i_LoadDefinition; } private set { i_LoadDefinition = value; } }
        #endregion

    }
}
