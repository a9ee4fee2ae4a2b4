/*
 * Wraps a GalreTia.UBSM.Physical.Geometry.PlaneModifier data object. Its type value is forwarded
 * to the wrapped _data with a notification on write. LocalCS and ReferencePoint are
 * CoordinateSystem and Vector3 wrappers assignable only within the class.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.MVVM.UBSM.Math;
using GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.MVVM.UBSM.Physical.Geometry
{
    public class PlaneModifier : NotifyObject<GalreTia.UBSM.Physical.Geometry.PlaneModifier>, IEquatable<PlaneModifier>
    {
        #region properties

        #region PlaneModifierType

        public PlaneModifierType PlaneModifierType
        {
            get { return _data.PlaneModifierType; }
            set { _data.PlaneModifierType = value; OnPropertyChanged("PlaneModifierType"); }
        }

        #endregion

        #region LocalCS

        public CoordinateSystem LocalCS { get; private set; }

        #endregion

        #region ReferencePoint

        public Vector3 ReferencePoint { get; private set; }

        #endregion
        #endregion

        #region IEquatable

        /// <summary>
        /// Equality follows the wrapped data's Equals, not the wrapper references, so other must be
        /// non-null.
        /// </summary>
        public bool Equals(PlaneModifier other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region PlaneModifier
        #endregion
    }
}
