/*
 * Wraps a fire exposure zone whose only editable content is a collection of 2D vertex wrappers;
 * equality compares the wrapped data.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis.Fire;

namespace GalreTia.MVVM.UBSM.Analysis.Fire
{
  public class FireExposureZone : GW.NotifyObject<BD.FireExposureZone>, IEquatable<FireExposureZone>
  {
    public bool Equals(FireExposureZone other)
    {
      return this.Data.Equals(other.Data);
    }

    public GW.ObservableNotifyCollection<GalreTia.MVVM.UBSM.Math.Vector2, GalreTia.UBSM.Math.Vector2> Vertices { get; private set; }
  }
}
