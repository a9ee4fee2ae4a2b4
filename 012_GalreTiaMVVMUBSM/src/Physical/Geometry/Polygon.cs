/*
 * Wraps a GalreTia.UBSM.Physical.Geometry.Polygon data object that carries both circle values and
 * a Vertices collection of PolygonVertex wrappers. The flag and diameter forward to the wrapped
 * _data, while the centre and vertices are wrappers behind private setters.
 */
using GalreTia.MVVM.Model;
using System;
using GalreTia.MVVM.UBSM.Math;
using GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.MVVM.UBSM.Physical.Geometry
{
    public class Polygon : NotifyObject<GalreTia.UBSM.Physical.Geometry.Polygon>, IEquatable<Polygon>
    {
        #region properties

        #region IsCircle

        public bool IsCircle
        {
            get { return _data.IsCircle; }
            // Setting IsCircle changes only the flag and raises one notification. CircleCentre,
            // CircleDiameter and Vertices are left as they were.
            set { _data.IsCircle = value; OnPropertyChanged("IsCircle"); }
        }

        #endregion

        #region CircleCentre

        public Vector2 CircleCentre { get; private set; }

        #endregion

        #region CircleDiameter

        public double CircleDiameter
        {
            get { return _data.CircleDiameter; }
            set { _data.CircleDiameter = value; OnPropertyChanged("CircleDiameter"); }
        }

        #endregion

        #region Vertices

        public ObservableNotifyCollection<PolygonVertex, GalreTia.UBSM.Physical.Geometry.PolygonVertex> Vertices { get; private set; }

        #endregion
        #endregion

        #region IEquatable

        public bool Equals(Polygon other)
        {
            return Data.Equals(other.Data);
        }

        #endregion

        #region Polygon
        #endregion
    }
}
