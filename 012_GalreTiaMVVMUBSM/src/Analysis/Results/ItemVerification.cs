using GalreTia.MVVM.UBSM.General;
using GalreTia.UBSM.Analysis.Results;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Results
{
    /// <summary>
    /// Represents an encapsulated <see cref="UBSM.Analysis.Results.ItemVerification"/> for the mvvm model.
    /// </summary>
    public class ItemVerification : NotifyObject<GalreTia.UBSM.Analysis.Results.ItemVerification>, IEquatable<ItemVerification>
    {
        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="ItemVerification" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Analysis.Results.ItemVerification" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="ItemVerification" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(ItemVerification other) => Data.Equals(other.Data);
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the unique identifier of the item being checked.
        /// </summary>
        public int ItemID
        {
            // The item is identified by an integer, not by the Guid used by physical objects such
            // as AnchorBolt.
            get => _data.ItemID;
            set
            {
                _data.ItemID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the operational tool name.
        /// </summary>
        public String ToolName
        {
            // Tool and engineer names are free text stored as given, including null or empty.
            get => _data.ToolName;
            set
            {
                _data.ToolName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the unique engineer name or code.
        /// </summary>
        public string EngineerName
        {
            get => _data.EngineerName;
            set
            {
                _data.EngineerName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the date of the Verification.
        /// </summary>
        public DateTime Date
        {
            // The date is stored as given; it is not set automatically when checks are added or
            // changed.
            get => _data.Date;
            set
            {
                // DateTime carries its Kind, so local and UTC values set here are not converted.
                _data.Date = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the checks.
        /// </summary>
        public ObservableNotifyCollection<Check, GalreTia.UBSM.Analysis.Results.Check> Checks { get; private set; }

        #endregion
    }
}
