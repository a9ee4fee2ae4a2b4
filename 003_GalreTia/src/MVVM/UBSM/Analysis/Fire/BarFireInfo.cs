/*
 * Exposes a bar's fire data to bindings. Each property reads from the wrapped data object and
 * writes straight back to it, then raises a notification named after the property.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis.Fire;

namespace GalreTia.MVVM.UBSM.Analysis.Fire
{
  public class BarFireInfo : GW.NotifyObject<BD.BarFireInfo>, IEquatable<BarFireInfo>
  {
    public bool Equals(BarFireInfo other)
    {
      return this.Data.Equals(other.Data);
    }
    public Int32 BarID
    {
      get { return this._data.BarID; }
      // The setter does no comparison, so a notification is raised on every assignment, even when
      // the value is unchanged.
      set { this._data.BarID = value; this.OnPropertyChanged("BarID"); }
    }

    public BD.FireExposureCurveType FireExposureCurve
    {
      get { return this._data.FireExposureCurve; }
      set { this._data.FireExposureCurve = value; this.OnPropertyChanged("FireExposureCurve"); }
    }

    public Int32 CustomFireCurveID
    {
      get { return this._data.CustomFireCurveID; }
      set { this._data.CustomFireCurveID = value; this.OnPropertyChanged("CustomFireCurveID"); }
    }

    public Double FireExposureTime
    {
      get { return this._data.FireExposureTime; }
      set { this._data.FireExposureTime = value; this.OnPropertyChanged("FireExposureTime"); }
    }

    public Int32 ConfigurationID
    {
      get { return this._data.ConfigurationID; }
      set { this._data.ConfigurationID = value; this.OnPropertyChanged("ConfigurationID"); }
    }
  }
}
