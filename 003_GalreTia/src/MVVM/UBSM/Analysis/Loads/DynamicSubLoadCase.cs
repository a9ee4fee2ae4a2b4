using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    /// <summary>
    /// Class MVVM DynamicSubLoadCase
    /// </summary>
    public class DynamicSubLoadCase : NotifyObject<GalreTia.UBSM.Analysis.Loads.DynamicSubLoadCase>, IEquatable<DynamicSubLoadCase>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(DynamicSubLoadCase other) { return Data.Equals(other.Data); }

        /// <summary>
        /// Name property.
        /// </summary>
        public AliasedString Name { get; private set; }
        /// <summary>
        /// Behaviour property.
        /// </summary>
        public DynamicBehaviour Behaviour { get; private set; }
        /// <summary>
        /// PointLoads property.
        /// </summary>
        public ObservableNotifyCollection<PointLoad, GalreTia.UBSM.Analysis.Loads.PointLoad> PointLoads { get; private set; }
        /// <summary>
        /// LineLoads property.
        /// </summary>
        public ObservableNotifyCollection<LineLoad, GalreTia.UBSM.Analysis.Loads.LineLoad> LineLoads { get; private set; }
        /// <summary>
        /// SurfaceLoads property.
        /// </summary>
        public ObservableNotifyCollection<SurfaceLoad, GalreTia.UBSM.Analysis.Loads.SurfaceLoad> SurfaceLoads { get; private set; }
    }
}
