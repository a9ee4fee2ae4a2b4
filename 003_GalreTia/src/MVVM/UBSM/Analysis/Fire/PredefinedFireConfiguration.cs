/*
 * Wraps a predefined fire configuration. ID, protection type, thickness and material GUID each
 * write straight into the wrapped data and then raise a notification carrying the property's name.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis.Fire;

namespace GalreTia.MVVM.UBSM.Analysis.Fire
{
  public class PredefinedFireConfiguration : GW.NotifyObject<BD.PredefinedFireConfiguration>, IEquatable<PredefinedFireConfiguration>
  {
    public bool Equals(PredefinedFireConfiguration other)
    {
      return this.Data.Equals(other.Data);
    }

    public Int32 ID
    {
      get { return this._data.ID; }
      set { this._data.ID = value; this.OnPropertyChanged("ID"); }
    }

    public BD.FireProtectionType ProtectionType
    {
      get { return this._data.ProtectionType; }
      set { this._data.ProtectionType = value; this.OnPropertyChanged("ProtectionType"); }
    }

    public Double Thickness
    {
      get { return this._data.Thickness; }
      set { this._data.Thickness = value; this.OnPropertyChanged("Thickness"); }
    }

    /// <summary>
    /// The string passed to OnPropertyChanged must match the property name exactly, so renaming the
    /// property means updating that string too.
    /// </summary>
    public Guid MaterialID
    {
      get { return this._data.MaterialID; }
      set { this._data.MaterialID = value; this.OnPropertyChanged("MaterialID"); }
    }
  }
}
