/*
 * Forms the root of an analysis model wrapper. It holds a Guid ID and an aliased name, plus
 * collections of functions, soil profiles, material and section properties, points, bars, plates,
 * groups, meshes, results, connection checks and mesh settings. Loads and the analysis and fire
 * settings are single nested wrappers. All parts have private setters, and equality defers to the
 * wrapped model data.
 */
using GalreTia.MVVM.UBSM.Analysis.Geometry;
using GalreTia.MVVM.UBSM.Analysis.Loads;
using GalreTia.MVVM.UBSM.Analysis.Mesh;
using GalreTia.MVVM.UBSM.Analysis.Results;
using GalreTia.MVVM.UBSM.General;
using System;
using ICModel = GalreTia.UBSM.Analysis.Model;

namespace GalreTia.MVVM.UBSM.Analysis
{
    public class Model : NotifyObject<ICModel>, IEquatable<Model>
    {
        public bool Equals(Model other) => Data.Equals(other.Data);
        public AliasedString Name { get; private set; }
        public Guid ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID", null); } }
        public ObservableNotifyCollection<Function, GalreTia.UBSM.Analysis.Function> Functions { get; private set; }
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Analysis.Geometry.SoilProfile, GalreTia.UBSM.Analysis.Geometry.SoilProfile> SoilProfiles { get; private set; }
        public ObservableNotifyCollection<MaterialProperties, GalreTia.UBSM.Analysis.MaterialProperties> MaterialProperties { get; private set; }
        public ObservableNotifyCollection<SectionProperties, GalreTia.UBSM.Analysis.SectionProperties> SectionProperties { get; private set; }
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Analysis.Geometry.Point, GalreTia.UBSM.Analysis.Geometry.Point> Points { get; private set; }
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Analysis.Geometry.Bar, GalreTia.UBSM.Analysis.Geometry.Bar> Bars { get; private set; }
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Analysis.Geometry.Plate, GalreTia.UBSM.Analysis.Geometry.Plate> Plates { get; private set; }
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Analysis.Geometry.BarGroup, GalreTia.UBSM.Analysis.Geometry.BarGroup> BarGroups { get; private set; }
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Analysis.Geometry.PlateGroup, GalreTia.UBSM.Analysis.Geometry.PlateGroup> PlateGroups { get; private set; }
        /// <summary>
        /// Loads is a single ModelLoads wrapper rather than a collection, unlike most members of
        /// this class.
        /// </summary>
        public GalreTia.MVVM.UBSM.Analysis.Loads.ModelLoads Loads { get; private set; }
        public ObservableNotifyCollection<GeometryMesh, GalreTia.UBSM.Analysis.Mesh.GeometryMesh> GeometryMeshes { get; private set; }
        public ObservableNotifyCollection<SectionMesh, GalreTia.UBSM.Analysis.Mesh.SectionMesh> SectionMeshes { get; private set; }
        public ObservableNotifyCollection<ResultSet, GalreTia.UBSM.Analysis.Results.ResultSet> Results { get; private set; }
        public ObservableNotifyCollection<ItemVerification, GalreTia.UBSM.Analysis.Results.ItemVerification> ConnectionsVerification { get; private set; }
        /// <summary>
        /// Mesh settings need the full name because several Settings types exist, and an
        /// unqualified Settings here would pick the one in this namespace.
        /// </summary>
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Analysis.Mesh.Settings, GalreTia.UBSM.Analysis.Mesh.Settings> MeshSettings { get; private set; }
        /// <summary>
        /// Unqualified Settings resolves to GalreTia.MVVM.UBSM.Analysis.Settings, because types in
        /// the enclosing namespace are found before those imported by using; this is the general
        /// and standard-check block.
        /// </summary>
        public Settings AnalysisSettings { get; private set; }
        /// <summary>
        /// Fire settings need the full name because the Fire namespace is not imported and also
        /// defines a type named Settings.
        /// </summary>
        public GalreTia.MVVM.UBSM.Analysis.Fire.Settings FireSettings { get; private set; }
    }
}
