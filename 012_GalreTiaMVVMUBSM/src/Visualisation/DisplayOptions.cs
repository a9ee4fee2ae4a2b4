using GalreTia.MVVM;
using GalreTia.MVVM.UBSM.Analysis.Results;
using GalreTia.MVVM.UBSM.General;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical.Connections;
using GalreTia.UBSM.Visualisation;
using System;

namespace GalreTia.MVVM.UBSM.Visualisation
{
    /// <summary>
    /// Represents an visual object container for visualisation options.
    /// </summary>
    public class DisplayOptions : NotifyObject<GalreTia.UBSM.Visualisation.DisplayOptions>, IEquatable<DisplayOptions>
    {
        #region Equality

        /// <summary>
        /// Determines whether the specified <see cref="DisplayOptions" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Visualisation.DisplayOptions" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="DisplayOptions" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(DisplayOptions other) => Data.Equals(other.Data);

        #endregion

        #region Properties

        /// <summary>
        /// Gets the layers used to make up the displayed information.
        /// </summary>
        public ObservableNotifyCollection<Layer, GalreTia.UBSM.Visualisation.Layer> Layers { get; private set; }

        /// <summary>
        /// Gets the physical model information used to store layer information 
        /// for the physical visualisation.
        /// </summary>
        public PhysicalVisualisation PhysicalModelInformation { get; private set; }

        /// <summary>
        /// Gets the analysis model information used to store layer information 
        /// for the analysis visualisations.
        /// </summary>
        public ObservableNotifyCollection<AnalysisVisualisation, GalreTia.UBSM.Visualisation.AnalysisVisualisation> AnalysisModelInformation { get; private set; }
        #endregion
    }
}
