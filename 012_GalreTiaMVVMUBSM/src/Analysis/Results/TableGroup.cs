using System;

namespace GalreTia.MVVM.UBSM.Analysis.Results
{
    /// <summary>
    /// Groups a set of result tables under one result group, wrapped so that changes raise
    /// notifications.
    /// </summary>
    public class TableGroup : NotifyObject<GalreTia.UBSM.Analysis.Results.TableGroup>, IEquatable<TableGroup>
    {
        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="TableGroup" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Analysis.Results.TableGroup" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="TableGroup" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(TableGroup other) => Data.Equals(other.Data);
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the result group contained within the TableGroup.
        /// </summary>
        public GalreTia.UBSM.Analysis.Results.ResultGroup ResultGroup
        {
            // The result group is the raw data type, not a notifying wrapper, so edits made inside
            // it raise no notification here.
            get => _data.ResultGroup;
            set
            {
                _data.ResultGroup = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the Tables contained within the TableGroup.
        /// </summary>
        public ObservableNotifyCollection<Table, GalreTia.UBSM.Analysis.Results.Table> Tables { get; private set; }

        #endregion
    }
}
