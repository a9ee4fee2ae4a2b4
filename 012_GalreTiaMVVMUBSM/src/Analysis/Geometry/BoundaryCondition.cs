/*
 * Wraps one boundary condition, the type that both Point and BarEndConnectivity use. It holds a
 * condition type, a release mode, an optional function link, a fixed flag and a linear spring
 * value, each read from and written to the wrapped data.
 */
using System;
using ICBoundaryCondition = GalreTia.UBSM.Analysis.Geometry.BoundaryCondition;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
    public class BoundaryCondition : NotifyObject<ICBoundaryCondition>, IEquatable<BoundaryCondition>
    {
        public bool Equals(BoundaryCondition other) => Data.Equals(other.Data);
        public GalreTia.UBSM.Analysis.Geometry.BoundaryConditionType BoundaryConditionType { get { return _data.BoundaryConditionType; } set { _data.BoundaryConditionType = value; OnPropertyChanged("BoundaryConditionType", null); } }
        public GalreTia.UBSM.Analysis.Geometry.ReleaseMode ReleaseMode { get { return _data.ReleaseMode; } set { _data.ReleaseMode = value; OnPropertyChanged("ReleaseMode", null); } }
        /// <summary>
        /// WithFunction and FunctionID are set separately; clearing WithFunction leaves FunctionID
        /// as it was, and nothing here ties the two together.
        /// </summary>
        public bool WithFunction { get { return _data.WithFunction; } set { _data.WithFunction = value; OnPropertyChanged("WithFunction", null); } }
        public int FunctionID { get { return _data.FunctionID; } set { _data.FunctionID = value; OnPropertyChanged("FunctionID", null); } }
        /// <summary>
        /// IsFixed and LinearSpring are likewise independent: setting IsFixed does not reset the
        /// spring value, so readers must decide which one applies.
        /// </summary>
        public bool IsFixed { get { return _data.IsFixed; } set { _data.IsFixed = value; OnPropertyChanged("IsFixed", null); } }
        public double LinearSpring { get { return _data.LinearSpring; } set { _data.LinearSpring = value; OnPropertyChanged("LinearSpring", null); } }
    }
}
