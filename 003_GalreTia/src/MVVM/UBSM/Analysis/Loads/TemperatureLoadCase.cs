using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    /// <summary>
    /// Class MVVM TemperatureLoadCase
    /// </summary>
    public class TemperatureLoadCase : NotifyObject<GalreTia.UBSM.Analysis.Loads.TemperatureLoadCase>, IEquatable<TemperatureLoadCase>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(TemperatureLoadCase other) { return Data.Equals(other.Data); }


        /// <summary>
        /// ID property.
        /// </summary>
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID"); } }
        /// <summary>
        /// Disabled property.
        /// </summary>
        public bool Disabled { get { return _data.Disabled; } set { _data.Disabled = value; OnPropertyChanged("Disabled"); } }
        /// <summary>
        /// AllSubLoadCasesTogether property.
        /// </summary>
        public bool AllSubLoadCasesTogether { get { return _data.AllSubLoadCasesTogether; } set { _data.AllSubLoadCasesTogether = value; OnPropertyChanged("AllSubLoadCasesTogether"); } }
        /// <summary>
        /// Name property.
        /// </summary>
        public AliasedString Name { get; private set; }
        /// <summary>
        /// SubLoadCases property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<TemperatureSubLoadCase, GalreTia.UBSM.Analysis.Loads.TemperatureSubLoadCase> SubLoadCases { get; private set; }
        /// <summary>
        /// Parameters property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<LoadCaseParameters, GalreTia.UBSM.Analysis.Loads.LoadCaseParameters> Parameters { get; private set; }
    }
}
