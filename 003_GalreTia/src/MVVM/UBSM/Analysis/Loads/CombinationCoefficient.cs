using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{

    /// <summary>
    /// Class MVVM CombinationCoefficient
    /// </summary>
    public class CombinationCoefficient : NotifyObject<GalreTia.UBSM.Analysis.Loads.CombinationCoefficient>, IEquatable<CombinationCoefficient>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(CombinationCoefficient other) { return Data.Equals(other.Data); }


        /// <summary>
        /// LoadCaseID property.
        /// </summary>
        public int LoadCaseID { get { return _data.LoadCaseID; } set { _data.LoadCaseID = value; OnPropertyChanged("LoadCaseID"); } }
        /// <summary>
        /// Value property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<Gateway.Client.doubleDataObject, double> Value { get; private set; }

    }
}
