/*
 * Wraps a GalreTia.UBSM.Physical.Geometry.Chamfer data object. The type and both dimensions are
 * read from and written to the wrapped _data, and each write is followed by a change notification
 * carrying the property name.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.MVVM.UBSM.Physical.Geometry
{
    public class Chamfer : NotifyObject<GalreTia.UBSM.Physical.Geometry.Chamfer>, IEquatable<Chamfer>
    {
        #region properties

        #region ChamferType

        public ChamferType ChamferType
        {
            get { return _data.ChamferType; }
            set { _data.ChamferType = value; OnPropertyChanged("ChamferType"); }
        }

        #endregion

        #region MainDimension

        public double MainDimension
        {
            get { return _data.MainDimension; }
            set { _data.MainDimension = value; OnPropertyChanged("MainDimension"); }
        }

        #endregion

        #region SecondaryDimension

        public double SecondaryDimension
        {
            get { return _data.SecondaryDimension; }
            // The two dimensions are independent properties, so setting both raises two separate
            // notifications. No relation between them is enforced here.
            set { _data.SecondaryDimension = value; OnPropertyChanged("SecondaryDimension"); }
        }

        #endregion
        #endregion

        #region IEquatable

        public bool Equals(Chamfer other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region Chamfer
        #endregion
    }
}
