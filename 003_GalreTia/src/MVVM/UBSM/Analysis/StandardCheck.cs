/*
 * Wraps the checks for one standard. The standard writes through to the wrapped data with a
 * notification, while the general settings and the per-element settings lists for bars and plates
 * are nested wrappers with private setters.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis;

namespace GalreTia.MVVM.UBSM.Analysis
{
  public class StandardCheck : GW.NotifyObject<BD.StandardCheck>, IEquatable<StandardCheck>
  {
    public bool Equals(StandardCheck other)
    {
      return this.Data.Equals(other.Data);
    }

    public GalreTia.UBSM.General.Standards Standard
    {
      get { return this._data.Standard; }
      set { this._data.Standard = value; this.OnPropertyChanged("Standard"); }
    }

    public GalreTia.MVVM.UBSM.General.KeyValues General { get; private set; }

    public GW.ObservableNotifyCollection<ElementSettings, BD.ElementSettings> Bars { get; private set; }

    public GW.ObservableNotifyCollection<ElementSettings, BD.ElementSettings> Plates { get; private set; }
  }
}
