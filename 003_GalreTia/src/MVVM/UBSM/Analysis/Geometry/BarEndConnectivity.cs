/*
 * Wraps the connectivity at a bar end as six boundary-condition wrappers, Nx to Mz, each with a
 * private setter; equality compares only the wrapped data.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis.Geometry;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
  public class BarEndConnectivity : GW.NotifyObject<BD.BarEndConnectivity>, IEquatable<BarEndConnectivity>
  {
    public bool Equals(BarEndConnectivity other)
    {
      return this.Data.Equals(other.Data);
    }

		public BoundaryCondition Nx { get; private set; }
		public BoundaryCondition Vy { get; private set; }
		public BoundaryCondition Vz { get; private set; }
		public BoundaryCondition Mx { get; private set; }
		public BoundaryCondition My { get; private set; }
		public BoundaryCondition Mz { get; private set; }
  }
}
