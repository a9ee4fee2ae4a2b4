/*
 * Wraps a custom fire configuration. Its ID writes through to the wrapped data with a change
 * notification, and two nested collections each pair a view type with its data type.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis.Fire;

namespace GalreTia.MVVM.UBSM.Analysis.Fire
{
  public class CustomFireConfiguration : GW.NotifyObject<BD.CustomFireConfiguration>, IEquatable<CustomFireConfiguration>
  {
    public bool Equals(CustomFireConfiguration other)
    {
      return this.Data.Equals(other.Data);
    }
    public Int32 ID
    {
      get { return this._data.ID; }
      set { this._data.ID = value; this.OnPropertyChanged("ID"); }
    }

    /// <summary>
    /// The setter is private, so callers edit the collection's contents rather than replace it.
    /// </summary>
    public GW.ObservableNotifyCollection<FireExposureZone, BD.FireExposureZone> FireExposureZones { get; private set; }

    public GW.ObservableNotifyCollection<GalreTia.MVVM.UBSM.Math.BezierCurve2D, GalreTia.UBSM.Math.BezierCurve2D> AdiabaticLines { get; private set; }
  }
}
