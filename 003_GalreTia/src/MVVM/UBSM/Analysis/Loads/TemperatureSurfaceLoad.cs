using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    /// <summary>
    /// Class MVVM TemperatureSurfaceLoad
    /// </summary>
    public class TemperatureSurfaceLoad : NotifyObject<GalreTia.UBSM.Analysis.Loads.TemperatureSurfaceLoad>, IEquatable<TemperatureSurfaceLoad>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(TemperatureSurfaceLoad other) { return Data.Equals(other.Data); }

        /// <summary>
        /// ReferenceType property.
        /// </summary>
        public GalreTia.UBSM.Analysis.Loads.GeometryReferenceType ReferenceType { get { return _data.ReferenceType; } set { _data.ReferenceType = value; OnPropertyChanged("ReferenceType"); } }
        /// <summary>
        /// ReferenceID property.
        /// </summary>
        public int ReferenceID { get { return _data.ReferenceID; } set { _data.ReferenceID = value; OnPropertyChanged("ReferenceID"); } }
        /// <summary>
        /// Uniform property.
        /// </summary>
        public double Uniform { get { return _data.Uniform; } set { _data.Uniform = value; OnPropertyChanged("Uniform"); } }
        /// <summary>
        /// Gradient property.
        /// </summary>
        public double Gradient { get { return _data.Gradient; } set { _data.Gradient = value; OnPropertyChanged("Gradient"); } }
    }
}
