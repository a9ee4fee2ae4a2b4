using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.Math;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    /// <summary>
    /// Class MVVM CustomSpectrum
    /// </summary>
    public class CustomSpectrum : NotifyObject<GalreTia.UBSM.Analysis.Loads.CustomSpectrum>, IEquatable<CustomSpectrum>
    {
        /// <summary>
        /// Equals method.
        /// </summary>
        /// <param name="other">The other object to compare to.</param>
        public bool Equals(CustomSpectrum other) { return Data.Equals(other.Data); }

        /// <summary>
        /// Acceleration property.
        /// </summary>
        public double Acceleration { get { return _data.Acceleration; } set { _data.Acceleration = value; OnPropertyChanged("Acceleration"); } }
        /// <summary>
        /// DisplacementFactor property.
        /// </summary>
        public double DisplacementFactor { get { return _data.DisplacementFactor; } set { _data.DisplacementFactor = value; OnPropertyChanged("DisplacementFactor"); } }
        /// <summary>
        /// ReferencePeriod property.
        /// </summary>
        public double ReferencePeriod { get { return _data.ReferencePeriod; } set { _data.ReferencePeriod = value; OnPropertyChanged("ReferencePeriod"); } }
        /// <summary>
        /// IsSpline property.
        /// </summary>
        public bool IsSpline { get { return _data.IsSpline; } set { _data.IsSpline = value; OnPropertyChanged("IsSpline"); } }
        /// <summary>
        /// Points property.
        /// </summary>
        public Gateway.Client.ObservableNotifyCollection<Vector2, GalreTia.UBSM.Math.Vector2> Points { get; private set; }
    }
}
