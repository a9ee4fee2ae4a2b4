/*
 * Wraps an analysis bar for binding. Scalar fields such as the IDs, section, bar type, support
 * angle and mirroring flag read from the wrapped data and write through to it, and each setter
 * raises a notification named after its property. Composite parts are nested wrapper objects with
 * private setters, so they are edited in place rather than replaced. These are the local
 * coordinate system, the two ends, six boundary conditions, soil support, material overrides and
 * additional parameters. Equality is decided by the wrapped data alone.
 */
using System;
using GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis.Geometry;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
  public class Bar : NotifyObject<BD.Bar>, IEquatable<Bar>
  {
    /// <summary>
    /// other must not be null, because its Data is read without a check.
    /// </summary>
    public bool Equals(Bar other)
    {
      return this.Data.Equals(other.Data);
    }
    public Int32 ID
    {
      get { return this._data.ID; }
      set { this._data.ID = value; this.OnPropertyChanged("ID"); }
    }

    public Int32 PhysicalID
    {
      get { return this._data.PhysicalID; }
      set { this._data.PhysicalID = value; this.OnPropertyChanged("PhysicalID"); }
    }

    public Guid SectionID
    {
      get { return this._data.SectionID; }
      set { this._data.SectionID = value; this.OnPropertyChanged("SectionID"); }
    }

    public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.GuidMapItem, GalreTia.UBSM.General.GuidMapItem> MaterialOverrides
    {
      get;
      private set;
    }

    public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }


    public BD.BarType BarType
    {
      get { return this._data.BarType; }
      set { this._data.BarType = value; this.OnPropertyChanged("BarType"); }
    }

    public BD.PhysicalParentType PhysicalParentType
    {
      get { return this._data.PhysicalParentType; }
      set { this._data.PhysicalParentType = value; this.OnPropertyChanged("PhysicalParentType"); }
    }

    public GalreTia.MVVM.UBSM.Math.CoordinateSystem LocalCS { get; private set; }

    /// <summary>
    /// Begin and End are separate BarEnd wrappers, each with its own point ID, offsets, cardinal
    /// point and connectivity.
    /// </summary>
    public BarEnd Begin { get; private set; }
    public BarEnd End { get; private set; }


    public bool IsSupportedAlongLocalCS
    {
      get { return this._data.IsSupportedAlongLocalCS; }
      set { this._data.IsSupportedAlongLocalCS = value; this.OnPropertyChanged("IsSupportedAlongLocalCS"); }
    }

    public Double SupportAngle
    {
      get { return this._data.SupportAngle; }
      set { this._data.SupportAngle = value; this.OnPropertyChanged("SupportAngle"); }
    }

    public Boolean SectionMirroredAroundZAxis
    {
      get { return this._data.SectionMirroredAroundZAxis; }
      set { this._data.SectionMirroredAroundZAxis = value; this.OnPropertyChanged("SectionMirroredAroundZAxis"); }
    }

    public BD.SupportType SupportType
    {
      get { return this._data.SupportType; }
      set { this._data.SupportType = value; this.OnPropertyChanged("SupportType"); }
    }

		/// <summary>
		/// Tx to Rz are six independent BoundaryCondition wrappers, one per component, each raising
		/// notifications for its own properties.
		/// </summary>
		public BoundaryCondition Tx { get; private set; }

		public BoundaryCondition Ty { get; private set; }

		public BoundaryCondition Tz { get; private set; }

		public BoundaryCondition Rx { get; private set; }

		public BoundaryCondition Ry { get; private set; }

		public BoundaryCondition Rz { get; private set; }

    public SoilSupport Soil { get; private set; }

    public GalreTia.MVVM.UBSM.General.KeyValues AdditionalParameters { get; private set; }
  }
}
