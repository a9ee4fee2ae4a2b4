/*
 * Wraps the GalreTia.UBSM.Math MultiLinear, exposing a name and its data points as an observable
 * collection of Vector2 wrappers.
 */
using GalreTia.MVVM.UBSM.General;
using GalreTia.UBSM.Math;


namespace GalreTia.MVVM.UBSM.Math
{
    public class MultiLinear : NotifyObject<GalreTia.UBSM.Math.MultiLinear>, System.IEquatable<MultiLinear>
    {
        public bool Equals(MultiLinear other)
        {
            return Data.Equals(other.Data);
        }

        public AliasedString Name { get; private set; }

        /// <summary>
        /// The collection pairs each Vector2 wrapper with the GalreTia.UBSM.Math Vector2 it wraps.
        /// </summary>
        public ObservableNotifyCollection<Vector2, GalreTia.UBSM.Math.Vector2> DataPoints { get; private set; }
    }
}
