/*
 * Wraps plate geometry, plate and bar groups, and plate edge connectivity for data binding, with
 * each wrapper a NotifyObject subclass over the matching underlying UBSM geometry object. Scalar
 * properties read straight from the wrapped _data. On assignment they write to it and then raise
 * OnPropertyChanged with the property's name, so the wrapper keeps no separate copy of those
 * values. Nested objects and lists are exposed as wrapper properties and
 * ObservableNotifyCollection instances with private setters, so outside code can change their
 * contents but cannot swap them. Equality of any two wrappers here comes down to Equals on their
 * Data.
 */
using System;
using GalreTia.UBSM.Analysis.Geometry;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;
using GalreTia.MVVM.UBSM.Math;

namespace GalreTia.MVVM.UBSM.Analysis.Geometry
{
	#region Plate
	public class Polygon : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Geometry.Polygon>, IEquatable<Polygon>
	{
		/// <summary>
		/// Two polygons are equal when their wrapped Data compare equal, so two distinct wrappers
		/// around equal data count as the same; other must be non-null because its Data is read
		/// without a check.
		/// </summary>
		public bool Equals(Polygon other)
        {
            return (Data.Equals(other.Data));
        }

        #region Properties
        /// <summary>
        /// The vertex list pairs the intDataObject item wrapper with plain int values, and because
        /// the setter is private callers edit the list in place rather than replacing it.
        /// </summary>
        public ObservableNotifyCollection<intDataObject,int> Vertices { get; private set; }
        #endregion
	}

    public class PlateEdge : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Geometry.PlateEdge>, IEquatable<PlateEdge>
	{
		public bool Equals(PlateEdge other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        public int BeginPointID
        {
            get { return _data.BeginPointID; }
            // The write to the wrapped data comes before the notification, so a listener that
            // reads BeginPointID in its handler already sees the new value. The event fires on
            // every assignment, even one that repeats the current value. The name passed is a
            // plain string the compiler does not check, so renaming the property means changing
            // this literal too.
            set
            {
                _data.BeginPointID = value;
                OnPropertyChanged("BeginPointID");
            }
        }
        public PlateEdgeConnectivity Connectivity { get; private set; }
        #endregion
	}
	#endregion

	#region Groups
    public class PlateGroup : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Geometry.PlateGroup>, IEquatable<PlateGroup>
	{
		public bool Equals(PlateGroup other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        /// <summary>
        /// Setting ID only changes the wrapped data; nothing at this layer checks it against other
        /// groups, so it does not keep IDs unique.
        /// </summary>
        public int ID
        {
            get { return _data.ID; }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public AliasedString Name { get; private set; }
        public PlateGroupType GroupType
        {
            get { return _data.GroupType; }
            set
            {
                _data.GroupType = value;
                OnPropertyChanged("GroupType");
            }
        }
        /// <summary>
        /// Plates belong to the group by int ID rather than by reference, each number held through
        /// an intDataObject wrapper.
        /// </summary>
        public ObservableNotifyCollection<intDataObject, int> PlateIDs { get; private set; }
        #endregion
	}

    public class BarGroup : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Geometry.BarGroup>, IEquatable<BarGroup>
	{
		public bool Equals(BarGroup other)
        {
            return (Data.Equals(other.Data));
        }
        #region Properties
        public int ID
        {
            get { return _data.ID; }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }
        /// <summary>
        /// As with PlateGroup, the name is a nested wrapper, membership is held as int bar IDs, and
        /// the group type is written through to the wrapped data.
        /// </summary>
        public AliasedString Name { get; private set; }
        public BarGroupType GroupType
        {
            get { return _data.GroupType; }
            set
            {
                _data.GroupType = value;
                OnPropertyChanged("GroupType");
            }
        }
        public ObservableNotifyCollection<intDataObject, int> BarIDs { get; private set; }
        #endregion
	} 
	#endregion

	#region BoundaryCondition
    public class PlateEdgeConnectivity : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Geometry.PlateEdgeConnectivity>, IEquatable<PlateEdgeConnectivity>
	{
		public bool Equals(PlateEdgeConnectivity other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        /// <summary>
        /// Six BoundaryCondition members, each behind a private setter, so outside code adjusts a
        /// condition through that condition's own properties rather than replacing it.
        /// </summary>
        public BoundaryCondition Normal { get; private set; }
        public BoundaryCondition InPlaneShear { get; private set; }
        public BoundaryCondition OutOfPlaneShear { get; private set; }
        public BoundaryCondition Mx { get; private set; }
        public BoundaryCondition My { get; private set; }
        public BoundaryCondition Mz { get; private set; }
        #endregion
	}
	#endregion
	
	public class Plate : Gateway.Client.NotifyObject<GalreTia.UBSM.Analysis.Geometry.Plate>, IEquatable<Plate>
	{
		public bool Equals(Plate other)
        {
            return (Data.Equals(other.Data));
        }
        
        #region Properties
        public int ID
        {
            get { return _data.ID; }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public int PhysicalID
        {
            get { return _data.PhysicalID; }
            set
            {
                _data.PhysicalID = value;
                OnPropertyChanged("PhysicalID");
            }
        }
        /// <summary>
        /// Sections are referenced by Guid while the plate's own ID and PhysicalID are ints; the
        /// setter stores whatever Guid it receives without looking the section up.
        /// </summary>
        public Guid SectionID
        {
            get { return _data.SectionID; }
            set
            {
                _data.SectionID = value;
                OnPropertyChanged("SectionID");
            }
        }
        public ObservableNotifyCollection<GuidMapItem, GalreTia.UBSM.General.GuidMapItem> MaterialOverrides { get; private set; }
        public PhysicalParentType PhysicalParentType
        {
            get { return _data.PhysicalParentType; }
            set
            {
                _data.PhysicalParentType = value;
                OnPropertyChanged("PhysicalParentType");
            }
        }
        public AliasedString Name { get; private set; }

        public CoordinateSystem LocalCS { get; private set; }
        /// <summary>
        /// Openings and edges are held as Polygon and PlateEdge wrappers, so the Data-based
        /// equality rule above applies to each item.
        /// </summary>
        public ObservableNotifyCollection<Polygon, GalreTia.UBSM.Analysis.Geometry.Polygon> InternalOpenings { get; private set; }
        public ObservableNotifyCollection<PlateEdge, GalreTia.UBSM.Analysis.Geometry.PlateEdge> Edges { get; private set; }

        public bool IsSupportedAlongLocalCS
        {
            get { return _data.IsSupportedAlongLocalCS; }
            set
            {
                // Each setter touches only its own field: this flag, SupportType and LocalCS are
                // not kept consistent with one another here, so that is left to callers.
                _data.IsSupportedAlongLocalCS = value;
                OnPropertyChanged("IsSupportedAlongLocalCS");
            }
        }
        public SupportType SupportType
        {
            get { return _data.SupportType; }
            set
            {
                _data.SupportType = value;
                OnPropertyChanged("SupportType");
            }
        }

        public BoundaryCondition Tx { get; private set; }
        public BoundaryCondition Ty { get; private set; }
        public BoundaryCondition Tz { get; private set; }

        public SoilSupport Soil { get; private set; }
        public KeyValues AdditionalParameters { get; private set; }
        #endregion
	}
}
