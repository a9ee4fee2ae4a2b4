/*
 * Wraps the GalreTia.UBSM.Math Vector2 so that its X and Y components raise change notification
 * when set.
 */
using GalreTia.UBSM.Math;

namespace GalreTia.MVVM.UBSM.Math
{
    public class Vector2 : NotifyObject<GalreTia.UBSM.Math.Vector2>, System.IEquatable<Vector2>
    {
        public bool Equals(Vector2 other)
        {
            return Data.Equals(other.Data);
        }



        /// <summary>
        /// The setter changes the wrapped vector in place and then notifies with the name "X".
        /// </summary>
        public double X { get => _data.X; set { _data.X = value; OnPropertyChanged(nameof(X)); } }

        public double Y { get => _data.Y; set { _data.Y = value; OnPropertyChanged(nameof(Y)); } }
    }
}
