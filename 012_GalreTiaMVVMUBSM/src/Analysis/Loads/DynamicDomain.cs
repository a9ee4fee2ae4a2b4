/*
 * Wraps the time domain settings of a dynamic load case. Every value is a scalar stored in the
 * wrapped _data, and each setter writes it and then raises OnPropertyChanged with its own name.
 * There are no nested wrappers. Related values, such as the period mode and its values, or the
 * sample flag and minimum, are kept independently, and no setter clears, checks or recalculates
 * another. Equality follows the wrapped data, so other must not be null.
 */
using Data = GalreTia.UBSM.Analysis.Loads.DynamicDomain;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class DynamicDomain : NotifyObject<Data>, System.IEquatable<DynamicDomain>
    {
        #region Equals
        public bool Equals(DynamicDomain other)
        {
            return Data.Equals(other.Data);
        }
        #endregion

        #region Periodic
        /// <summary>
        /// Periodic and Synchronized are independent flags, and setting one does not change the
        /// other.
        /// </summary>
        public bool Periodic { get { return _data.Periodic; } set { _data.Periodic = value; OnPropertyChanged("Periodic"); } }
        #endregion

        #region Synchronized
        public bool Synchronized { get { return _data.Synchronized; } set { _data.Synchronized = value; OnPropertyChanged("Synchronized"); } }
        #endregion

        #region UseAbsolutePeriod
        /// <summary>
        /// UseAbsolutePeriod selects between AbsolutePeriod and the pair
        /// RelativePeriodReferenceMode and RelativePeriodFraction. Both sets stay stored whichever
        /// is selected, so switching back restores the earlier values.
        /// </summary>
        public bool UseAbsolutePeriod { get { return _data.UseAbsolutePeriod; } set { _data.UseAbsolutePeriod = value; OnPropertyChanged("UseAbsolutePeriod"); } }
        #endregion

        #region AbsolutePeriod
        public double AbsolutePeriod { get { return _data.AbsolutePeriod; } set { _data.AbsolutePeriod = value; OnPropertyChanged("AbsolutePeriod"); } }
        #endregion

        #region RelativePeriodReferenceMode
        /// <summary>
        /// The mode is a plain int with no range check here, and RelativePeriodFraction is a double
        /// kept as given.
        /// </summary>
        public int RelativePeriodReferenceMode { get { return _data.RelativePeriodReferenceMode; } set { _data.RelativePeriodReferenceMode = value; OnPropertyChanged("RelativePeriodReferenceMode"); } }
        #endregion

        #region RelativePeriodFraction
        public double RelativePeriodFraction { get { return _data.RelativePeriodFraction; } set { _data.RelativePeriodFraction = value; OnPropertyChanged("RelativePeriodFraction"); } }
        #endregion

        #region SamplePoints
        /// <summary>
        /// SamplePoints and ResultPoints are stored as any int, with no lower bound or relation
        /// enforced between them.
        /// </summary>
        public int SamplePoints { get { return _data.SamplePoints; } set { _data.SamplePoints = value; OnPropertyChanged("SamplePoints"); } }
        #endregion

        #region EnforceMinimumSamplePointsPerPeriod
        /// <summary>
        /// The flag and MinimumSamplePointsPerPeriod are stored separately, so turning the flag off
        /// keeps the stored minimum for later.
        /// </summary>
        public bool EnforceMinimumSamplePointsPerPeriod { get { return _data.EnforceMinimumSamplePointsPerPeriod; } set { _data.EnforceMinimumSamplePointsPerPeriod = value; OnPropertyChanged("EnforceMinimumSamplePointsPerPeriod"); } }
        #endregion

        #region MinimumSamplePointsPerPeriod
        public int MinimumSamplePointsPerPeriod { get { return _data.MinimumSamplePointsPerPeriod; } set { _data.MinimumSamplePointsPerPeriod = value; OnPropertyChanged("MinimumSamplePointsPerPeriod"); } }
        #endregion

        #region ResultPoints
        public int ResultPoints { get { return _data.ResultPoints; } set { _data.ResultPoints = value; OnPropertyChanged("ResultPoints"); } }
        #endregion

        #region ApplyQSC
        /// <summary>
        /// ApplyQSC is a flag stored in _data with its own change notice.
        /// </summary>
        public bool ApplyQSC { get { return _data.ApplyQSC; } set { _data.ApplyQSC = value; OnPropertyChanged("ApplyQSC"); } }
        #endregion

    }
}
