/*
 * Groups a model's fire settings into three observable collections of wrappers: predefined
 * configurations, custom configurations and per-bar fire information.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis.Fire;

namespace GalreTia.MVVM.UBSM.Analysis.Fire
{
  public class Settings : GW.NotifyObject<BD.Settings>, IEquatable<Settings>
  {
    public bool Equals(Settings other)
    {
      return this.Data.Equals(other.Data);
    }

    /// <summary>
    /// Each collection has a private setter, so it can be assigned only inside this class; outside
    /// code changes its contents.
    /// </summary>
    public GW.ObservableNotifyCollection<PredefinedFireConfiguration, GalreTia.UBSM.Analysis.Fire.PredefinedFireConfiguration> PredefinedFireConfigurations { get; private set; }

    public GW.ObservableNotifyCollection<CustomFireConfiguration, GalreTia.UBSM.Analysis.Fire.CustomFireConfiguration> CustomFireConfigurations { get; private set; }

    public GW.ObservableNotifyCollection<BarFireInfo, GalreTia.UBSM.Analysis.Fire.BarFireInfo> BarFireInformations { get; private set; }
  }
}
