using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    /// <summary>
    /// Class MVVM Combination
    /// </summary>
    public class Combination : NotifyObject<GalreTia.UBSM.Analysis.Loads.Combination>, IEquatable<Combination>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(Combination other) { return Data.Equals(other.Data); }



        /// <summary>
        /// ID property.
        /// </summary>
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID"); } }

        /// <summary>
        /// Name property.
        /// </summary>
        public AliasedString Name { get; private set; }
        /// <summary>
        /// Coefficients property.
        /// </summary>
        public ObservableNotifyCollection<CombinationCoefficient, GalreTia.UBSM.Analysis.Loads.CombinationCoefficient> Coefficients { get; private set; }
    }
}
