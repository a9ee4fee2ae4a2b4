/*
 * Wraps the soil support of a bar. Profile GUID, reference height, freatic depth and tension flag
 * each write through to the wrapped data and raise a notification named after the property.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis.Geometry;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
  public class SoilSupport : GW.NotifyObject<BD.SoilSupport>, IEquatable<SoilSupport>
  {
    public bool Equals(SoilSupport other)
    {
      return this.Data.Equals(other.Data);
    }
    /// <summary>
    /// ProfileID has the same Guid type as SoilProfile.ID; this class does not check that a
    /// matching profile exists.
    /// </summary>
    public Guid ProfileID
    {
      get { return this._data.ProfileID; }
      set { this._data.ProfileID = value; this.OnPropertyChanged("ProfileID"); }
    }

    public Double ReferenceHeight
    {
      get { return this._data.ReferenceHeight; }
      set { this._data.ReferenceHeight = value; this.OnPropertyChanged("ReferenceHeight"); }
    }

    public Double FreaticDepth
    {
      get { return this._data.FreaticDepth; }
      set { this._data.FreaticDepth = value; this.OnPropertyChanged("FreaticDepth"); }
    }

    public bool ResistsToTension
    {
      get { return this._data.ResistsToTension; }
      set { this._data.ResistsToTension = value; this.OnPropertyChanged("ResistsToTension"); }
    }
  }
}
