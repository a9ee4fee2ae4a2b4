using System;

namespace GalreTia.MVVM.UBSM.Analysis.Results
{
    /// <summary>
    /// Represents an encapsulated <see cref="UBSM.Analysis.Results.Line3MappingItem"/> for the mvvm model.
    /// </summary>
    public class Line3MappingItem : NotifyObject<GalreTia.UBSM.Analysis.Results.Line3MappingItem>, IEquatable<Line3MappingItem>
    {
        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="Line3MappingItem" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Analysis.Results.Line3MappingItem" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Line3MappingItem" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(Line3MappingItem other) => Data.Equals(other.Data);
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the source ID of the line3.
        /// </summary>
        public int SourceID
        {
            // The source ID identifies the three-node line in the mesh; the indices locate its end
            // and midpoint records.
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
            // Indices 1 and 2 are the end records; index 12 is the record for the midpoint between
            // them.
            get => _data.RecordIndex1;
            set
            {
                // No check keeps the three indices distinct or within the result file's range.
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

        /// <summary>
        /// Gets the record index reference to the mid point between records 1 and 2.
        /// </summary>
        public int RecordIndex12
        {
            // For example ends at records 4 and 5 might have their midpoint at record 6; the
            // midpoint need not sit between them numerically.
            get => _data.RecordIndex12;
            set
            {
                _data.RecordIndex12 = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
