/*
 * Groups the fire-analysis inputs of a model: predefined and custom configuration lists plus
 * per-bar fire records. All three are wrapper collections, and there are no scalar properties of
 * its own.
 */
using GalreTia.UBSM.Analysis.Fire;
using System;
using ICSettings = GalreTia.UBSM.Analysis.Fire.Settings;

namespace GalreTia.MVVM.UBSM.Analysis.Fire
{
    public class Settings : NotifyObject<ICSettings>, IEquatable<Settings>
    {
        public bool Equals(Settings other) => Data.Equals(other.Data);
        public ObservableNotifyCollection<PredefinedFireConfiguration, GalreTia.UBSM.Analysis.Fire.PredefinedFireConfiguration> PredefinedFireConfigurations { get; private set; }
        public ObservableNotifyCollection<CustomFireConfiguration, GalreTia.UBSM.Analysis.Fire.CustomFireConfiguration> CustomFireConfigurations { get; private set; }
        /// <summary>
        /// Holds BarFireInfo wrappers, whose integer ConfigurationID and CustomFireCurveID are the
        /// same type as the configurations' integer IDs.
        /// </summary>
        public ObservableNotifyCollection<BarFireInfo, GalreTia.UBSM.Analysis.Fire.BarFireInfo> BarFireInformations { get; private set; }
    }
}
