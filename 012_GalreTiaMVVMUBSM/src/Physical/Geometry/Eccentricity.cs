/*
 * Wraps a GalreTia.UBSM.Physical.Geometry.Eccentricity data object as two separate Vector3 offset
 * wrappers behind private setters. Equality ignores the wrappers and compares only the wrapped
 * data.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.MVVM.UBSM.Math;
using GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.MVVM.UBSM.Physical.Geometry
{
    public class Eccentricity : NotifyObject<GalreTia.UBSM.Physical.Geometry.Eccentricity>, IEquatable<Eccentricity>
    {
        #region properties

        #region GlobalOffset

        public Vector3 GlobalOffset { get; private set; }

        #endregion

        #region LocalOffset

        public Vector3 LocalOffset { get; private set; }

        #endregion
        #endregion

        #region IEquatable

        public bool Equals(Eccentricity other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region Eccentricity
        #endregion
    }
}
