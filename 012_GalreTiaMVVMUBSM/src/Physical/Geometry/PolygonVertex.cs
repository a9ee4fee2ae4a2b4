/*
 * Wraps a GalreTia.UBSM.Physical.Geometry.PolygonVertex data object, pairing a Vector2 Location
 * with a Chamfer wrapper, both assignable only inside the class. Polygon.Vertices holds these
 * wrappers, and equality compares the wrapped data.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.MVVM.UBSM.Math;
using GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.MVVM.UBSM.Physical.Geometry
{
    public class PolygonVertex : NotifyObject<GalreTia.UBSM.Physical.Geometry.PolygonVertex>, IEquatable<PolygonVertex>
    {
        #region properties

        #region Location

        public Vector2 Location { get; private set; }

        #endregion

        #region Chamfer

        public Chamfer Chamfer { get; private set; }

        #endregion
        #endregion

        #region IEquatable

        public bool Equals(PolygonVertex other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region PolygonVertex
        #endregion
    }
}
