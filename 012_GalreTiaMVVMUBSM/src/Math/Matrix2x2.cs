/*
 * Wraps the GalreTia.UBSM.Math Matrix2x2 so that each of its four cells can be read and written
 * through a property that raises change notification.
 */
using GalreTia.UBSM.Math;

namespace GalreTia.MVVM.UBSM.Math
{
    /// <summary>
    /// Wraps the Matrix2x2 class to implement cell property changed.
    /// </summary>
    public class Matrix2x2 : NotifyObject<GalreTia.UBSM.Math.Matrix2x2>, System.IEquatable<Matrix2x2>
    {
        public bool Equals(Matrix2x2 other)
        {
            return Data.Equals(other.Data);
        }

        /// <summary>
        /// Each cell setter writes straight into the wrapped object and then raises notification
        /// named after that property. It does this even when the new value equals the old one, so
        /// bound views refresh on every assignment.
        /// </summary>
        public double Cell11 { get => _data.Cell11; set { _data.Cell11 = value; OnPropertyChanged(nameof(Cell11)); } }

        public double Cell12 { get => _data.Cell12; set { _data.Cell12 = value; OnPropertyChanged(nameof(Cell12)); } }

        public double Cell21 { get => _data.Cell21; set { _data.Cell21 = value; OnPropertyChanged(nameof(Cell21)); } }

        public double Cell22 { get => _data.Cell22; set { _data.Cell22 = value; OnPropertyChanged(nameof(Cell22)); } }
    }
}
