/*
 * Wraps a whole analysis model as the root of the view-object tree. Only the ID is a write-through
 * property with a notification; every other member has a private setter. Observable collections,
 * each pairing a view type with its data type, hold functions, soil profiles, material and section
 * properties, points, bars, plates, groups, meshes, mesh settings and result sets. Single nested
 * wrappers hold the loads, analysis settings and fire settings. Equality compares the wrapped
 * model data.
 */
using System;
using GW = GalreTia.Gateway.Client;
using BD = GalreTia.UBSM.Analysis;

namespace GalreTia.MVVM.UBSM.Analysis
{
  public class Model : GW.NotifyObject<BD.Model>, IEquatable<Model>
  {
    public bool Equals(Model other)
    {
      return this.Data.Equals(other.Data);
    }
    public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }

    public Guid ID
    {
      get { return this._data.ID; }
      set { this._data.ID = value; this.OnPropertyChanged("ID"); }
    }

    public GW.ObservableNotifyCollection<Function, GalreTia.UBSM.Analysis.Function> Functions { get; private set; }

    public GW.ObservableNotifyCollection<GalreTia.MVVM.UBSM.Analysis.Geometry.SoilProfile, GalreTia.UBSM.Analysis.Geometry.SoilProfile> SoilProfiles { get; private set; }

    public GW.ObservableNotifyCollection<MaterialProperties, GalreTia.UBSM.Analysis.MaterialProperties> MaterialProperties { get; private set; }

    public GW.ObservableNotifyCollection<SectionProperties, GalreTia.UBSM.Analysis.SectionProperties> SectionProperties { get; private set; }
    
    /// <summary>
    /// Points and bars are separate collections, and a bar end refers to its point by an integer ID
    /// rather than holding the point itself.
    /// </summary>
    public GW.ObservableNotifyCollection<GalreTia.MVVM.UBSM.Analysis.Geometry.Point, GalreTia.UBSM.Analysis.Geometry.Point> Points { get; private set; }

    public GW.ObservableNotifyCollection<GalreTia.MVVM.UBSM.Analysis.Geometry.Bar, GalreTia.UBSM.Analysis.Geometry.Bar> Bars { get; private set; }
    public GW.ObservableNotifyCollection<GalreTia.MVVM.UBSM.Analysis.Geometry.Plate, GalreTia.UBSM.Analysis.Geometry.Plate> Plates { get; private set; }

    public GW.ObservableNotifyCollection<GalreTia.MVVM.UBSM.Analysis.Geometry.BarGroup, GalreTia.UBSM.Analysis.Geometry.BarGroup> BarGroups { get; private set; }
    public GW.ObservableNotifyCollection<GalreTia.MVVM.UBSM.Analysis.Geometry.PlateGroup, GalreTia.UBSM.Analysis.Geometry.PlateGroup> PlateGroups { get; private set; }

    public GalreTia.MVVM.UBSM.Analysis.Loads.ModelLoads Loads { get; private set; }

    public GW.ObservableNotifyCollection<Mesh.GeometryMesh, GalreTia.UBSM.Analysis.Mesh.GeometryMesh> GeometryMesh { get; private set; }

    public GW.ObservableNotifyCollection<Mesh.SectionMesh, GalreTia.UBSM.Analysis.Mesh.SectionMesh> SectionMeshes { get; private set; }

    public GW.ObservableNotifyCollection<Results.ResultSet, GalreTia.UBSM.Analysis.Results.ResultSet> Results { get; private set; }

    public GW.ObservableNotifyCollection<Mesh.Settings, GalreTia.UBSM.Analysis.Mesh.Settings> MeshSettings { get; private set; }

    /// <summary>
    /// AnalysisSettings is this namespace's Settings type, while FireSettings is the separate
    /// Fire.Settings type with the same short name.
    /// </summary>
    public Settings AnalysisSettings { get; private set; }
    public Fire.Settings FireSettings { get; private set; }
  }
}
