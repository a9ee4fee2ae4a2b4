using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    /// <summary>
    /// Class MVVM SeismicLoadCaseParameters
    /// </summary>
    public class SeismicLoadCaseParameters : NotifyObject<GalreTia.UBSM.Analysis.Loads.SeismicLoadCaseParameters>, IEquatable<SeismicLoadCaseParameters>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(SeismicLoadCaseParameters other) { return Data.Equals(other.Data); }


        /// <summary>
        /// Standard property.
        /// </summary>
        public GalreTia.UBSM.General.Standards Standard { get { return _data.Standard; } set { _data.Standard = value; OnPropertyChanged("Standard"); } }
        /// <summary>
        /// Settings property.
        /// </summary>
        public KeyValues Settings { get; private set; }
        /// <summary>
        /// CustomU property.
        /// </summary>
        public CustomSpectrum CustomU { get; private set; }
        /// <summary>
        /// CustomV property.
        /// </summary>
        public CustomSpectrum CustomV { get; private set; }
        /// <summary>
        /// CustomW property.
        /// </summary>
        public CustomSpectrum CustomW { get; private set; }
    }
}
