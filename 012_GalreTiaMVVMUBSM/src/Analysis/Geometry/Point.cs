/*
 * Wraps a geometry point: an integer ID, an aliased name, a location vector and a local coordinate
 * system. It also holds a flag for supporting along that system, six boundary conditions Tx to Rz,
 * and extra key-value parameters.
 */
using GalreTia.MVVM.UBSM.General;
using GalreTia.MVVM.UBSM.Math;
using System;
using ICPoint = GalreTia.UBSM.Analysis.Geometry.Point;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
    public class Point : NotifyObject<ICPoint>, IEquatable<Point>
    {
        public bool Equals(Point other) => Data.Equals(other.Data);
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID", null); } }
        public AliasedString Name { get; private set; }
        public Vector3 Location { get; private set; }
        public CoordinateSystem LocalCS { get; private set; }
        /// <summary>
        /// Only stored and notified; this class does not apply LocalCS to the boundary conditions
        /// itself.
        /// </summary>
        public bool IsSupportedAlongLocalCS { get { return _data.IsSupportedAlongLocalCS; } set { _data.IsSupportedAlongLocalCS = value; OnPropertyChanged("IsSupportedAlongLocalCS", null); } }
        public BoundaryCondition Tx { get; private set; }
        public BoundaryCondition Ty { get; private set; }
        public BoundaryCondition Tz { get; private set; }
        public BoundaryCondition Rx { get; private set; }
        public BoundaryCondition Ry { get; private set; }
        public BoundaryCondition Rz { get; private set; }
        /// <summary>
        /// The key-value block has a private setter, so callers work with the existing instance.
        /// </summary>
        public KeyValues AdditionalParameters { get; private set; }
    }
}
