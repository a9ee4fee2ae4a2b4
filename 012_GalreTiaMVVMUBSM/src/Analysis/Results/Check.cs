using GalreTia.MVVM.UBSM.General;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Analysis.Results;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Results
{
    /// <summary>
    /// Represents an encapsulated <see cref="UBSM.Analysis.Results.Check"/> for the mvvm model.
    /// </summary>
    public class Check : NotifyObject<GalreTia.UBSM.Analysis.Results.Check>, IEquatable<Check>
    {
        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="Check" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Analysis.Results.Check" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Check" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(Check other) => Data.Equals(other.Data);
        #endregion

        #region Properties

        /// <summary>
        /// Gets the name of the check.
        /// </summary>
        public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }

        /// <summary>
        /// Gets or sets the standard to which the check conforms.
        /// </summary>
        public Standards Standard
        {
            // The standard is recorded only; nothing here recalculates the unity check when it
            // changes.
            get => _data.Standard;
            set
            {
                _data.Standard = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the status of the check.
        /// </summary>
        public CheckStatus Status
        {
            // Status is set independently of UnityCheck; no rule here derives one from the other.
            get => _data.Status;
            set
            {
                _data.Status = value;
                           OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the unity check (usually defined as a loading/load resistance)
        /// </summary>
        public double UnityCheck
        {
            // A value of 1 marks the limit; for example a load of 80 against a resistance of 100
            // gives 0.8.
            get => _data.UnityCheck;
            set
            {
                // The value is stored unclamped, so negative or infinite values pass through.
                _data.UnityCheck = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets check options for add-ons.
        /// </summary>
        public GalreTia.MVVM.UBSM.General.KeyValues Options { get; private set; }

        #endregion
    }
}
