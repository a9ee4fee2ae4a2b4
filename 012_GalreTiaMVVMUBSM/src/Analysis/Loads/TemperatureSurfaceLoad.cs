/*
 * Binds a temperature load on a surface: geometry reference type and ID, a Uniform value and a
 * single Gradient, all read and written on the wrapped data with a notification per set. Equality
 * compares the wrapped Data.
 */
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class TemperatureSurfaceLoad : NotifyObject<GalreTia.UBSM.Analysis.Loads.TemperatureSurfaceLoad>, IEquatable<TemperatureSurfaceLoad>
    {
        public bool Equals(TemperatureSurfaceLoad other)
        {
            return (Data.Equals(other.Data));
        }

        public GalreTia.UBSM.Analysis.Loads.GeometryReferenceType ReferenceType
        {
            get { return _data.ReferenceType; }
            set
            {
                _data.ReferenceType = value;
                OnPropertyChanged("ReferenceType");
            }
        }
        public int ReferenceID
        {
            get { return _data.ReferenceID; }
            set
            {
                _data.ReferenceID = value;
                OnPropertyChanged("ReferenceID");
            }
        }
        public double Uniform
        {
            get { return _data.Uniform; }
            set
            {
                _data.Uniform = value;
                OnPropertyChanged("Uniform");
            }
        }
        /// <summary>
        /// One gradient only, unlike the line load which stores GradientY and GradientZ; a change
        /// here raises "Gradient".
        /// </summary>
        public double Gradient
        {
            get { return _data.Gradient; }
            set
            {
                _data.Gradient = value;
                OnPropertyChanged("Gradient");
            }
        }

    }
}
