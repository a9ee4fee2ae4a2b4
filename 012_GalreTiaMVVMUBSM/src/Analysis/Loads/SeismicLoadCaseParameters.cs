/*
 * Wraps the parameters of a seismic load case. Standard passes through to the wrapped _data with a
 * change notice. A General.KeyValues wrapper holds the settings, and three CustomSpectrum wrappers
 * hold the U, V and W directions. Equality is that of the wrapped data.
 */
using Data = GalreTia.UBSM.Analysis.Loads.SeismicLoadCaseParameters;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class SeismicLoadCaseParameters : NotifyObject<Data>, System.IEquatable<SeismicLoadCaseParameters>
    {
        #region Equals
        public bool Equals(SeismicLoadCaseParameters other)
        {
            return Data.Equals(other.Data);
        }
        #endregion

        #region Standard
        public GalreTia.UBSM.General.Standards Standard { get { return _data.Standard; } set { _data.Standard = value; OnPropertyChanged("Standard"); } }
        #endregion

        #region Settings
        private General.KeyValues i_Settings = null;
        /// <summary>
        /// Key-value settings kept separately from Standard, so changing the Standard leaves them
        /// as they are.
        /// </summary>
        public General.KeyValues Settings { get { return i_Settings; } private set { i_Settings = value; } }
        #endregion

        #region CustomU
        private CustomSpectrum i_CustomU = null;
        /// <summary>
        /// CustomU, CustomV and CustomW are three independent CustomSpectrum wrappers, each with
        /// its own points and factors.
        /// </summary>
        public CustomSpectrum CustomU { get { return i_CustomU; } private set { i_CustomU = value; } }
        #endregion

        #region CustomV
        private CustomSpectrum i_CustomV = null;
        public CustomSpectrum CustomV { get { return i_CustomV; } private set { i_CustomV = value; } }
        #endregion

        #region CustomW
        private CustomSpectrum i_CustomW = null;
        public CustomSpectrum CustomW { get { return i_CustomW; } private set { i_CustomW = value; } }
        #endregion

    }
}
