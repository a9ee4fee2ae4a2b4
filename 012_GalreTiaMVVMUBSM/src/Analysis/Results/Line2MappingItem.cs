using System;

namespace GalreTia.MVVM.UBSM.Analysis.Results
{
    /// <summary>
    /// Represents an encapsulated <see cref="UBSM.Analysis.Results.Line2MappingItem"/> for the mvvm model.
    /// </summary>
    public class Line2MappingItem : NotifyObject<GalreTia.UBSM.Analysis.Results.Line2MappingItem>, IEquatable<Line2MappingItem>
    {
        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="Line2MappingItem" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Analysis.Results.Line2MappingItem" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Line2MappingItem" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(Line2MappingItem other) => Data.Equals(other.Data);
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the source ID of the line2.
        /// </summary>
        public int SourceID
        {
            // The source ID identifies the two-node line in the mesh; the two indices give the
            // records for its ends.
            get => _data.SourceID;
            set
            {
                _data.SourceID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the record index reference to the start of the items records.
        /// </summary>
        public int RecordIndex1
        {
            // Swapping RecordIndex1 and RecordIndex2 reverses the line's direction.
            get => _data.RecordIndex1;
            set
            {
                // Values are stored as given with no range check against the result files.
                _data.RecordIndex1 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the record index reference to the end of the items records.
        /// </summary>
        public int RecordIndex2
        {
            get => _data.RecordIndex2;
            set
            {
                _data.RecordIndex2 = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
