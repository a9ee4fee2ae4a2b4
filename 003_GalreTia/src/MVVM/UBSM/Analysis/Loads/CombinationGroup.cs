using System;
using System.ComponentModel;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    /// <summary>
    /// Class MVVM CombinationGroup
    /// </summary>
    public class CombinationGroup : NotifyObject<GalreTia.UBSM.Analysis.Loads.CombinationGroup>, IEquatable<CombinationGroup>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(CombinationGroup other) { return Data.Equals(other.Data); }



        /// <summary>
        /// ID property.
        /// </summary>
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID"); } }

        /// <summary>
        /// Name property.
        /// </summary>
        public AliasedString Name { get; private set; }
        /// <summary>
        /// Standard property.
        /// </summary>
        public GalreTia.UBSM.General.Standards Standard { get { return _data.Standard; } set { _data.Standard = value; OnPropertyChanged("Standard"); } }
        /// <summary>
        /// Category property.
        /// </summary>
        public GalreTia.UBSM.Analysis.Loads.CombinationCategory Category { get { return _data.Category; } set { _data.Category = value; OnPropertyChanged("Category"); } }
        /// <summary>
        /// Combinations property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<Combination, GalreTia.UBSM.Analysis.Loads.Combination> Combinations { get; private set; }
    }
}
