using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Analysis.Results
{
    /// <summary>
    /// Class MVVM Triangle6MappingItem
    /// </summary>
    public class Triangle6MappingItem : NotifyObject<GalreTia.UBSM.Analysis.Results.Triangle6MappingItem>, IEquatable<Triangle6MappingItem>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(Triangle6MappingItem other) { return Data.Equals(other.Data); }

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
        /// <summary>
        /// RecordIndex3 property.
        /// </summary>
        public int RecordIndex3 { get { return _data.RecordIndex3; } set { _data.RecordIndex3 = value; OnPropertyChanged("RecordIndex3"); } }
        /// <summary>
        /// RecordIndex12 property.
        /// </summary>
        public int RecordIndex12 { get { return _data.RecordIndex12; } set { _data.RecordIndex12 = value; OnPropertyChanged("RecordIndex12"); } }
        /// <summary>
        /// RecordIndex23 property.
        /// </summary>
        public int RecordIndex23 { get { return _data.RecordIndex23; } set { _data.RecordIndex23 = value; OnPropertyChanged("RecordIndex23"); } }
        /// <summary>
        /// RecordIndex31 property.
        /// </summary>
        public int RecordIndex31 { get { return _data.RecordIndex31; } set { _data.RecordIndex31 = value; OnPropertyChanged("RecordIndex31"); } }

    }
}
