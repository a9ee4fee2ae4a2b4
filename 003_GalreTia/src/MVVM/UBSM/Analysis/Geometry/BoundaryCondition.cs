/*
 * Wraps one boundary condition. Type, release mode, function flag, function ID, fixed flag and
 * linear spring each read from and write to the wrapped data, raising a notification named after
 * the property on every assignment.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis.Geometry;
namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
  public class BoundaryCondition : GW.NotifyObject<BD.BoundaryCondition>, IEquatable<BoundaryCondition>
  {
    public bool Equals(BoundaryCondition other)
    {
      return this.Data.Equals(other.Data);
    }

    public BD.BoundaryConditionType BoundaryConditionType
    {
      get { return this._data.BoundaryConditionType; }
      set { this._data.BoundaryConditionType = value; this.OnPropertyChanged("BoundaryConditionType"); }
    }

    public BD.ReleaseMode ReleaseMode
    {
      get { return this._data.ReleaseMode; }
      set { this._data.ReleaseMode = value; this.OnPropertyChanged("ReleaseMode"); }
    }

    public Boolean WithFunction
    {
      get { return this._data.WithFunction; }
      set { this._data.WithFunction = value; this.OnPropertyChanged("WithFunction"); }
    }

    /// <summary>
    /// FunctionID is stored independently of WithFunction; nothing in this class ties one to the
    /// other.
    /// </summary>
    public Int32 FunctionID
    {
      get { return this._data.FunctionID; }
      set { this._data.FunctionID = value; this.OnPropertyChanged("FunctionID"); }
    }

    public Boolean IsFixed
    {
      get { return this._data.IsFixed; }
      set { this._data.IsFixed = value; this.OnPropertyChanged("IsFixed"); }
    }

    /// <summary>
    /// LinearSpring is stored as given with no range check, separately from IsFixed.
    /// </summary>
    public Double LinearSpring
    {
      get { return this._data.LinearSpring; }
      set { this._data.LinearSpring = value; this.OnPropertyChanged("LinearSpring"); }
    }

  }
}
