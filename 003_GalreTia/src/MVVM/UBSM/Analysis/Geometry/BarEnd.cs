/*
 * Wraps one end of a bar. The point ID and cardinal point write through to the wrapped data with a
 * change notification, while the global offset, local offset and connectivity are nested wrappers
 * with private setters.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis.Geometry;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
  public class BarEnd : GW.NotifyObject<BD.BarEnd>, IEquatable<BarEnd>
  {
    public bool Equals(BarEnd other)
    {
      return this.Data.Equals(other.Data);
    }

    public Int32 PointID
    {
      get { return this._data.PointID; }
      set { this._data.PointID = value; this.OnPropertyChanged("PointID"); }
    }

    public GalreTia.MVVM.UBSM.Math.Vector3 GlobalOffset { get; private set; }
    public GalreTia.MVVM.UBSM.Math.Vector3 LocalOffset { get; private set; }

    public BD.BarCardinalPoint CardinalPoint
    {
      get { return this._data.CardinalPoint; }
      set { this._data.CardinalPoint = value; this.OnPropertyChanged("CardinalPoint"); }
    }

    public BarEndConnectivity Connectivity { get; private set; }
  }
}
