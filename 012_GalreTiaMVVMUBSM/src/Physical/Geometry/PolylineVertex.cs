/*
 * Wraps a GalreTia.UBSM.Physical.Geometry.PolylineVertex data object. Like PolygonVertex it has a
 * Location and a Chamfer, but its Location is a Vector3 and it adds a Vector3 GlobalOffset.
 * PolyBar.InnerVertices holds these wrappers, and equality compares only the wrapped data.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.MVVM.UBSM.Math;
using GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.MVVM.UBSM.Physical.Geometry
{
    public class PolylineVertex : NotifyObject<GalreTia.UBSM.Physical.Geometry.PolylineVertex>, IEquatable<PolylineVertex>
    {
        #region properties

        #region Location

        public Vector3 Location { get; private set; }

        #endregion

        #region GlobalOffset

        public Vector3 GlobalOffset { get; private set; }

        #endregion

        #region Chamfer

        public Chamfer Chamfer { get; private set; }

        #endregion
        #endregion

        #region IEquatable

        public bool Equals(PolylineVertex other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region PolylineVertex
        #endregion
    }
}
