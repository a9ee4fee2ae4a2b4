/*
 * Binds a support acceleration as a scalar Acceleration, read and written on the wrapped data with
 * a notification, and a Direction vector wrapper; the two are set separately.
 */
using GalreTia.MVVM.UBSM.Math;
using System;

namespace GalreTia.MVVM.UBSM.Analysis.Loads
{
    public class SupportAccelerationParameters : NotifyObject<GalreTia.UBSM.Analysis.Loads.SupportAccelerationParameters>, IEquatable<SupportAccelerationParameters>
    {
        public bool Equals(SupportAccelerationParameters other)
        {
            return (Data.Equals(other.Data));
        }

        public double Acceleration
        {
            get { return _data.Acceleration; }
            set
            {
                _data.Acceleration = value;
                OnPropertyChanged("Acceleration");
            }
        }

        public Vector3 Direction { get; private set; }

    }
}
