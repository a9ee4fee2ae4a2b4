using GalreTia.MVVM.UBSM.General;
using GalreTia.UBSM.Analysis.Results;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Results
{
    /// <summary>
    /// Represents an encapsulated <see cref="UBSM.Analysis.Results.ResultSet"/> for the mvvm model.
    /// </summary>
    public class ResultSet : NotifyObject<GalreTia.UBSM.Analysis.Results.ResultSet>, IEquatable<ResultSet>
    {
        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="ResultSet" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Analysis.Results.ResultSet" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="ResultSet" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(ResultSet other) => Data.Equals(other.Data);
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the resultset mesh reference.
        /// </summary>
        public int MeshID
        {
            // The mesh ID tells which mesh the result records apply to; RecordMap then maps that
            // mesh's elements to records.
            get => _data.MeshID;
            set
            {
                // Changing it does not rebuild RecordMap, which then no longer matches the new
                // mesh until replaced.
                _data.MeshID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the node map.
        /// </summary>
        public MeshMap RecordMap { get; private set; }

        /// <summary>
        /// Gets the name of the resultset.
        /// </summary>
        public AliasedString Name { get; private set; }

        /// <summary>
        /// Gets or sets the (analysis) result type, i.e., static or dynamic.
        /// </summary>
        public ResultType ResultType
        {
            get => _data.ResultType;
            set
            {
                _data.ResultType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the result option unique reference set by options, i.e., Load ID, Episode ID etc.
        /// </summary>
        public int ResultID
        {
            // The meaning of the ID depends on the result type, for example a load ID for static
            // results.
            get => _data.ResultID;
            set
            {
                // It is stored as given with no check that the referenced load or episode exists.
                _data.ResultID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the result table groups.
        /// </summary>
        public ObservableNotifyCollection<TableGroup, GalreTia.UBSM.Analysis.Results.TableGroup> Tables { get; private set; }

        /// <summary>
        /// Gets options.
        /// </summary>
        public KeyValues Options { get; private set; }

        #endregion
    }
}
