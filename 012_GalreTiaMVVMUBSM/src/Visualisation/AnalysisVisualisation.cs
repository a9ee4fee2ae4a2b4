using GalreTia.MVVM;
using GalreTia.UBSM.Visualisation;
using System;

namespace GalreTia.MVVM.UBSM.Visualisation
{
    /// <summary>
    /// Represents an visual object container for analysis model visualisation information.
    /// </summary>
    public class AnalysisVisualisation : NotifyObject<GalreTia.UBSM.Visualisation.AnalysisVisualisation>, IEquatable<AnalysisVisualisation>
    {
        #region Equality

        /// <summary>
        /// Determines whether the specified <see cref="AnalysisVisualisation" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Visualisation.AnalysisVisualisation" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="AnalysisVisualisation" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(AnalysisVisualisation other) => Data.Equals(other.Data);

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the ID of the analysis model the visualisation data applies to.
        /// </summary>
        public Guid ModelID
        {
            // The ID links this entry to an analysis model; nothing here checks that such a model
            // exists.
            get => _data.ModelID;
            set
            {
                // Setting this re-targets all the point, bar and plate entries below to another
                // model without touching them.
                _data.ModelID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the visualisation information for points in the mode.
        /// </summary>
        public ObservableNotifyCollection<ElementInformation, GalreTia.UBSM.Visualisation.ElementInformation> Points { get; private set; }

        /// <summary>
        /// Gets the visualisation information for bars in the mode.
        /// </summary>
        public ObservableNotifyCollection<ElementInformation, GalreTia.UBSM.Visualisation.ElementInformation> Bars { get; private set; }

        /// <summary>
        /// Gets the visualisation information for plates in the mode.
        /// </summary>
        public ObservableNotifyCollection<ElementInformation, GalreTia.UBSM.Visualisation.ElementInformation> Plates { get; private set; }
        #endregion
    }
}
