using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    /// <summary>
    /// Class MVVM TemperatureLineLoad
    /// </summary>
    public class TemperatureLineLoad : NotifyObject<GalreTia.UBSM.Analysis.Loads.TemperatureLineLoad>, IEquatable<TemperatureLineLoad>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(TemperatureLineLoad other) { return Data.Equals(other.Data); }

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
        /// GradientY property.
        /// </summary>
        public double GradientY { get { return _data.GradientY; } set { _data.GradientY = value; OnPropertyChanged("GradientY"); } }
        /// <summary>
        /// GradientZ property.
        /// </summary>
        public double GradientZ { get { return _data.GradientZ; } set { _data.GradientZ = value; OnPropertyChanged("GradientZ"); } }

    }
}
