/*
 * Wraps one fire exposure zone, whose only exposed content is its list of 2D vertices; equality
 * defers entirely to the wrapped data's Equals.
 */
using GalreTia.MVVM.UBSM.Math;
using System;
using ICFireExposureZone = GalreTia.UBSM.Analysis.Fire.FireExposureZone;

namespace GalreTia.MVVM.UBSM.Analysis.Fire
{
    public class FireExposureZone : NotifyObject<ICFireExposureZone>, IEquatable<FireExposureZone>
    {
        public bool Equals(FireExposureZone other) => Data.Equals(other.Data);
        public ObservableNotifyCollection<Vector2, GalreTia.UBSM.Math.Vector2> Vertices { get; private set; }
    }
}
