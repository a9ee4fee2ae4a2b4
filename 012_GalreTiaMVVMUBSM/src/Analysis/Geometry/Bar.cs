/*
 * Wraps one bar of the analysis geometry model so a view can bind to it and be told of changes.
 * Scalar values such as IDs, section, bar and parent types, support angle and flags have no field
 * here: each getter reads the wrapped _data object, and each setter writes to it and then calls
 * OnPropertyChanged with the property's own name. Nested parts are held as their own wrapper
 * objects in private fields, so bindings reach their values through those objects rather than
 * through _data. These parts are the name, local coordinate system, both ends, six boundary
 * conditions, soil support, material overrides and extra parameters. Two Bar objects are equal
 * when their wrapped data are equal.
 */
using Data = GalreTia.UBSM.Analysis.Geometry.Bar;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
    public class Bar : NotifyObject<Data>, System.IEquatable<Bar>
    {
        #region Equals
        /// <summary>
        /// Passes the comparison to the Equals of the wrapped Data, so two separate Bar wrappers
        /// over equal data compare equal. other must not be null, because its Data is read without
        /// a check.
        /// </summary>
        public bool Equals(Bar other)
        {
            return Data.Equals(other.Data);
        }
        #endregion

        #region ID
        /// <summary>
        /// The setter writes to _data before it raises the notice, so a handler that reads ID
        /// already sees the new value. The notice is raised even when the value is unchanged, and
        /// every scalar setter in this class follows the same pattern.
        /// </summary>
        public int ID { get { return _data.ID; } set { _data.ID = value; OnPropertyChanged("ID"); } }
        #endregion

        #region PhysicalID
        public int PhysicalID { get { return _data.PhysicalID; } set { _data.PhysicalID = value; OnPropertyChanged("PhysicalID"); } }
        #endregion

        #region SectionID
        public System.Guid SectionID { get { return _data.SectionID; } set { _data.SectionID = value; OnPropertyChanged("SectionID"); } }
        #endregion

        #region MaterialOverrides
        /// <summary>
        /// Both the wrapper item type and the model item type are type arguments of the collection.
        /// Only this class can assign the collection, because the setter is private.
        /// </summary>
        private ObservableNotifyCollection<General.GuidMapItem, GalreTia.UBSM.General.GuidMapItem> i_MaterialOverrides = null;
        public ObservableNotifyCollection<General.GuidMapItem, GalreTia.UBSM.General.GuidMapItem> MaterialOverrides { get { return i_MaterialOverrides; } private set { i_MaterialOverrides = value; } }
        #endregion

        #region Name
        private General.AliasedString i_Name = null;
        /// <summary>
        /// The name is held as a wrapper object instead of being read from _data. Callers change
        /// its own properties, and replacing it through the private setter raises no change notice.
        /// </summary>
        public General.AliasedString Name { get { return i_Name; } private set { i_Name = value; } }
        #endregion
        #region BarType
        public GalreTia.UBSM.Analysis.Geometry.BarType BarType { get { return _data.BarType; } set { _data.BarType = value; OnPropertyChanged("BarType"); } }
        #endregion

        #region PhysicalParentType
        public GalreTia.UBSM.Analysis.Geometry.PhysicalParentType PhysicalParentType { get { return _data.PhysicalParentType; } set { _data.PhysicalParentType = value; OnPropertyChanged("PhysicalParentType"); } }
        #endregion

        #region LocalCS
        /// <summary>
        /// The local coordinate system is a nested wrapper with a private setter. Bindings that
        /// follow changes inside it must listen to that object, not to the Bar.
        /// </summary>
        private Math.CoordinateSystem i_LocalCS = null;
        public Math.CoordinateSystem LocalCS { get { return i_LocalCS; } private set { i_LocalCS = value; } }
        #endregion

        #region Begin
        private BarEnd i_Begin = null;
        /// <summary>
        /// Begin and End are separate BarEnd wrappers kept in separate fields. Like the other
        /// nested parts, their private setters raise no notice.
        /// </summary>
        public BarEnd Begin { get { return i_Begin; } private set { i_Begin = value; } }
        #endregion

        #region End
        private BarEnd i_End = null;
        public BarEnd End { get { return i_End; } private set { i_End = value; } }
        #endregion

        #region IsSupportedAlongLocalCS
        /// <summary>
        /// IsSupportedAlongLocalCS, SupportAngle and SupportType are stored side by side in _data.
        /// Each setter raises a notice only for its own name, so a view that depends on all three
        /// must listen for all three.
        /// </summary>
        public bool IsSupportedAlongLocalCS { get { return _data.IsSupportedAlongLocalCS; } set { _data.IsSupportedAlongLocalCS = value; OnPropertyChanged("IsSupportedAlongLocalCS"); } }
        #endregion

        #region SupportAngle
        /// <summary>
        /// The angle is stored exactly as given, with no range check or normalisation. For example,
        /// 400 stays 400 and is not reduced to 40.
        /// </summary>
        public double SupportAngle { get { return _data.SupportAngle; } set { _data.SupportAngle = value; OnPropertyChanged("SupportAngle"); } }
        #endregion

        #region SectionMirroredAroundZAxis
        public bool SectionMirroredAroundZAxis { get { return _data.SectionMirroredAroundZAxis; } set { _data.SectionMirroredAroundZAxis = value; OnPropertyChanged("SectionMirroredAroundZAxis"); } }
        #endregion
        #region SupportType
        public GalreTia.UBSM.Analysis.Geometry.SupportType SupportType { get { return _data.SupportType; } set { _data.SupportType = value; OnPropertyChanged("SupportType"); } }
        #endregion

        #region Tx
        /// <summary>
        /// Tx, Ty and Tz, then Rx, Ry and Rz, are six independent BoundaryCondition wrappers, one
        /// per field. Here none of them is derived from SupportType or from another condition.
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

        #region Rx
        private BoundaryCondition i_Rx = null;
        public BoundaryCondition Rx { get { return i_Rx; } private set { i_Rx = value; } }
        #endregion

        #region Ry
        private BoundaryCondition i_Ry = null;
        public BoundaryCondition Ry { get { return i_Ry; } private set { i_Ry = value; } }
        #endregion

        #region Rz
        private BoundaryCondition i_Rz = null;
        public BoundaryCondition Rz { get { return i_Rz; } private set { i_Rz = value; } }
        #endregion

        #region Soil
        /// <summary>
        /// The soil support is a nested wrapper. Its own changes are reported by that object, not
        /// by the Bar.
        /// </summary>
        private SoilSupport i_Soil = null;
        public SoilSupport Soil { get { return i_Soil; } private set { i_Soil = value; } }
        #endregion

        #region AdditionalParameters
        /// <summary>
        /// Extra parameters are kept in a General.KeyValues wrapper that only this class can
        /// replace.
        /// </summary>
        private General.KeyValues i_AdditionalParameters = null;
        public General.KeyValues AdditionalParameters { get { return i_AdditionalParameters; } private set { i_AdditionalParameters = value; } }
        #endregion

    }
}
