/*
 * Wraps the GalreTia.UBSM.Math Matrix3x3 and exposes its nine cells as notifying properties.
 * Equality compares the wrapped matrices, not the wrappers themselves.
 */
using GalreTia.UBSM.Math;

namespace GalreTia.MVVM.UBSM.Math
{
    /// <summary>
    /// Wraps the Matrix3x3 class to implement cell property changed.
    /// </summary>
    public class Matrix3x3 : NotifyObject<GalreTia.UBSM.Math.Matrix3x3>, System.IEquatable<Matrix3x3>
    {
        /// <summary>
        /// Two wrappers are equal when their wrapped matrices report equal through the wrapped
        /// type's own Equals. Which wrapper instance holds each matrix does not matter.
        /// </summary>
        public bool Equals(Matrix3x3 other)
        {
            return Data.Equals(other.Data);
        }

        /// <summary>
        /// Reads come straight from the wrapped matrix. Writes modify it in place and then raise
        /// notification carrying this property's name, so a listener learns which single cell
        /// changed.
        /// </summary>
        public double Cell11 { get => _data.Cell11; set { _data.Cell11 = value; OnPropertyChanged(nameof(Cell11)); } }

        public double Cell12 { get => _data.Cell12; set { _data.Cell12 = value; OnPropertyChanged(nameof(Cell12)); } }

        public double Cell13 { get => _data.Cell13; set { _data.Cell13 = value; OnPropertyChanged(nameof(Cell13)); } }



        /// <summary>
        /// The second group of cells follows the same pattern: write into the wrapped data first,
        /// then notify.
        /// </summary>
        public double Cell21 { get => _data.Cell21; set { _data.Cell21 = value; OnPropertyChanged(nameof(Cell21)); } }

        public double Cell22 { get => _data.Cell22; set { _data.Cell22 = value; OnPropertyChanged(nameof(Cell22)); } }

        public double Cell23 { get => _data.Cell23; set { _data.Cell23 = value; OnPropertyChanged(nameof(Cell23)); } }



        /// <summary>
        /// The last three cells also write into the wrapped data before notifying, so a listener
        /// that rereads the property sees the new value.
        /// </summary>
        public double Cell31 { get => _data.Cell31; set { _data.Cell31 = value; OnPropertyChanged(nameof(Cell31)); } }

        public double Cell32 { get => _data.Cell32; set { _data.Cell32 = value; OnPropertyChanged(nameof(Cell32)); } }

        public double Cell33 { get => _data.Cell33; set { _data.Cell33 = value; OnPropertyChanged(nameof(Cell33)); } }
    }
}
