/*
 * Wraps one end of a bar: the point it attaches to by integer ID, global and local offset vectors,
 * a cardinal point, and a nested connectivity record holding six boundary conditions.
 */
using GalreTia.MVVM.UBSM.Math;
using System;
using ICBarEnd = GalreTia.UBSM.Analysis.Geometry.BarEnd;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
    public class BarEnd : NotifyObject<ICBarEnd>, IEquatable<BarEnd>
    {
        public bool Equals(BarEnd other) => Data.Equals(other.Data);
        public int PointID { get { return _data.PointID; } set { _data.PointID = value; OnPropertyChanged("PointID", null); } }
        /// <summary>
        /// The two offsets are separate Vector3 wrappers; neither is derived from the other in this
        /// class.
        /// </summary>
        public Vector3 GlobalOffset { get; private set; }
        public Vector3 LocalOffset { get; private set; }
        public GalreTia.UBSM.Analysis.Geometry.BarCardinalPoint CardinalPoint { get { return _data.CardinalPoint; } set { _data.CardinalPoint = value; OnPropertyChanged("CardinalPoint", null); } }
        public BarEndConnectivity Connectivity { get; private set; }
    }
}
