using GalreTia.MVVM.UBSM.Analysis.Results;
using GalreTia.MVVM.UBSM.General;
using GalreTia.UBSM.Visualisation;
using System;

namespace GalreTia.MVVM.UBSM.Visualisation
{
    /// <summary>
    /// Represents an visual object container for layer visualisation controls.
    /// </summary>
    public class Layer : NotifyObject<GalreTia.UBSM.Visualisation.Layer>, IEquatable<Layer>
    {
        #region Equality

        /// <summary>
        /// Determines whether the specified <see cref="Layer" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Visualisation.Layer" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Layer" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(Layer other) => Data.Equals(other.Data);

        #endregion

        #region Properties

        /// <summary>
        /// Gets the ID of the layer.
        /// </summary>
        public int ID
        {
            // Elements refer to a layer by this number, so changing it detaches elements whose
            // LayerID still holds the old value.
            get => _data.ID;
            set
            {
                _data.ID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets a flag indicating if elements on that layer can be 
        /// interacted with.
        /// </summary>
        public bool Locked
        {
            // Locked and Hidden are independent flags; a hidden layer may still be unlocked and
            // the reverse.
            get => _data.Locked;
            set
            {
                _data.Locked = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets a flag indicating if elements on the layer are visible.
        /// </summary>
        public bool Hidden
        {
            // Despite the summary wording, true means the layer's elements are hidden.
            get => _data.Hidden;
            set
            {
                // No checks are made against Locked before changing visibility.
                _data.Hidden = value;
                OnPropertyChanged();
                      }
        }

        /// <summary>
        /// Gets the  colour of elements on this layer
        /// when they are selected. 
        /// </summary>
        public Color DefaultSelectedColor { get; private set; }

        /// <summary>
        /// Gets the  colour of elements on this layer 
        /// when then are not selected/ 
        /// </summary>
        public Color DefaultColor { get; private set; }

        /// <summary>
        /// Gets the name of the layer.
        /// </summary>
        public AliasedString Name { get; private set; }
        #endregion
    }
}
