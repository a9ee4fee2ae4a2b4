/*
 * Holds six boundary conditions for a bar end, one for each of Nx, Vy, Vz, Mx, My and Mz, and each
 * is a separate BoundaryCondition wrapper.
 */
using System;
using ICBarEnd = GalreTia.UBSM.Analysis.Geometry.BarEndConnectivity;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
    public class BarEndConnectivity : NotifyObject<ICBarEnd>, IEquatable<BarEndConnectivity>
    {
        public bool Equals(BarEndConnectivity other) => Data.Equals(other.Data);
        /// <summary>
        /// None of these has a public setter; edits surface through each BoundaryCondition's own
        /// property notifications.
        /// </summary>
        public BoundaryCondition Nx { get; private set; }
        public BoundaryCondition Vy { get; private set; }
        public BoundaryCondition Vz { get; private set; }
        public BoundaryCondition Mx { get; private set; }
        public BoundaryCondition My { get; private set; }
        public BoundaryCondition Mz { get; private set; }
    }
}
