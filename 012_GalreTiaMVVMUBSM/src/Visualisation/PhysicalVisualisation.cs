using GalreTia.MVVM;
using GalreTia.UBSM.Visualisation;
using System;

namespace GalreTia.MVVM.UBSM.Visualisation
{
    /// <summary>
    /// Represents an visual object container for physical model visualisation information.
    /// </summary>
    public class PhysicalVisualisation : NotifyObject<GalreTia.UBSM.Visualisation.PhysicalVisualisation>, IEquatable<PhysicalVisualisation>
    {
        #region Equality

        /// <summary>
        /// Determines whether the specified <see cref="PhysicalVisualisation" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Visualisation.PhysicalVisualisation" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="PhysicalVisualisation" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(PhysicalVisualisation other) => Data.Equals(other.Data);

        #endregion

        #region Properties

        /// <summary>
        /// Gets the visualisation information for bars in the model.
        /// </summary>
        public ObservableNotifyCollection<ElementInformation, GalreTia.UBSM.Visualisation.ElementInformation> Bars { get; private set; }

        /// <summary>
        /// Gets the visualisation information for polybars in the model.
        /// </summary>
        public ObservableNotifyCollection<ElementInformation, GalreTia.UBSM.Visualisation.ElementInformation> PolyBars { get; private set; }

        /// <summary>
        /// Gets the visualisation information for plates in the model.
        /// </summary>
        public ObservableNotifyCollection<ElementInformation, GalreTia.UBSM.Visualisation.ElementInformation> Plates { get; private set; }

        /// <summary>
        /// Gets the visualisation information for footings in the model.
        /// </summary>
        public ObservableNotifyCollection<ElementInformation, GalreTia.UBSM.Visualisation.ElementInformation> Footings { get; private set; }
        #endregion
    }
}
