/*
 * Wraps one soil layer. ID and thickness write through to the wrapped data with a notification,
 * and its properties are a collection of PropertyValue wrappers, each carrying a string key.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis.Geometry;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
  public class SoilLayer : GW.NotifyObject<BD.SoilLayer>, IEquatable<SoilLayer>
  {
    public bool Equals(SoilLayer other)
    {
      return this.Data.Equals(other.Data);
    }
    public Int32 ID
    {
      get { return this._data.ID; }
      set { this._data.ID = value; this.OnPropertyChanged("ID"); }
    }

    public Double Thickness
    {
      get { return this._data.Thickness; }
      set { this._data.Thickness = value; this.OnPropertyChanged("Thickness"); }
    }

    public GW.ObservableNotifyCollection<PropertyValue, GalreTia.UBSM.Analysis.PropertyValue> Properties { get; private set; }
  }
}
