/*
 * Wraps a seismic load case: ID and the Disabled flag pass through to the wrapped _data with
 * change notices, and the name and the settings are nested wrappers. Equality follows the wrapped
 * data.
 */
using Data = GalreTia.UBSM.Analysis.Loads.SeismicLoadCase;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class SeismicLoadCase : NotifyObject<Data>, System.IEquatable<SeismicLoadCase>
    {
        #region Equals
        public bool Equals(SeismicLoadCase other)
        {
            return Data.Equals(other.Data);
        }
        #endregion

        #region ID
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID"); } }
        #endregion

        #region Disabled
        public bool Disabled { get { return _data.Disabled; } set { _data.Disabled = value; OnPropertyChanged("Disabled"); } }
        #endregion

        #region Name
        private General.AliasedString i_Name = null;
        public General.AliasedString Name { get { return i_Name; } private set { i_Name = value; } }
        #endregion

        #region Settings
        private SeismicLoadCaseParameters i_Settings = null;
        /// <summary>
        /// All seismic settings sit in one SeismicLoadCaseParameters wrapper, which only this class
        /// can replace.
        /// </summary>
        public SeismicLoadCaseParameters Settings { get { return i_Settings; } private set { i_Settings = value; } }
        #endregion

    }
}
