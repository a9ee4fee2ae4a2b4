/*
 * Exposes a temperature sub load case as a name plus collections of temperature line loads and
 * temperature surface loads, each pairing a view-model wrapper with its data type; equality
 * compares Data.
 */
using GalreTia.MVVM.UBSM.General;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class TemperatureSubLoadCase : NotifyObject<GalreTia.UBSM.Analysis.Loads.TemperatureSubLoadCase>, IEquatable<TemperatureSubLoadCase>
    {
        public bool Equals(TemperatureSubLoadCase other)
        {
            return (Data.Equals(other.Data));
        }

        public AliasedString Name { get; private set; }

        public ObservableNotifyCollection<TemperatureLineLoad, GalreTia.UBSM.Analysis.Loads.TemperatureLineLoad> LineLoads { get; private set; }

        public ObservableNotifyCollection<TemperatureSurfaceLoad, GalreTia.UBSM.Analysis.Loads.TemperatureSurfaceLoad> SurfaceLoads { get; private set; }

    }
}
