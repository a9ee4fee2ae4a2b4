using System;

namespace GalreTia.MVVM.UBSM.Analysis.Results
{
    /// <summary>
    /// Represents an encapsulated <see cref="UBSM.Analysis.Results.Triangle6MappingItem"/> for the mvvm model.
    /// </summary>
    public class Triangle6MappingItem : NotifyObject<GalreTia.UBSM.Analysis.Results.Triangle6MappingItem>, IEquatable<Triangle6MappingItem>
    {
        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="Triangle6MappingItem" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Analysis.Results.Triangle6MappingItem" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Triangle6MappingItem" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(Triangle6MappingItem other) => Data.Equals(other.Data);
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the source ID of the triangle6.
        /// </summary>
        public int SourceID
        {
            // The source ID identifies the six-node triangle in the mesh; the record indices below
            // locate its rows in the result files.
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
            // The three corner indices come first, in order 1, 2, 3; the edge midpoints are named
            // after the corners they join.
            get => _data.RecordIndex1;
            set
            {
                // Each index is stored independently, so nothing keeps the six indices distinct or
                // ordered.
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

        /// <summary>
        /// Gets the record index reference to the mid point between records 1 and 2.
        /// </summary>
        public int RecordIndex12
        {
            // Midpoint 12 lies on the edge from corner 1 to corner 2; for example corners at
            // records 10 and 11 could have their midpoint at record 13.
            get => _data.RecordIndex12;
            set
            {
                _data.RecordIndex12 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the record index reference to the mid point between records 2 and 3.
        /// </summary>
        public int RecordIndex23
        {
            // Midpoint 23 lies on the edge from corner 2 to corner 3.
            get => _data.RecordIndex23;
            set
            {
                _data.RecordIndex23 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the record index reference to the mid point between records 3 and 1.
        /// </summary>
        public int RecordIndex31
        {
            // Midpoint 31 closes the loop on the edge from corner 3 back to corner 1, so the six
            // indices cover all three edges.
            get => _data.RecordIndex31;
            set
            {
                _data.RecordIndex31 = value;
                OnPropertyChanged();
            }
        }
        #endregion
    }
}
