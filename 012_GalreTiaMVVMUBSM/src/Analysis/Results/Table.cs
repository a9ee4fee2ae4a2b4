using GalreTia.MVVM.UBSM.General;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Results
{
    /// <summary>
    /// Wraps one result table, identifying it by name and by a path relative to the database.
    /// </summary>
    public class Table : NotifyObject<GalreTia.UBSM.Analysis.Results.Table>, IEquatable<Table>
    {
        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="Table" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Analysis.Results.Table" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="Table" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(Table other) => Data.Equals(other.Data);
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the outputtype of the Table which defines how results are to be shown in the table.
        /// </summary>
        public GalreTia.UBSM.Analysis.Results.TableOutputType OutputType
        {
            get => _data.OutputType;
            set
            {
                _data.OutputType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        public AliasedString Name { get; private set; }

        /// <summary>
        /// Gets or sets the path of the table relative to the database.
        /// </summary>
        public String RelativePath
        {
            // The path is kept relative; callers combine it with the database location before
            // opening the table.
            get => _data.RelativePath;
            set
            {
                // The string is stored as given, including null or empty, with no path checks.
                _data.RelativePath = value;
                OnPropertyChanged();
            }
        }
        #endregion
    }
}
