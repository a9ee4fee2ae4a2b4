/*
 * Exposes a dynamic sub load case for binding as a name, a behaviour object and three collections
 * of point, line and surface load wrappers, each paired with its data type.
 */
using GalreTia.MVVM.UBSM.General;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class DynamicSubLoadCase : NotifyObject<GalreTia.UBSM.Analysis.Loads.DynamicSubLoadCase>, IEquatable<DynamicSubLoadCase>
    {
        /// <summary>
        /// Two instances are equal when their wrapped Data are equal, whatever the references.
        /// </summary>
        public bool Equals(DynamicSubLoadCase other)
        {
            return (Data.Equals(other.Data));
        }

        public AliasedString Name { get; private set; }

        public DynamicBehaviour Behaviour { get; private set; }

        public ObservableNotifyCollection<PointLoad, GalreTia.UBSM.Analysis.Loads.PointLoad> PointLoads { get; private set; }

        public ObservableNotifyCollection<LineLoad, GalreTia.UBSM.Analysis.Loads.LineLoad> LineLoads { get; private set; }

        public ObservableNotifyCollection<SurfaceLoad, GalreTia.UBSM.Analysis.Loads.SurfaceLoad> SurfaceLoads { get; private set; }

    }
}
