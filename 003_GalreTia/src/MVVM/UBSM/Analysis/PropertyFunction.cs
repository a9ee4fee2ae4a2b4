/*
 * Wraps a keyed function property. ID, interpolation method and key write through to the wrapped
 * data with a change notification, and the function itself is a collection of 2D point wrappers.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis;

namespace GalreTia.MVVM.UBSM.Analysis
{
  public class PropertyFunction : GW.NotifyObject<BD.PropertyFunction>, IEquatable<PropertyFunction>
  {
    public bool Equals(PropertyFunction other)
    {
      return this.Data.Equals(other.Data);
    }

    public Int32 ID
    {
      get { return this._data.ID; }
      set { this._data.ID = value; this.OnPropertyChanged("ID"); }
    }

    public GalreTia.UBSM.Math.Interpolation InterpolationMethod
    {
      get { return this._data.InterpolationMethod; }
      set { this._data.InterpolationMethod = value; this.OnPropertyChanged("InterpolationMethod"); }
    }

    public String Key
    {
      get { return this._data.Key; }
      set { this._data.Key = value; this.OnPropertyChanged("Key"); }
    }

    /// <summary>
    /// The interpolation method is stored next to the points but is not applied anywhere in this
    /// class.
    /// </summary>
    public GW.ObservableNotifyCollection<GalreTia.MVVM.UBSM.Math.Vector2, GalreTia.UBSM.Math.Vector2> Points { get; private set; }
  }
}
