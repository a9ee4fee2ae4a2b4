/*
 * Wraps a keyed text property entry. ID, key and string value each write through to the wrapped
 * data and raise a notification named after the property on every assignment, with no check on the
 * value.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis;

namespace GalreTia.MVVM.UBSM.Analysis
{
  public class PropertyText : GW.NotifyObject<BD.PropertyText>, IEquatable<PropertyText>
  {
    public bool Equals(PropertyText other)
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

    public String Value
    {
      get { return this._data.Value; }
      set { this._data.Value = value; this.OnPropertyChanged("Value"); }
    }
  }
}
