/*
 * Wraps the analysis properties of one material. ID, material GUID and the fire-coating and
 * structural flags write through to the wrapped data with a change notification, and the details
 * sit in a collection of MaterialPropertyGroup wrappers.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis;

namespace GalreTia.MVVM.UBSM.Analysis
{
  public class MaterialProperties : GW.NotifyObject<BD.MaterialProperties>, IEquatable<MaterialProperties>
  {
    public bool Equals(MaterialProperties other)
    {
      return this.Data.Equals(other.Data);
    }

    public Int32 ID
    {
      get { return this._data.ID; }
      set { this._data.ID = value; this.OnPropertyChanged("ID"); }
    }

    public Guid MaterialID
    {
      get { return this._data.MaterialID; }
      set { this._data.MaterialID = value; this.OnPropertyChanged("MaterialID"); }
    }

    public Boolean IsFireCoating
    {
      get { return this._data.IsFireCoating; }
      set { this._data.IsFireCoating = value; this.OnPropertyChanged("IsFireCoating"); }
    }

    /// <summary>
    /// IsFireCoating and IsStructural are set independently, so any combination of the two can be
    /// stored.
    /// </summary>
    public Boolean IsStructural
    {
      get { return this._data.IsStructural; }
      set { this._data.IsStructural = value; this.OnPropertyChanged("IsStructural"); }
    }

    public GW.ObservableNotifyCollection<MaterialPropertyGroup, GalreTia.UBSM.Analysis.MaterialPropertyGroup> PropertyGroups { get; private set; }
  }
}
