/*
 * Wraps a GalreTia.UBSM.Physical.Geometry.BarPosition data object. It exposes a Vector3 Location
 * wrapper and an Eccentricity wrapper, both assignable only inside the class, and takes its
 * equality from the wrapped data.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.MVVM.UBSM.Math;
using GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.MVVM.UBSM.Physical.Geometry
{
    public class BarPosition : NotifyObject<GalreTia.UBSM.Physical.Geometry.BarPosition>, IEquatable<BarPosition>
    {
        #region properties

        #region Location

        public Vector3 Location { get; private set; }

        #endregion

        #region Eccentricity

        public Eccentricity Eccentricity { get; private set; }

        #endregion
        #endregion

        #region IEquatable

        public bool Equals(BarPosition other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region BarPosition
        #endregion
    }
}
