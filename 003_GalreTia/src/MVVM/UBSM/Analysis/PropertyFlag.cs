/*
 * Wraps a keyed boolean property entry. ID, string key and value each write through to the wrapped
 * data and raise a notification named after the property on every assignment.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis;

namespace GalreTia.MVVM.UBSM.Analysis
{
  public class PropertyFlag : GW.NotifyObject<BD.PropertyFlag>, IEquatable<PropertyFlag>
  {
    public bool Equals(PropertyFlag other)
    {
      return this.Data.Equals(other.Data);
    }

    public Int32 ID
    {
      get { return this._data.ID; }
      set { this._data.ID = value; this.OnPropertyChanged("ID"); }
    }

    public String Key
    {
      get { return this._data.Key; }
      set { this._data.Key = value; this.OnPropertyChanged("Key"); }
    }

    public Boolean Value
    {
      get { return this._data.Value; }
      set { this._data.Value = value; this.OnPropertyChanged("Value"); }
    }
  }
}
