/*
 * Binds a temperature load on a line: a geometry reference type and ID, a Uniform value and the
 * GradientY and GradientZ values. Each property reads and writes the wrapped data and raises a
 * notification named after itself; equality compares Data.
 */
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class TemperatureLineLoad : NotifyObject<GalreTia.UBSM.Analysis.Loads.TemperatureLineLoad>, IEquatable<TemperatureLineLoad>
    {
        public bool Equals(TemperatureLineLoad other)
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
        /// <summary>
        /// ReferenceID is not checked against ReferenceType here; keeping the pair consistent is up
        /// to the caller.
        /// </summary>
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
        /// GradientY and GradientZ are independent doubles; any value, including a negative one, is
        /// stored as given.
        /// </summary>
        public double GradientY
        {
            get { return _data.GradientY; }
            set
            {
                _data.GradientY = value;
                OnPropertyChanged("GradientY");
            }
        }
        public double GradientZ
        {
            get { return _data.GradientZ; }
            set
            {
                _data.GradientZ = value;
                OnPropertyChanged("GradientZ");
            }
        }

    }
}
