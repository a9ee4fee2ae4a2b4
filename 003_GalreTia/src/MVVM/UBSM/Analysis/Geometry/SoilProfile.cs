/*
 * Wraps a soil profile. The GUID, profile type, bottom-layer flag, version, last-changed time,
 * database status and read-only flag each write through to the wrapped data and raise a
 * notification named after the property. The name and the list of layers are nested wrappers with
 * private setters.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis.Geometry;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
  public class SoilProfile : GW.NotifyObject<BD.SoilProfile>, IEquatable<SoilProfile>
  {
    public bool Equals(SoilProfile other)
    {
      return this.Data.Equals(other.Data);
    }
    public Guid ID
    {
      get { return this._data.ID; }
      set { this._data.ID = value; this.OnPropertyChanged("ID"); }
    }

    public BD.ProfileType ProfileType
    {
      get { return this._data.ProfileType; }
      set { this._data.ProfileType = value; this.OnPropertyChanged("ProfileType"); }
    }

    public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }

    public bool BottomLayerFixed
    {
      get { return this._data.BottomLayerFixed; }
      set { this._data.BottomLayerFixed = value; this.OnPropertyChanged("BottomLayerFixed"); }
    }

    public GW.ObservableNotifyCollection<SoilLayer, GalreTia.UBSM.Analysis.Geometry.SoilLayer> Layers { get; private set; }

    /// <summary>
    /// Version and LastChanged are plain stored values; setting one does not update the other.
    /// </summary>
    public Int32 Version
    {
      get { return this._data.Version; }
      set { this._data.Version = value; this.OnPropertyChanged("Version"); }
    }

    public DateTime LastChanged
    {
      get { return this._data.LastChanged; }
      set { this._data.LastChanged = value; this.OnPropertyChanged("LastChanged"); }
    }

    public GalreTia.UBSM.General.DatabaseStatus Status
    {
      get { return this._data.Status; }
      set { this._data.Status = value; this.OnPropertyChanged("Status"); }
    }

    /// <summary>
    /// ReadOnly is only stored and notified here; no setter in this class checks it before writing.
    /// </summary>
    public bool ReadOnly
    {
      get { return this._data.ReadOnly; }
      set { this._data.ReadOnly = value; this.OnPropertyChanged("ReadOnly"); }
    }
  }
}
