using GalreTia.MVVM.UBSM.General;
using GalreTia.UBSM.Visualisation;
using System;

namespace GalreTia.MVVM.UBSM.Visualisation
{
    /// <summary>
    /// Represents an visual object container for element visualisation information.
    /// </summary>
    public class ElementInformation : NotifyObject<GalreTia.UBSM.Visualisation.ElementInformation>, IEquatable<ElementInformation>
    {

        #region Equality

        /// <summary>
        /// Determines whether the specified <see cref="ElementInformation" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Visualisation.ElementInformation" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="ElementInformation" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(ElementInformation other) => Data.Equals(other.Data);
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the reference ID of the element.
        /// </summary>
        public int ReferenceID
        {
            // The reference ID ties these display settings to a model element; duplicates are not
            // prevented here.
            get => _data.ReferenceID;
            set
            {
                // Changing it moves the colours and visibility to another element rather than
                // copying them.
                _data.ReferenceID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the colour used when the element is selected.
        /// </summary>
        public Color SelectedColor { get; private set; }

        /// <summary>
        /// Gets the colour used when the element is not selected.
        /// </summary>
        public Color Color { get; private set; }

        /// <summary>
        /// Gets or sets the visibility state of the element.
        /// </summary>
        public Visibility Visibility
        {
            get => _data.Visibility;
            set
            {
                _data.Visibility = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the ID of the layer the element is shown on.
        /// </summary>
        public int LayerID
        {
            // The layer is referenced by its integer ID, which should match a Layer's ID property;
            // the link is not checked here.
            get => _data.LayerID;
            set
            {
                // Reassigning the layer does not change this element's own colours, which remain
                // as stored.
                _data.LayerID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets any extended data for add-ons.
        /// </summary>
        public KeyValues ExtensionData { get; private set; }
        #endregion
    }
}
