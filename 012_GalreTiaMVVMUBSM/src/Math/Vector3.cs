/*
 * Wraps the GalreTia.UBSM.Math Vector3 so that its X, Y and Z components raise change notification
 * when set, and compares vectors by wrapped data.
 */
using GalreTia.UBSM.Math;

namespace GalreTia.MVVM.UBSM.Math
{
    public class Vector3 : NotifyObject<GalreTia.UBSM.Math.Vector3>, System.IEquatable<Vector3>
    {
        public bool Equals(Vector3 other)
        {
            return Data.Equals(other.Data);
        }



        /// <summary>
        /// Each component setter writes into the wrapped vector, then raises notification under
        /// that component's property name.
        /// </summary>
        public double X { get => _data.X; set { _data.X = value; OnPropertyChanged(nameof(X)); } }

        public double Y { get => _data.Y; set { _data.Y = value; OnPropertyChanged(nameof(Y)); } }

        public double Z { get => _data.Z; set { _data.Z = value; OnPropertyChanged(nameof(Z)); } }
    }
}
