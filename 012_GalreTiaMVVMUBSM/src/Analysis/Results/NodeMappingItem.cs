using System;

namespace GalreTia.MVVM.UBSM.Analysis.Results
{
    /// <summary>
    /// Represents an encapsulated <see cref="UBSM.Analysis.Results.NodeMappingItem"/> for the mvvm model.
    /// </summary>
    public class NodeMappingItem : NotifyObject<GalreTia.UBSM.Analysis.Results.NodeMappingItem>, IEquatable<NodeMappingItem>
    {
        #region Equality
        /// <summary>
        /// Determines whether the specified <see cref="NodeMappingItem" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="UBSM.Analysis.Results.NodeMappingItem" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="NodeMappingItem" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(NodeMappingItem other) => Data.Equals(other.Data);
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the source ID of the node.
        /// </summary>
        public int SourceID
        {
            // The source ID is the node's number in the mesh, and RecordIndex is its row in the
            // result files; the two need not be equal.
            get => _data.SourceID;
            set
            {
                _data.SourceID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the record index reference to the node.
        /// </summary>
        public int RecordIndex
        {
            get => _data.RecordIndex;
            set
            {
                // The index is stored without checking it lies within the result file.
                _data.RecordIndex = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
