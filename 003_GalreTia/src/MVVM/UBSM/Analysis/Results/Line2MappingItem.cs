using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Analysis.Results
{
    /// <summary>
    /// Class MVVM Line2MappingItem
    /// </summary>
    public class Line2MappingItem : NotifyObject<GalreTia.UBSM.Analysis.Results.Line2MappingItem>, IEquatable<Line2MappingItem>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(Line2MappingItem other) { return Data.Equals(other.Data); }


        /// <summary>
        /// SourceID property.
        /// </summary>
        public int SourceID { get { return _data.SourceID; } set { _data.SourceID = value; OnPropertyChanged("SourceID"); } }
        /// <summary>
        /// RecordIndex1 property.
        /// </summary>
        public int RecordIndex1 { get { return _data.RecordIndex1; } set { _data.RecordIndex1 = value; OnPropertyChanged("RecordIndex1"); } }
        /// <summary>
        /// RecordIndex2 property.
        /// </summary>
        public int RecordIndex2 { get { return _data.RecordIndex2; } set { _data.RecordIndex2 = value; OnPropertyChanged("RecordIndex2"); } }

    }
}
