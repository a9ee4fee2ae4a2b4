using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    /// <summary>
    /// Class MVVM TemperatureSubLoadCase
    /// </summary>
    public class TemperatureSubLoadCase : NotifyObject<GalreTia.UBSM.Analysis.Loads.TemperatureSubLoadCase>, IEquatable<TemperatureSubLoadCase>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(TemperatureSubLoadCase other) { return Data.Equals(other.Data); }

        /// <summary>
        /// Name property.
        /// </summary>
        public AliasedString Name { get; private set; }
        /// <summary>
        /// LineLoads property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<TemperatureLineLoad, GalreTia.UBSM.Analysis.Loads.TemperatureLineLoad> LineLoads { get; private set; }
        /// <summary>
        /// SurfaceLoads property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<TemperatureSurfaceLoad, GalreTia.UBSM.Analysis.Loads.TemperatureSurfaceLoad> SurfaceLoads { get; private set; }
    }
}
