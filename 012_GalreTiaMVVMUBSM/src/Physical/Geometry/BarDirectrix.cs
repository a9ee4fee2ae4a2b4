/*
 * Wraps a GalreTia.UBSM.Physical.Geometry.BarDirectrix data object, forwarding its type and radius
 * to the wrapped _data and raising a named change notification after each write.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.MVVM.UBSM.Physical.Geometry
{
    public class BarDirectrix : NotifyObject<GalreTia.UBSM.Physical.Geometry.BarDirectrix>, IEquatable<BarDirectrix>
    {
        #region properties

        #region DirectrixType

        public BarDirectrixType DirectrixType
        {
            get { return _data.DirectrixType; }
            set { _data.DirectrixType = value; OnPropertyChanged("DirectrixType"); }
        }

        #endregion

        #region RadiusOfCurvature

        public double RadiusOfCurvature
        {
            get { return _data.RadiusOfCurvature; }
            // No range check is made here: any double, including zero, negative or NaN, is stored
            // as given.
            set { _data.RadiusOfCurvature = value; OnPropertyChanged("RadiusOfCurvature"); }
        }

        #endregion
        #endregion

        #region IEquatable

        public bool Equals(BarDirectrix other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region BarDirectrix
        #endregion
    }
}
