/*
 * Wraps the analysis settings as general key-value settings plus a collection of per-standard
 * checks; equality compares only the wrapped data.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis;

namespace GalreTia.MVVM.UBSM.Analysis
{
  public class Settings : GW.NotifyObject<BD.Settings>, IEquatable<Settings>
  {
    public bool Equals(Settings other)
    {
      return this.Data.Equals(other.Data);
    }
    public GalreTia.MVVM.UBSM.General.KeyValues General { get; private set; }

    public GW.ObservableNotifyCollection<StandardCheck, GalreTia.UBSM.Analysis.StandardCheck> StandardChecks { get; private set; }
  }
}
