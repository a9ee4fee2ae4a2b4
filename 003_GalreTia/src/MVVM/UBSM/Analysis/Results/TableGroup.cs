using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Analysis.Results
{
    /// <summary>
    /// Class MVVM TableGroup
    /// </summary>
    public class TableGroup : NotifyObject<GalreTia.UBSM.Analysis.Results.TableGroup>, IEquatable<TableGroup>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(TableGroup other) { return Data.Equals(other.Data); }

        /// <summary>
        /// ResultGroup property.
        /// </summary>
        public GalreTia.UBSM.Analysis.Results.ResultGroup ResultGroup { get { return _data.ResultGroup; } set { _data.ResultGroup = value; OnPropertyChanged("ResultGroup"); } }
        /// <summary>
        /// Tables property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<Table, GalreTia.UBSM.Analysis.Results.Table> Tables { get; private set; }
    }
}
