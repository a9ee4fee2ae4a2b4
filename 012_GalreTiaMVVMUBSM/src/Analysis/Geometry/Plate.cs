/*
 * Wraps one plate of the analysis geometry model for data binding. IDs, section, parent type, the
 * support flag and support type are read from and written to the wrapped _data, and each setter
 * raises OnPropertyChanged with its own name. Outline and openings are held as nested observable
 * collections of PlateEdge and Polygon wrappers. Three translational boundary conditions, soil
 * support, name, local coordinate system and extra parameters are nested wrappers in private
 * fields. Equality is decided by the wrapped data.
 */
using Data = GalreTia.UBSM.Analysis.Geometry.Plate;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
    public class Plate : NotifyObject<Data>, System.IEquatable<Plate>
    {
        #region Equals
        /// <summary>
        /// Compares the wrapped Data of both plates rather than the wrapper instances. other must
        /// not be null, because its Data is read without a check.
        /// </summary>
        public bool Equals(Plate other)
        {
            return Data.Equals(other.Data);
        }
        #endregion

        #region ID
        /// <summary>
        /// The value goes into _data before OnPropertyChanged runs, so handlers read the new ID.
        /// The notice fires even when the value is unchanged.
        /// </summary>
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID"); } }
        #endregion

        #region PhysicalID
        public int PhysicalID { get { return _data.PhysicalID; } set { _data.PhysicalID = value; OnPropertyChanged("PhysicalID"); } }
        #endregion

        #region SectionID
        /// <summary>
        /// SectionID is a Guid, while ID and PhysicalID are ints. The section is therefore matched
        /// by Guid, not by the integer numbering.
        /// </summary>
        public System.Guid SectionID { get { return _data.SectionID; } set { _data.SectionID = value; OnPropertyChanged("SectionID"); } }
        #endregion

        #region MaterialOverrides
        private ObservableNotifyCollection<General.GuidMapItem, GalreTia.UBSM.General.GuidMapItem> i_MaterialOverrides = null;
        public ObservableNotifyCollection<General.GuidMapItem, GalreTia.UBSM.General.GuidMapItem> MaterialOverrides { get { return i_MaterialOverrides; } private set { i_MaterialOverrides = value; } }
        #endregion

        #region PhysicalParentType
        /// <summary>
        /// Stored in _data as given. Setting it does not change PhysicalID or any other property.
        /// </summary>
        public GalreTia.UBSM.Analysis.Geometry.PhysicalParentType PhysicalParentType { get { return _data.PhysicalParentType; } set { _data.PhysicalParentType = value; OnPropertyChanged("PhysicalParentType"); } }
        #endregion

        #region Name
        private General.AliasedString i_Name = null;
        public General.AliasedString Name { get { return i_Name; } private set { i_Name = value; } }
        #endregion

        #region LocalCS
        private Math.CoordinateSystem i_LocalCS = null;
        public Math.CoordinateSystem LocalCS { get { return i_LocalCS; } private set { i_LocalCS = value; } }
        #endregion

        #region InternalOpenings
        /// <summary>
        /// Each opening is a Polygon wrapper, which holds a list of integer vertex IDs. The
        /// collection is separate from Edges, and only this class can replace it.
        /// </summary>
        private ObservableNotifyCollection<Polygon, GalreTia.UBSM.Analysis.Geometry.Polygon> i_InternalOpenings = null;
        public ObservableNotifyCollection<Polygon, GalreTia.UBSM.Analysis.Geometry.Polygon> InternalOpenings { get { return i_InternalOpenings; } private set { i_InternalOpenings = value; } }
        #endregion
        #region Edges
        /// <summary>
        /// The edges are PlateEdge wrappers, each holding a begin point ID and its own connectivity
        /// conditions.
        /// </summary>
        private ObservableNotifyCollection<PlateEdge, GalreTia.UBSM.Analysis.Geometry.PlateEdge> i_Edges = null;
        public ObservableNotifyCollection<PlateEdge, GalreTia.UBSM.Analysis.Geometry.PlateEdge> Edges { get { return i_Edges; } private set { i_Edges = value; } }
        #endregion

        #region IsSupportedAlongLocalCS
        /// <summary>
        /// IsSupportedAlongLocalCS and SupportType are stored separately, and each setter notifies
        /// only its own name.
        /// </summary>
        public bool IsSupportedAlongLocalCS { get { return _data.IsSupportedAlongLocalCS; } set { _data.IsSupportedAlongLocalCS = value; OnPropertyChanged("IsSupportedAlongLocalCS"); } }
        #endregion

        #region SupportType
        public GalreTia.UBSM.Analysis.Geometry.SupportType SupportType { get { return _data.SupportType; } set { _data.SupportType = value; OnPropertyChanged("SupportType"); } }
        #endregion

        #region Tx
        /// <summary>
        /// Unlike Bar, a plate holds only the three translational conditions Tx, Ty and Tz. Each is
        /// an independent nested wrapper.
        /// </summary>
        private BoundaryCondition i_Tx = null;
        public BoundaryCondition Tx { get { return i_Tx; } private set { i_Tx = value; } }
        #endregion

        #region Ty
        private BoundaryCondition i_Ty = null;
        public BoundaryCondition Ty { get { return i_Ty; } private set { i_Ty = value; } }
        #endregion

        #region Tz
        private BoundaryCondition i_Tz = null;
        public BoundaryCondition Tz { get { return i_Tz; } private set { i_Tz = value; } }
        #endregion

        #region Soil
        /// <summary>
        /// Soil support is a nested wrapper that only this class can replace.
        /// </summary>
        private SoilSupport i_Soil = null;
        public SoilSupport Soil { get { return i_Soil; } private set { i_Soil = value; } }
        #endregion

        #region AdditionalParameters
        /// <summary>
        /// Extra parameters are kept in a General.KeyValues wrapper with a private setter.
        /// </summary>
        private General.KeyValues i_AdditionalParameters = null;
        public General.KeyValues AdditionalParameters { get { return i_AdditionalParameters; } private set { i_AdditionalParameters = value; } }
        #endregion

    }
}
