/*
 * Exposes a static sub load case as a name and three load collections, point, line and surface,
 * each pairing a view-model wrapper with its data type; equality compares the wrapped Data.
 */
using GalreTia.MVVM.UBSM.General;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class StaticSubLoadCase : NotifyObject<GalreTia.UBSM.Analysis.Loads.StaticSubLoadCase>, IEquatable<StaticSubLoadCase>
    {
        public bool Equals(StaticSubLoadCase other)
        {
            return (Data.Equals(other.Data));
        }

        public AliasedString Name { get; private set; }

        public ObservableNotifyCollection<PointLoad, GalreTia.UBSM.Analysis.Loads.PointLoad> PointLoads { get; private set; }

        public ObservableNotifyCollection<LineLoad, GalreTia.UBSM.Analysis.Loads.LineLoad> LineLoads { get; private set; }

        public ObservableNotifyCollection<SurfaceLoad, GalreTia.UBSM.Analysis.Loads.SurfaceLoad> SurfaceLoads { get; private set; }

    }
}
