/*
 * Wraps the physical-model data records of GalreTia.UBSM.Physical in bindable NotifyObject
 * classes, from single regions and measurements up to the Model that groups materials, sections,
 * geometry and connection parts. Scalar properties pass straight through to the shared _data field
 * and raise OnPropertyChanged after each write, while nested records and lists appear as privately
 * set wrapper properties and ObservableNotifyCollection instances that pair each wrapper type with
 * its data type. The section and material records carry Guid IDs with Version, LastChanged, Status
 * and ReadOnly, whereas parts nested inside them use int IDs. Every Equals defers to the wrapped
 * Data.
 */
using GalreTia.MVVM.UBSM.General;
using GalreTia.UBSM.Physical;
using GalreTia.MVVM.UBSM.Math;
using System;
using System.ComponentModel;
using GalreTia.MVVM.UBSM.Physical.Geometry;
using GalreTia.MVVM.UBSM.Physical.Connections;

namespace GalreTia.MVVM.UBSM.Physical
{
    /// <summary>
    /// Stores a begin and an end section as Guid plus version number, with a SectionConnection and
    /// a Rotation; nothing here checks that the IDs name existing sections or that the versions
    /// match anything.
    /// </summary>
    public class VariableSection : NotifyObject<GalreTia.UBSM.Physical.VariableSection>, IEquatable<VariableSection>
    {
        
        
        /// <summary>
        /// Requires a non-null other; the result is whatever Data.Equals decides for the two
        /// wrapped records, not a comparison of the wrapper properties.
        /// </summary>
        public bool Equals(VariableSection other)
        {
        	return Data.Equals(other.Data); 
        }
        public System.Guid ID
        {
            get { return _data.ID; }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }
        /// <summary>
        /// Any Guid, Guid.Empty included, is stored as given.
        /// </summary>
        public System.Guid BeginSectionID
        {
            get { return _data.BeginSectionID; }
            set
            {
                _data.BeginSectionID = value;
                OnPropertyChanged("BeginSectionID");
            }
        }
        /// <summary>
        /// Any int is accepted, zero or negative included; it is read and written independently of
        /// BeginSectionID, so changing one does not update the other.
        /// </summary>
        public int BeginSectionVersion
        {
            get { return _data.BeginSectionVersion; }
            set
            {
                _data.BeginSectionVersion = value;
                OnPropertyChanged("BeginSectionVersion");
            }
        }
        public System.Guid EndSectionID
        {
            get { return _data.EndSectionID; }
            set
            {
                _data.EndSectionID = value;
                OnPropertyChanged("EndSectionID");
            }
        }
        public int EndSectionVersion
        {
            get { return _data.EndSectionVersion; }
            set
            {
                _data.EndSectionVersion = value;
                OnPropertyChanged("EndSectionVersion");
            }
        }
        /// <summary>
        /// Not backed by _data in this class and raises no notification on assignment; only
        /// VariableSection code can set it.
        /// </summary>
        public SectionConnection Connection { get; private set; }
        /// <summary>
        /// Any double, NaN included, is stored without range checks or normalisation, and no unit
        /// conversion happens here.
        /// </summary>
        public double Rotation
        {
            get { return _data.Rotation; }
            set
            {
                _data.Rotation = value;
                OnPropertyChanged("Rotation");
            }
        }
        /// <summary>
        /// Not incremented by any setter here; callers set it themselves, and LastChanged is
        /// likewise left alone when other properties change.
        /// </summary>
        public int Version
        {
            get { return _data.Version; }
            set
            {
                _data.Version = value;
                OnPropertyChanged("Version");
            }
        }
        /// <summary>
        /// Not stamped automatically; it moves only when a caller assigns it.
        /// </summary>
        public System.DateTime LastChanged
        {
            get { return _data.LastChanged; }
            set
            {
                _data.LastChanged = value;
                OnPropertyChanged("LastChanged");
            }
        }
        public GalreTia.UBSM.General.DatabaseStatus Status
        {
            get { return _data.Status; }
            set
            {
                _data.Status = value;
                OnPropertyChanged("Status");
            }
        }
        /// <summary>
        /// Only stored and reported; none of the setters in this class consult it before writing to
        /// _data.
        /// </summary>
        public bool ReadOnly
        {
            get { return _data.ReadOnly; }
            set
            {
                _data.ReadOnly = value;
                OnPropertyChanged("ReadOnly");
            }
        }
    }

    /// <summary>
    /// Holds an IsPredefined flag next to a CustomDefinition list of CorrespondingPoint wrappers;
    /// the two are stored independently, and setting IsPredefined leaves the list untouched.
    /// </summary>
    public class SectionConnection : NotifyObject<GalreTia.UBSM.Physical.SectionConnection>, IEquatable<SectionConnection>
    {
        
        
        public bool Equals(SectionConnection other)
        {
        	return Data.Equals(other.Data); 
        }
        /// <summary>
        /// An int, unlike the Guid IDs of the section records; it is stored as given with no
        /// uniqueness check.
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
        public bool IsPredefined
        {
            get { return _data.IsPredefined; }
            set
            {
                _data.IsPredefined = value;
                OnPropertyChanged("IsPredefined");
            }
        }
        public ObservableNotifyCollection<CorrespondingPoint, GalreTia.UBSM.Physical.CorrespondingPoint> CustomDefinition
        {
            get;
            private set;
        }
    }
    /// <summary>
    /// Pairs one BeginPoint vector with a list of EndPoints vectors and a plain IsReversed flag; no
    /// count of end points is enforced, so the list may be empty.
    /// </summary>
    public class CorrespondingPoint : NotifyObject<GalreTia.UBSM.Physical.CorrespondingPoint>, IEquatable<CorrespondingPoint>
    {
        
        
        public bool Equals(CorrespondingPoint other)
        {
        	return Data.Equals(other.Data); 
        }
        public int ID
        {
            get { return _data.ID; }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public bool IsReversed
        {
            get { return _data.IsReversed; }
            set
            {
                _data.IsReversed = value;
                OnPropertyChanged("IsReversed");
            }
        }
        /// <summary>
        /// Vector2 here is the MVVM wrapper type, not the GalreTia.UBSM.Math record that the
        /// EndPoints collection wraps.
        /// </summary>
        public GalreTia.MVVM.UBSM.Math.Vector2 BeginPoint { get; private set; }
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Math.Vector2, GalreTia.UBSM.Math.Vector2> EndPoints
        {
            get;
            private set;
        }
    }
    /// <summary>
    /// Builds a section from separate collections of point, line and surface regions plus
    /// CustomSectionPart entries; region IDs are ints and nothing here keeps them unique within or
    /// across those lists.
    /// </summary>
    public class CustomSection : NotifyObject<GalreTia.UBSM.Physical.CustomSection>, IEquatable<CustomSection>
    {
        
        
        public bool Equals(CustomSection other)
        {
        	return Data.Equals(other.Data); 
        }
        public System.Guid ID
        {
            get { return _data.ID; }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }
        /// <summary>
        /// Any value of the enum type is stored, including values outside its named members, since
        /// C# does not range-check enum assignment.
        /// </summary>
        public GalreTia.UBSM.Physical.ProductionMethodType ProductionMethod
        {
            get { return _data.ProductionMethod; }
            set
            {
                _data.ProductionMethod = value;
                OnPropertyChanged("ProductionMethod");
            }
        }
        public ObservableNotifyCollection<PointRegion, GalreTia.UBSM.Physical.PointRegion> Points
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<LineRegion, GalreTia.UBSM.Physical.LineRegion> Lines
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<SurfaceRegion, GalreTia.UBSM.Physical.SurfaceRegion> Surfaces
        {
            get;
            private set;
        }
        /// <summary>
        /// Each CustomSectionPart in this list stores its own SectionID and Version, so a
        /// CustomSection can list parts that name other sections.
        /// </summary>
        public ObservableNotifyCollection<CustomSectionPart, GalreTia.UBSM.Physical.CustomSectionPart> Sections
        {
            get;
            private set;
        }
        public int Version
        {
            get { return _data.Version; }
            set
            {
                _data.Version = value;
                OnPropertyChanged("Version");
            }
        }
        public System.DateTime LastChanged
        {
            get { return _data.LastChanged; }
            set
            {
                _data.LastChanged = value;
                OnPropertyChanged("LastChanged");
            }
        }
        public GalreTia.UBSM.General.DatabaseStatus Status
        {
            get { return _data.Status; }
            set
            {
                _data.Status = value;
                OnPropertyChanged("Status");
            }
        }
        public bool ReadOnly
        {
            get { return _data.ReadOnly; }
            set
            {
                _data.ReadOnly = value;
                OnPropertyChanged("ReadOnly");
            }
        }
    }

    /// <summary>
    /// Stores a SectionID with its Version, a ReferencePoint, an Angle and two flags, plus lists of
    /// GuidMapItem overrides and Tags; all scalar values are kept as given with no cross-checks
    /// between them.
    /// </summary>
    public class CustomSectionPart : NotifyObject<GalreTia.UBSM.Physical.CustomSectionPart>, IEquatable<CustomSectionPart>
    {
        
        
        public bool Equals(CustomSectionPart other)
        {
        	return Data.Equals(other.Data); 
        }
        public int ID
        {
            get { return _data.ID; }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public System.Guid SectionID
        {
            get { return _data.SectionID; }
            set
            {
                _data.SectionID = value;
                OnPropertyChanged("SectionID");
            }
        }
        public int Version
        {
            get { return _data.Version; }
            set
            {
                _data.Version = value;
                OnPropertyChanged("Version");
            }
        }
        /// <summary>
        /// Set only from inside CustomSectionPart and raises no notification, unlike Angle and the
        /// flags that follow.
        /// </summary>
        public GalreTia.MVVM.UBSM.Math.Vector2 ReferencePoint { get; private set; }
        public double Angle
        {
            get { return _data.Angle; }
            set
            {
                _data.Angle = value;
                OnPropertyChanged("Angle");
            }
        }
        public bool IsOpening
        {
            get { return _data.IsOpening; }
            set
            {
                _data.IsOpening = value;
                OnPropertyChanged("IsOpening");
            }
        }
        /// <summary>
        /// Independent of IsOpening and Angle; setting it changes no other stored value.
        /// </summary>
        public bool MirroredZ
        {
            get { return _data.MirroredZ; }
            set
            {
                _data.MirroredZ = value;
                OnPropertyChanged("MirroredZ");
            }
        }
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.GuidMapItem, GalreTia.UBSM.General.GuidMapItem> MaterialOverrides
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.Tag, GalreTia.UBSM.General.Tag> Tags
        {
            get;
            private set;
        }
    }
    /// <summary>
    /// Keeps both a Contour of Bezier curves and a Triangles list as separate collections; nothing
    /// here regenerates Triangles when Contour changes, so the two stay in step only through
    /// whoever edits them.
    /// </summary>
    public class SurfaceRegion : NotifyObject<GalreTia.UBSM.Physical.SurfaceRegion>, IEquatable<SurfaceRegion>
    {
        
        
        public bool Equals(SurfaceRegion other)
        {
        	return Data.Equals(other.Data); 
        }
        public int ID
        {
            get { return _data.ID; }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public System.Guid MaterialID
        {
            get { return _data.MaterialID; }
            set
            {
                _data.MaterialID = value;
                OnPropertyChanged("MaterialID");
            }
        }
        /// <summary>
        /// Held as a collection of BezierCurve2D wrappers; nothing here checks that consecutive
        /// curves join or that the contour closes.
        /// </summary>
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Math.BezierCurve2D, GalreTia.UBSM.Math.BezierCurve2D> Contour
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Math.Triangle2D, GalreTia.UBSM.Math.Triangle2D> Triangles
        {
            get;
            private set;
        }
        /// <summary>
        /// Only a stored flag; setting it does not alter Contour or Triangles.
        /// </summary>
        public bool IsOpening
        {
            get { return _data.IsOpening; }
            set
            {
                _data.IsOpening = value;
                OnPropertyChanged("IsOpening");
            }
        }
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.Tag, GalreTia.UBSM.General.Tag> Tags
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Holds a single Curve with a Thickness rather than a list of curves; Thickness accepts any
    /// double, zero or negative included.
    /// </summary>
    public class LineRegion : NotifyObject<GalreTia.UBSM.Physical.LineRegion>, IEquatable<LineRegion>
    {
        
        
        public bool Equals(LineRegion other)
        {
        	return Data.Equals(other.Data); 
        }
        public int ID
        {
            get { return _data.ID; }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public System.Guid MaterialID
        {
            get { return _data.MaterialID; }
            set
            {
                _data.MaterialID = value;
                OnPropertyChanged("MaterialID");
            }
        }
        public bool IsOpening
        {
            get { return _data.IsOpening; }
            set
            {
                _data.IsOpening = value;
                OnPropertyChanged("IsOpening");
            }
        }
        public GalreTia.MVVM.UBSM.Math.BezierCurve2D Curve { get; private set; }
        public double Thickness
        {
            get { return _data.Thickness; }
            set
            {
                _data.Thickness = value;
                OnPropertyChanged("Thickness");
            }
        }
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.Tag, GalreTia.UBSM.General.Tag> Tags
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Radius is stored as given with no check for zero or negative values; Location has a private
    /// setter, so outside code can only change the Vector2 it already holds.
    /// </summary>
    public class PointRegion : NotifyObject<GalreTia.UBSM.Physical.PointRegion>, IEquatable<PointRegion>
    {
        
        
        public bool Equals(PointRegion other)
        {
        	return Data.Equals(other.Data); 
        }
        public int ID
        {
            get { return _data.ID; }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public System.Guid MaterialID
        {
            get { return _data.MaterialID; }
            set
            {
                _data.MaterialID = value;
                OnPropertyChanged("MaterialID");
            }
        }
        public double Radius
        {
            get { return _data.Radius; }
            set
            {
                _data.Radius = value;
                OnPropertyChanged("Radius");
            }
        }
        public GalreTia.MVVM.UBSM.Math.Vector2 Location { get; private set; }
        public bool IsOpening
        {
            get { return _data.IsOpening; }
            set
            {
                _data.IsOpening = value;
                OnPropertyChanged("IsOpening");
            }
        }
        public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.Tag, GalreTia.UBSM.General.Tag> Tags
        {
            get;
            private set;
        }
    }
    /// <summary>
    /// Combines a SectionType with a Measurements list and UserDefinedGeometryInstructions strings;
    /// nothing here checks that the measurements present suit the chosen SectionType.
    /// </summary>
    public class ParametricSection : NotifyObject<GalreTia.UBSM.Physical.ParametricSection>, IEquatable<ParametricSection>
    {
        
        
        public bool Equals(ParametricSection other)
        {
        	return Data.Equals(other.Data); 
        }
        public System.Guid ID
        {
            get { return _data.ID; }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }
        public ParametricSectionType SectionType
        {
            get { return _data.SectionType; }
            set
            {
                _data.SectionType = value;
                OnPropertyChanged("SectionType");
            }
        }
        public System.Guid MaterialID
        {
            get { return _data.MaterialID; }
            set
            {
                _data.MaterialID = value;
                OnPropertyChanged("MaterialID");
            }
        }
        public GalreTia.UBSM.Physical.ProductionMethodType ProductionMethod
        {
            get { return _data.ProductionMethod; }
            set
            {
                _data.ProductionMethod = value;
                OnPropertyChanged("ProductionMethod");
            }
        }
        /// <summary>
        /// Measurement entries carry their own int ID and Name, and duplicates of either are not
        /// rejected here.
        /// </summary>
        public ObservableNotifyCollection<Measurement, GalreTia.UBSM.Physical.Measurement > Measurements
        {
            get;
            private set;
        }
        /// <summary>
        /// Wraps each plain string in stringNotifyObject so this list follows the same
        /// wrapper-and-data pairing as the other collections.
        /// </summary>
        public ObservableNotifyCollection<stringNotifyObject, string> UserDefinedGeometryInstructions
        {
            get;
            private set;
        }
        public int Version
        {
            get { return _data.Version; }
            set
            {
                _data.Version = value;
                OnPropertyChanged("Version");
            }
        }
        public System.DateTime LastChanged
        {
            get { return _data.LastChanged; }
            set
            {
                _data.LastChanged = value;
                OnPropertyChanged("LastChanged");
            }
        }
        public GalreTia.UBSM.General.DatabaseStatus Status
        {
            get { return _data.Status; }
            set
            {
                _data.Status = value;
                OnPropertyChanged("Status");
            }
        }
        public bool ReadOnly
        {
            get { return _data.ReadOnly; }
            set
            {
                _data.ReadOnly = value;
                OnPropertyChanged("ReadOnly");
            }
        }
    }
    /// <summary>
    /// Name is a free string and Value a raw double stored beside a Quantity; Value is kept as
    /// given and no conversion between quantities happens in this class.
    /// </summary>
    public class Measurement : NotifyObject<GalreTia.UBSM.Physical.Measurement>, IEquatable<Measurement>
    {
        
        
        public bool Equals(Measurement other)
        {
        	return Data.Equals(other.Data); 
        }
        public int ID
        {
            get { return _data.ID; }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public string Name
        {
            get { return _data.Name; }
            set
            {
                _data.Name = value;
                OnPropertyChanged("Name");
            }
        }
        public double Value
        {
            get { return _data.Value; }
            set
            {
                _data.Value = value;
                OnPropertyChanged("Value");
            }
        }
        public GalreTia.UBSM.General.Quantity Quantity
        {
            get { return _data.Quantity; }
            set
            {
                _data.Quantity = value;
                OnPropertyChanged("Quantity");
            }
        }
    }
    /// <summary>
    /// Carries the same Version, LastChanged, Status and ReadOnly members as the section records;
    /// its Guid ID is the kind of value held in the MaterialID properties of the regions and
    /// parametric sections.
    /// </summary>
    public class Material : NotifyObject<GalreTia.UBSM.Physical.Material>, IEquatable<Material>
    {
        
        
        public bool Equals(Material other)
        {
        	return Data.Equals(other.Data); 
        }
        public System.Guid ID
        {
            get { return _data.ID; }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }
        /// <summary>
        /// As with ProductionMethod, the enum value is stored unchecked.
        /// </summary>
        public MaterialType MaterialType
        {
            get { return _data.MaterialType; }
            set
            {
                _data.MaterialType = value;
                OnPropertyChanged("MaterialType");
            }
        }
        public int Version
        {
            get { return _data.Version; }
            set
            {
                _data.Version = value;
                OnPropertyChanged("Version");
            }
        }
        public System.DateTime LastChanged
        {
            get { return _data.LastChanged; }
            set
            {
                _data.LastChanged = value;
                OnPropertyChanged("LastChanged");
            }
        }
        public GalreTia.UBSM.General.DatabaseStatus Status
        {
            get { return _data.Status; }
            set
            {
                _data.Status = value;
                OnPropertyChanged("Status");
            }
        }
        public bool ReadOnly
        {
            get { return _data.ReadOnly; }
            set
            {
                _data.ReadOnly = value;
                OnPropertyChanged("ReadOnly");
            }
        }
    }

    /// <summary>
    /// Top of the wrapper tree: a Name and ID plus sixteen collections, each pairing a wrapper type
    /// with its data record type from the Physical, Geometry or Connections namespaces; unlike the
    /// section and material records it has no Version, LastChanged, Status or ReadOnly.
    /// </summary>
    public class Model : NotifyObject<GalreTia.UBSM.Physical.Model>, IEquatable<Model>
    {
        
        
        /// <summary>
        /// Requires a non-null other; two Model wrappers are equal exactly when Data.Equals says
        /// their records are, whatever collection wrappers each one holds.
        /// </summary>
        public bool Equals(Model other)
        {
        	return Data.Equals(other.Data); 
        }
        /// <summary>
        /// Set only inside Model and not tied to a notification, so replacing the AliasedString
        /// object does not raise Name.
        /// </summary>
        public AliasedString Name { get; private set; }
        public System.Guid ID
        {
            get { return _data.ID; }
            set
            {
                _data.ID = value;
                OnPropertyChanged("ID");
            }
        }
        /// <summary>
        /// Items are Material wrappers; nothing here stops two entries sharing the same ID.
        /// </summary>
        public ObservableNotifyCollection<Material, GalreTia.UBSM.Physical.Material> Materials
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<ParametricSection, GalreTia.UBSM.Physical.ParametricSection> ParametricSections
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<CustomSection, GalreTia.UBSM.Physical.CustomSection> CustomSections
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<VariableSection, GalreTia.UBSM.Physical.VariableSection> VariableSections
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<PlateSection, GalreTia.UBSM.Physical.PlateSection> PlateSections
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<Bar, GalreTia.UBSM.Physical.Geometry.Bar> Bars
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<PolyBar, GalreTia.UBSM.Physical.Geometry.PolyBar> PolyBars
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<Plate, GalreTia.UBSM.Physical.Geometry.Plate> Plates
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<PadFooting, GalreTia.UBSM.Physical.Geometry.PadFooting> PadFootings
        {
            get;
            private set;
        }
        /// <summary>
        /// Connection here is the type from the Connections namespace, not SectionConnection.
        /// </summary>
        public ObservableNotifyCollection<Connection, GalreTia.UBSM.Physical.Connections.Connection> Connections
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<Bolt, GalreTia.UBSM.Physical.Connections.Bolt> Bolts
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<Nut, GalreTia.UBSM.Physical.Connections.Nut> Nuts
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<Washer, GalreTia.UBSM.Physical.Connections.Washer> Washers
        {
            get;
            private set;
        }
        public ObservableNotifyCollection<AnchorBolt, GalreTia.UBSM.Physical.Connections.AnchorBolt> AnchorBolts
        {
            get;
            private set;
        }
        /// <summary>
        /// Assemblies are held in their own list beside Bolts, Nuts and Washers, and no code here
        /// links an assembly to entries in those lists.
        /// </summary>
        public ObservableNotifyCollection<BoltAssembly, GalreTia.UBSM.Physical.Connections.BoltAssembly> BoltAssemblies
        {
            get;
            private set;
        }
        /// <summary>
        /// As with the other collections, only Model can replace the collection object, while
        /// callers change its items.
        /// </summary>
        public ObservableNotifyCollection<AnchorBoltAssembly, GalreTia.UBSM.Physical.Connections.AnchorBoltAssembly> AnchorBoltAssemblies
        {
            get;
            private set;
        }
    }
}
