using System;

namespace GalreTia.MVVM.UBSM.Analysis.Results
{
    /// <summary>
    /// Represents an encapsulated <see cref="UBSM.Analysis.Results.Triangle3MappingItem"/> for the mvvm model.
    /// </summary>
    public class Triangle3MappingItem : NotifyObject<GalreTia.UBSM.Analysis.Results.Triangle3MappingItem>, IEquatable<Triangle3MappingItem>
    {
        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="Triangle3MappingItem" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Analysis.Results.Triangle3MappingItem" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Triangle3MappingItem" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(Triangle3MappingItem other) => Data.Equals(other.Data);
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the source ID of the triangle3.
        /// </summary>
        public int SourceID
        {
            // The source ID identifies the three-node triangle in the mesh; the record indices
            // below give its corners' rows in the result files.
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
            // Corner order 1, 2, 3 is kept as stored; reordering the indices reverses the
            // triangle's winding.
            get => _data.RecordIndex1;
            set
            {
                // Indices are stored as given with no range or uniqueness checks.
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
        /// Gets the record index reference to the corner of the items records.
        /// </summary>
        public int RecordIndex3
        {
            get => _data.RecordIndex3;
            set
            {
                _data.RecordIndex3 = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
