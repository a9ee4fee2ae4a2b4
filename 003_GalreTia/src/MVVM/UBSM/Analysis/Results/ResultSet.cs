using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.Analysis.Results
{
    /// <summary>
    /// Class MVVM ResultSet
    /// </summary>
    public class ResultSet : NotifyObject<GalreTia.UBSM.Analysis.Results.ResultSet>, IEquatable<ResultSet>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(ResultSet other) { return Data.Equals(other.Data); }

        /// <summary>
        /// MeshID ID property.
        /// </summary>
        public int MeshID { get { return _data.MeshID; } set { _data.MeshID = value; OnPropertyChanged("MeshID"); } }
        /// <summary>
        /// RecordMap property.
        /// </summary>
        public MeshMap RecordMap { get; private set; }
        /// <summary>
        /// Name property.
        /// </summary>
        public AliasedString Name { get; private set; }
        /// <summary>
        /// ResultType property.
        /// </summary>
        public GalreTia.UBSM.Analysis.Results.ResultType ResultType { get { return _data.ResultType; } set { _data.ResultType = value; OnPropertyChanged("ResultType"); } }
        /// <summary>
        /// Tables property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<TableGroup, GalreTia.UBSM.Analysis.Results.TableGroup> Tables { get; private set; }
        /// <summary>
        /// Options property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.KeyStringValue, GalreTia.UBSM.General.KeyStringValue> Options { get; private set; }
    }
}
