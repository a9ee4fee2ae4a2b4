using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Analysis.Results
{
    /// <summary>
    /// Class MVVM NodeMappingItem
    /// </summary>
    public class NodeMappingItem : NotifyObject<GalreTia.UBSM.Analysis.Results.NodeMappingItem>, IEquatable<NodeMappingItem> 
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(NodeMappingItem other) { return Data.Equals(other.Data); }

        /// <summary>
        /// SourceID property.
        /// </summary>
        public int SourceID { get { return _data.SourceID; } set { _data.SourceID = value; OnPropertyChanged("SourceID"); } }
        /// <summary>
        /// RecordIndex property.
        /// </summary>
        public int RecordIndex { get { return _data.RecordIndex; } set { _data.RecordIndex = value; OnPropertyChanged("RecordIndex"); } }
    }
}
