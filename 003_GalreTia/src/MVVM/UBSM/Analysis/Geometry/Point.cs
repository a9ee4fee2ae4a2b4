/*
 * Wraps an analysis point. Its ID and support flag write through to the wrapped data with a change
 * notification. Name, location, local coordinate system, six boundary conditions and additional
 * parameters are nested wrappers with private setters.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis.Geometry;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
  public class Point : GW.NotifyObject<BD.Point>, IEquatable<Point>
  {
    public bool Equals(Point other)
    {
      return this.Data.Equals(other.Data);
    }
    public Int32 ID
    {
      get { return this._data.ID; }
      set { this._data.ID = value; this.OnPropertyChanged("ID"); }
    }

    public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }

		public GalreTia.MVVM.UBSM.Math.Vector3 Location { get; private set; }

		public GalreTia.MVVM.UBSM.Math.CoordinateSystem LocalCS { get; private set; }

    public bool IsSupportedAlongLocalCS
    {
      get { return this._data.IsSupportedAlongLocalCS; }
      set { this._data.IsSupportedAlongLocalCS = value; this.OnPropertyChanged("IsSupportedAlongLocalCS"); }
    }

		/// <summary>
		/// Tx, Ty, Tz, Rx, Ry and Rz are separate BoundaryCondition wrappers, so each one can be
		/// edited and can notify on its own.
		/// </summary>
		public BoundaryCondition Tx { get; private set; }

		public BoundaryCondition Ty { get; private set; }

		public BoundaryCondition Tz { get; private set; }

		public BoundaryCondition Rx { get; private set; }

		public BoundaryCondition Ry { get; private set; }

		public BoundaryCondition Rz { get; private set; }

    public GalreTia.MVVM.UBSM.General.KeyValues AdditionalParameters { get; private set; }
  }
}
