/*
 * Wraps an element-settings data object for binding. ReferenceID writes through to the wrapped
 * data and raises a change notification, and equality compares only the wrapped data.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis;

namespace GalreTia.MVVM.UBSM.Analysis
{
  public class ElementSettings : GW.NotifyObject<BD.ElementSettings>, IEquatable<ElementSettings>
  {
    public bool Equals(ElementSettings other)
    {
      // other must not be null, because its Data is read without a check.
      return this.Data.Equals(other.Data);
    }
    public Int32 ReferenceID
    {
      get { return this._data.ReferenceID; }
      set { this._data.ReferenceID = value; this.OnPropertyChanged("ReferenceID"); }
    }

    public GalreTia.MVVM.UBSM.General.KeyValues Values { get; private set; }
  }
}
