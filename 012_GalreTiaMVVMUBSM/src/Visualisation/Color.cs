using GalreTia.MVVM.UBSM.Analysis.Results;
using GalreTia.MVVM.UBSM.General;
using GalreTia.UBSM.Visualisation;
using System;

namespace GalreTia.MVVM.UBSM.Visualisation
{
    /// <summary>
    /// Represents an visual object container for colour information.
    /// </summary>
    public class Color : NotifyObject<GalreTia.UBSM.Visualisation.Color>, IEquatable<Color>
    {
        #region Equality

        /// <summary>
        /// Determines whether the specified <see cref="Color" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Visualisation.Color" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Color" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(Color other) => Data.Equals(other.Data);

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the red channel of the colour.
        /// </summary>
        public int R
        {
            // Channels are stored as int without clamping, so values outside the usual 0 to 255
            // range are passed to the data object unchanged.
            get => _data.R;
            set
            {
                _data.R = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the green channel of the colour.
        /// </summary>
        public int G
        {
            get => _data.G;
            set
            {
                _data.G = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the blue channel of the colour.
        /// </summary>
        public int B
        {
            get => _data.B;
            set
            {
                _data.B = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the opacity of the colour.
        /// </summary>
        public int Alpha
        {
            // Alpha is also unclamped; with a 0 to 255 scale, 0 is fully transparent and 255 fully
            // opaque.
            get => _data.Alpha;
            set
            {
                _data.Alpha = value;
                OnPropertyChanged();
            }
        }
        #endregion
    }
}
