using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    /// <summary>
    /// Class MVVM SeismicLoadCase
    /// </summary>
    public class SeismicLoadCase : NotifyObject<GalreTia.UBSM.Analysis.Loads.SeismicLoadCase>, IEquatable<SeismicLoadCase>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(SeismicLoadCase other) { return Data.Equals(other.Data); }

        /// <summary>
        /// ID property.
        /// </summary>
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID"); } }
        /// <summary>
        /// Disabled property.
        /// </summary>
        public bool Disabled { get { return _data.Disabled; } set { _data.Disabled = value; OnPropertyChanged("Disabled"); } }
        /// <summary>
        /// Name property.
        /// </summary>
        public AliasedString Name { get; private set; }
        /// <summary>
        /// Settings property.
        /// </summary>
        public SeismicLoadCaseParameters Settings { get; private set; }
    }
}
