/*
 * Wraps the plain data records for analysis functions, steel connection parts and part geometry in
 * view-model classes that raise change notifications. Each class derives from NotifyObject over
 * its data type and keeps no copy of scalar values: every getter reads the wrapped _data instance.
 * Every setter writes _data first and then raises OnPropertyChanged with the property's name.
 * Nested records and lists are exposed as wrapper objects or as ObservableNotifyCollection
 * instances that pair a wrapper type with its data type, so a Connection can hold its welds,
 * fastener groups, plates and haunches as observable children. Two wrappers are equal when their
 * wrapped data objects are equal, not when they are the same wrapper.
 */
using GalreTia.Gateway.Client;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;
using GalreTia.UBSM.Physical.Connections;
using GalreTia.UBSM.Physical.Geometry;
using Interpolation = GalreTia.UBSM.Math.Interpolation;

namespace GalreTia.MVVM.UBSM.Analysis
{
  /// <summary>
  /// Exposes a function record with an ID, an interpolation method, a quantity for each axis and
  /// its points held in a MultiLinear wrapper.
  /// </summary>
  public class Function : NotifyObject<GalreTia.UBSM.Analysis.Function>, System.IEquatable<Function>
  {
    /// <summary>
    /// Equality goes to the wrapped Data objects' own Equals, so two separate wrappers over equal
    /// data count as equal. The other wrapper must not be null, because its Data is read without a
    /// check.
    /// </summary>
    public bool Equals(Function other) { return Data.Equals(other.Data); }
    public int ID
    {
      get { return _data.ID; }
      // The value is stored in _data before the notification, so a handler that reads ID back sees
      // the new value. The old and new values are not compared, so assigning the same ID still
      // raises the event.
      set
      {
        _data.ID = value;
        OnPropertyChanged(nameof(ID));
      }
    }
    /// <summary>
    /// The property type resolves through the alias at the top of the file to
    /// GalreTia.UBSM.Math.Interpolation.
    /// </summary>
    public Interpolation InterpolationMethod
    {
      get { return _data.InterpolationMethod; }
      set
      {
        _data.InterpolationMethod = value;
        OnPropertyChanged(nameof(InterpolationMethod));
      }
    }
    /// <summary>
    /// QuantityX and QuantityY are set independently, and each setter raises a notification for its
    /// own name only.
    /// </summary>
    public Quantity QuantityX
    {
      get { return _data.QuantityX; }
      set
      {
        _data.QuantityX = value;
        OnPropertyChanged(nameof(QuantityX));
      }
    }
    public Quantity QuantityY
    {
      get { return _data.QuantityY; }
      set
      {
        _data.QuantityY = value;
        OnPropertyChanged(nameof(QuantityY));
      }
    }
    /// <summary>
    /// The private setter keeps callers from replacing the points wrapper. Changes made inside it
    /// raise that wrapper's own notifications, and this class raises nothing under the name Points.
    /// </summary>
    public GalreTia.MVVM.UBSM.Math.MultiLinear Points { get; private set; }
  }
}
namespace GalreTia.MVVM.UBSM.Physical.Connections
{
  /// <summary>
  /// Refers to one part through the pair PartID and PartType and attaches a PartModifiers wrapper
  /// to it.
  /// </summary>
  public class ConnectionPartItem : NotifyObject<GalreTia.UBSM.Physical.Connections.ConnectionPartItem>,
    System.IEquatable<ConnectionPartItem>
  {
    public bool Equals(ConnectionPartItem other) { return Data.Equals(other.Data); }
    /// <summary>
    /// This ID is stored next to PartType, and the two are read as a pair. Changing one does not
    /// touch or announce the other.
    /// </summary>
    public int PartID
    {
      get { return _data.PartID; }
      set
      {
        _data.PartID = value;
        OnPropertyChanged(nameof(PartID));
      }
    }
    public PartType PartType
    {
      get { return _data.PartType; }
      set
      {
        _data.PartType = value;
        OnPropertyChanged(nameof(PartType));
      }
    }
    /// <summary>
    /// Holds the PartModifiers wrapper defined at the end of the file, which carries plane
    /// modifiers, contour cuts and hole groups.
    /// </summary>
    public GalreTia.MVVM.UBSM.Physical.Geometry.PartModifiers Modifiers { get; private set; }
  }
  /// <summary>
  /// A haunch holds only an int ID and two lists of int references.
  /// </summary>
  public class Haunch : NotifyObject<GalreTia.UBSM.Physical.Connections.Haunch>, System.IEquatable<Haunch>
  {
    public bool Equals(Haunch other) { return Data.Equals(other.Data); }
    public int ID
    {
      get { return _data.ID; }
      set
      {
        _data.ID = value;
        OnPropertyChanged(nameof(ID));
      }
    }
    /// <summary>
    /// Plain ints are held through intDataObject elements so that they can sit in an
    /// ObservableNotifyCollection, whose second type argument is the stored data type.
    /// </summary>
    public ObservableNotifyCollection<intDataObject, int> ConnectionBarIDs { get; private set; }
    public ObservableNotifyCollection<intDataObject, int> ConnectionPlateIDs { get; private set; }
  }
  /// <summary>
  /// A weld record with an int ID, a path, the two parts it names by ID and type, and process and
  /// preparation settings.
  /// </summary>
  public class Weld : NotifyObject<GalreTia.UBSM.Physical.Connections.Weld>, System.IEquatable<Weld>
  {
    public bool Equals(Weld other) { return Data.Equals(other.Data); }
    public int ID
    {
      get { return _data.ID; }
      set
      {
        _data.ID = value;
        OnPropertyChanged(nameof(ID));
      }
    }
    /// <summary>
    /// The name is exposed as a get-only AliasedString wrapper, so edits go through that wrapper's
    /// members rather than through a setter here.
    /// </summary>
    public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }
    public string ElectrodeType
    {
      get { return _data.ElectrodeType; }
      set
      {
        _data.ElectrodeType = value;
        OnPropertyChanged(nameof(ElectrodeType));
      }
    }
    /// <summary>
    /// Holds the vertices as an ordered observable collection of PolylineVertex wrappers over the
    /// geometry PolylineVertex data.
    /// </summary>
    public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Physical.Geometry.PolylineVertex, GalreTia.UBSM.Physical.Geometry.PolylineVertex> Path3D { get; private set; }
    /// <summary>
    /// Names the main part by ID, and MainPartType gives its type. SecPartID and SecPartType name
    /// the second part in the same way.
    /// </summary>
    public int MainPartID
    {
      get { return _data.MainPartID; }
      set
      {
        _data.MainPartID = value;
        OnPropertyChanged(nameof(MainPartID));
      }
    }
    public PartType MainPartType
    {
      get { return _data.MainPartType; }
      set
      {
        _data.MainPartType = value;
        OnPropertyChanged(nameof(MainPartType));
      }
    }
    public int SecPartID
    {
      get { return _data.SecPartID; }
      set
      {
        _data.SecPartID = value;
        OnPropertyChanged(nameof(SecPartID));
      }
    }
    public PartType SecPartType
    {
      get { return _data.SecPartType; }
      set
      {
        _data.SecPartType = value;
        OnPropertyChanged(nameof(SecPartType));
      }
    }
    /// <summary>
    /// A flag that is stored and announced like the other values. Setting it changes no other
    /// property of the weld.
    /// </summary>
    public bool AroundWeld
    {
      get { return _data.AroundWeld; }
      set
      {
        _data.AroundWeld = value;
        OnPropertyChanged(nameof(AroundWeld));
      }
    }
    /// <summary>
    /// Uses the same AssemblySite type as the AssemblySite property of FastenerGroup.
    /// </summary>
    public AssemblySite WeldingSite
    {
      get { return _data.WeldingSite; }
      set
      {
        _data.WeldingSite = value;
        OnPropertyChanged(nameof(WeldingSite));
      }
    }
    public WeldProcess WeldProcess
    {
      get { return _data.WeldProcess; }
      set
      {
        _data.WeldProcess = value;
        OnPropertyChanged(nameof(WeldProcess));
      }
    }
    public PreparationType PreparationType
    {
      get { return _data.PreparationType; }
      set
      {
        _data.PreparationType = value;
        OnPropertyChanged(nameof(PreparationType));
      }
    }
    public WeldType WeldType
    {
      get { return _data.WeldType; }
      set
      {
        _data.WeldType = value;
        OnPropertyChanged(nameof(WeldType));
      }
    }
    /// <summary>
    /// A list of KeyValues wrappers, the same shape used by most classes here. AnchorBolt uses
    /// KeyDoubleValue elements instead.
    /// </summary>
    public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.KeyValues, GalreTia.UBSM.General.KeyValues> Information { get; private set; }
  }
  /// <summary>
  /// A washer record keyed by a Guid rather than an int. Like Nut, Bolt and AnchorBolt, it also
  /// carries Version, LastChanged, Status and ReadOnly.
  /// </summary>
  public class Washer : NotifyObject<GalreTia.UBSM.Physical.Connections.Washer>,
    System.IEquatable<Washer>
  {
    public bool Equals(Washer other) { return Data.Equals(other.Data); }
    /// <summary>
    /// The Guid key has the same type as the elements of the washer ID lists in BoltAssembly and
    /// AnchorBoltAssembly.
    /// </summary>
    public System.Guid ID
    {
      get { return _data.ID; }
      set
      {
        _data.ID = value;
        OnPropertyChanged(nameof(ID));
      }
    }
    public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }
    public double Diameter
    {
      get { return _data.Diameter; }
      set
      {
        _data.Diameter = value;
        OnPropertyChanged(nameof(Diameter));
      }
    }
    /// <summary>
    /// Refers to a material by Guid. The setter only stores the value and does no lookup.
    /// </summary>
    public System.Guid MaterialID
    {
      get { return _data.MaterialID; }
      set
      {
        _data.MaterialID = value;
        OnPropertyChanged(nameof(MaterialID));
      }
    }
    public WasherType WasherType
    {
      get { return _data.WasherType; }
      set
      {
        _data.WasherType = value;
        OnPropertyChanged(nameof(WasherType));
      }
    }
    public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.KeyValues, GalreTia.UBSM.General.KeyValues> Information { get; private set; }
    /// <summary>
    /// The setter stores whatever value it is given. Nothing in this class increments Version or
    /// updates LastChanged when other fields change, so callers must set both themselves if they
    /// need them current.
    /// </summary>
    public int Version
    {
      get { return _data.Version; }
      set
      {
        _data.Version = value;
        OnPropertyChanged(nameof(Version));
      }
    }
    public System.DateTime LastChanged
    {
      get { return _data.LastChanged; }
      set
      {
        _data.LastChanged = value;
        OnPropertyChanged(nameof(LastChanged));
      }
    }
    /// <summary>
    /// The status is passed straight through to _data, with the same write-then-notify order as
    /// every other setter.
    /// </summary>
    public DatabaseStatus Status
    {
      get { return _data.Status; }
      set
      {
        _data.Status = value;
        OnPropertyChanged(nameof(Status));
      }
    }
    /// <summary>
    /// None of the setters in this class read this flag, so setting it to true does not by itself
    /// stop edits made through this wrapper.
    /// </summary>
    public bool ReadOnly
    {
      get { return _data.ReadOnly; }
      set
      {
        _data.ReadOnly = value;
        OnPropertyChanged(nameof(ReadOnly));
      }
    }
  }
  /// <summary>
  /// A nut record keyed by a Guid, with a diameter, thread settings, a material reference and the
  /// same bookkeeping fields as Washer.
  /// </summary>
  public class Nut : NotifyObject<GalreTia.UBSM.Physical.Connections.Nut>, System.IEquatable<Nut>
  {
    public bool Equals(Nut other) { return Data.Equals(other.Data); }
    public System.Guid ID
    {
      get { return _data.ID; }
      set
      {
        _data.ID = value;
        OnPropertyChanged(nameof(ID));
      }
    }
    public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }
    public double Diameter
    {
      get { return _data.Diameter; }
      set
      {
        _data.Diameter = value;
        OnPropertyChanged(nameof(Diameter));
      }
    }
    /// <summary>
    /// ThreadPitch, ThreadMethod and ThreadType describe the thread. Bolt and AnchorBolt carry the
    /// same three properties, each forwarded to its own data.
    /// </summary>
    public double ThreadPitch
    {
      get { return _data.ThreadPitch; }
      set
      {
        _data.ThreadPitch = value;
        OnPropertyChanged(nameof(ThreadPitch));
      }
    }
    public ThreadMethod ThreadMethod
    {
      get { return _data.ThreadMethod; }
      set
      {
        _data.ThreadMethod = value;
        OnPropertyChanged(nameof(ThreadMethod));
      }
    }
    public ThreadType ThreadType
    {
      get { return _data.ThreadType; }
      set
      {
        _data.ThreadType = value;
        OnPropertyChanged(nameof(ThreadType));
      }
    }
    public System.Guid MaterialID
    {
      get { return _data.MaterialID; }
      set
      {
        _data.MaterialID = value;
        OnPropertyChanged(nameof(MaterialID));
      }
    }
    public NutType NutType
    {
      get { return _data.NutType; }
      set
      {
        _data.NutType = value;
        OnPropertyChanged(nameof(NutType));
      }
    }
    public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.KeyValues, GalreTia.UBSM.General.KeyValues> Information { get; private set; }
    public int Version
    {
      get { return _data.Version; }
      set
      {
        _data.Version = value;
        OnPropertyChanged(nameof(Version));
      }
    }
    /// <summary>
    /// The DateTime is stored exactly as given, including its Kind. No conversion happens here.
    /// </summary>
    public System.DateTime LastChanged
    {
      get { return _data.LastChanged; }
      set
      {
        _data.LastChanged = value;
        OnPropertyChanged(nameof(LastChanged));
      }
    }
    public DatabaseStatus Status
    {
      get { return _data.Status; }
      set
      {
        _data.Status = value;
        OnPropertyChanged(nameof(Status));
      }
    }
    public bool ReadOnly
    {
      get { return _data.ReadOnly; }
      set
      {
        _data.ReadOnly = value;
        OnPropertyChanged(nameof(ReadOnly));
      }
    }
  }
  /// <summary>
  /// A grout record with no ID or scalar properties. Its equality rests entirely on the wrapped
  /// data, and its shape comes from a SimplePlate wrapper.
  /// </summary>
  public class Grout : NotifyObject<GalreTia.UBSM.Physical.Connections.Grout>,
    System.IEquatable<Grout>
  {
    public bool Equals(Grout other) { return Data.Equals(other.Data); }
    /// <summary>
    /// The private setter keeps callers from replacing the geometry wrapper. Changes to the shape
    /// are made on the SimplePlate wrapper itself.
    /// </summary>
    public GalreTia.MVVM.UBSM.Physical.Geometry.SimplePlate Geometry { get; private set; }
    public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.KeyValues, GalreTia.UBSM.General.KeyValues> Information { get; private set; }
  }
  /// <summary>
  /// A fastener group record: it references hole groups and a fastener assembly and places
  /// fasteners at 2D positions.
  /// </summary>
  public class FastenerGroup : NotifyObject<GalreTia.UBSM.Physical.Connections.FastenerGroup>,
    System.IEquatable<FastenerGroup>
  {
    public bool Equals(FastenerGroup other) { return Data.Equals(other.Data); }
    public int ID
    {
      get { return _data.ID; }
      set
      {
        _data.ID = value;
        OnPropertyChanged(nameof(ID));
      }
    }
    /// <summary>
    /// Holds int values, the same type as HoleGroup.ID.
    /// </summary>
    public ObservableNotifyCollection<intDataObject, int> HoleGroupIDs { get; private set; }
    /// <summary>
    /// This value sits next to Positions, LocalCS and ReferencePoint, the same four members that
    /// HoleGroup has. Setting it raises only its own notification and leaves the stored positions
    /// as they are.
    /// </summary>
    public CoordinateSystemType CoordinateSystemType
    {
      get { return _data.CoordinateSystemType; }
      set
      {
        _data.CoordinateSystemType = value;
        OnPropertyChanged(nameof(CoordinateSystemType));
      }
    }
    /// <summary>
    /// Holds 2D positions as Vector2 wrappers over the math Vector2 data, one element per entry in
    /// an observable list.
    /// </summary>
    public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Math.Vector2, GalreTia.UBSM.Math.Vector2> Positions { get; private set; }
    public GalreTia.MVVM.UBSM.Math.CoordinateSystem LocalCS { get; private set; }
    public GalreTia.MVVM.UBSM.Math.Vector3 ReferencePoint { get; private set; }
    /// <summary>
    /// FastenerAssemblyType is stored next to FastenerAssemblyID, which is an int, the same type as
    /// the IDs of BoltAssembly and AnchorBoltAssembly.
    /// </summary>
    public FastenerAssemblyType FastenerAssemblyType
    {
      get { return _data.FastenerAssemblyType; }
      set
      {
        _data.FastenerAssemblyType = value;
        OnPropertyChanged(nameof(FastenerAssemblyType));
      }
    }
    public int FastenerAssemblyID
    {
      get { return _data.FastenerAssemblyID; }
      set
      {
        _data.FastenerAssemblyID = value;
        OnPropertyChanged(nameof(FastenerAssemblyID));
      }
    }
    public AssemblySite AssemblySite
    {
      get { return _data.AssemblySite; }
      set
      {
        _data.AssemblySite = value;
        OnPropertyChanged(nameof(AssemblySite));
      }
    }
    /// <summary>
    /// A flag that is stored and announced without affecting any other property of the group.
    /// </summary>
    public bool Preloaded
    {
      get { return _data.Preloaded; }
      set
      {
        _data.Preloaded = value;
        OnPropertyChanged(nameof(Preloaded));
      }
    }
    public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.KeyValues, GalreTia.UBSM.General.KeyValues> Information { get; private set; }
  }
  /// <summary>
  /// Pairs two parts, each named by an ID and a PartType, with a surface type and a friction
  /// coefficient.
  /// </summary>
  public class ContactSurface : NotifyObject<GalreTia.UBSM.Physical.Connections.ContactSurface>,
    System.IEquatable<ContactSurface>
  {
    public bool Equals(ContactSurface other) { return Data.Equals(other.Data); }
    public int ID
    {
      get { return _data.ID; }
      set
      {
        _data.ID = value;
        OnPropertyChanged(nameof(ID));
      }
    }
    public int Part1ID
    {
      get { return _data.Part1ID; }
      set
      {
        _data.Part1ID = value;
        OnPropertyChanged(nameof(Part1ID));
      }
    }
    public PartType Part1Type
    {
      get { return _data.Part1Type; }
      set
      {
        _data.Part1Type = value;
        OnPropertyChanged(nameof(Part1Type));
      }
    }
    public int Part2ID
    {
      get { return _data.Part2ID; }
      set
      {
        _data.Part2ID = value;
        OnPropertyChanged(nameof(Part2ID));
      }
    }
    public PartType Part2Type
    {
      get { return _data.Part2Type; }
      set
      {
        _data.Part2Type = value;
        OnPropertyChanged(nameof(Part2Type));
      }
    }
    public SurfaceType SurfaceType
    {
      get { return _data.SurfaceType; }
      set
      {
        _data.SurfaceType = value;
        OnPropertyChanged(nameof(SurfaceType));
      }
    }
    /// <summary>
    /// Any double is accepted and stored unchanged; this setter checks no range.
    /// </summary>
    public double FrictionCoefficient
    {
      get { return _data.FrictionCoefficient; }
      set
      {
        _data.FrictionCoefficient = value;
        OnPropertyChanged(nameof(FrictionCoefficient));
      }
    }
    public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.KeyValues, GalreTia.UBSM.General.KeyValues> Information { get; private set; }
  }
  /// <summary>
  /// Gathers everything that makes up one connection: int references to members, owned child
  /// records as observable wrapper collections, and key-value information.
  /// </summary>
  public class Connection : NotifyObject<GalreTia.UBSM.Physical.Connections.Connection>,
    System.IEquatable<Connection>
  {
    public bool Equals(Connection other) { return Data.Equals(other.Data); }
    public int ID
    {
      get { return _data.ID; }
      set
      {
        _data.ID = value;
        OnPropertyChanged(nameof(ID));
      }
    }
    public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }
    /// <summary>
    /// BarIDs, PolyBarIDs, PlateIDs and PadFootingIDs are int reference lists held through
    /// intDataObject elements, unlike the child collections below, which hold full wrapper objects.
    /// </summary>
    public ObservableNotifyCollection<intDataObject, int> BarIDs { get; private set; }
    public ObservableNotifyCollection<intDataObject, int> PolyBarIDs { get; private set; }
    public ObservableNotifyCollection<intDataObject, int> PlateIDs { get; private set; }
    public ObservableNotifyCollection<intDataObject, int> PadFootingIDs { get; private set; }
    /// <summary>
    /// The child collections hold wrappers defined in this file, so a change to one child raises
    /// that child's notification and not a property change on Connection.
    /// </summary>
    public ObservableNotifyCollection<FastenerGroup, GalreTia.UBSM.Physical.Connections.FastenerGroup> FastenerGroups { get; private set; }
    public ObservableNotifyCollection<Grout, GalreTia.UBSM.Physical.Connections.Grout> GroutFillings { get; private set; }
    public ObservableNotifyCollection<Weld, GalreTia.UBSM.Physical.Connections.Weld> Welds { get; private set; }
    public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Physical.Geometry.Bar,GalreTia.UBSM.Physical.Geometry.Bar>
      ConnectionBars { get; private set; }
    public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Physical.Geometry.SimplePlate,GalreTia.UBSM.Physical.Geometry.SimplePlate>
      ConnectionPlates { get; private set; }
    public ObservableNotifyCollection<Haunch, GalreTia.UBSM.Physical.Connections.Haunch> Haunches { get; private set; }
    public ObservableNotifyCollection<ConnectionPartItem, GalreTia.UBSM.Physical.Connections.ConnectionPartItem>
      ConnectionPartItems { get; private set; }
    public ObservableNotifyCollection<ContactSurface, GalreTia.UBSM.Physical.Connections.ContactSurface>
      ContactSurfaces { get; private set; }
    public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.KeyValues, GalreTia.UBSM.General.KeyValues> Information { get; private set; }
  }
  /// <summary>
  /// A bolt assembly record with an int ID that points to one bolt and to lists of nuts and
  /// washers.
  /// </summary>
  public class BoltAssembly : NotifyObject<GalreTia.UBSM.Physical.Connections.BoltAssembly>,
    System.IEquatable<BoltAssembly>
  {
    public bool Equals(BoltAssembly other) { return Data.Equals(other.Data); }
    public int ID
    {
      get { return _data.ID; }
      set
      {
        _data.ID = value;
        OnPropertyChanged(nameof(ID));
      }
    }
    public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }
    /// <summary>
    /// Has the same Guid type as Bolt.ID. The setter stores the value without resolving it.
    /// </summary>
    public System.Guid BoltID
    {
      get { return _data.BoltID; }
      set
      {
        _data.BoltID = value;
        OnPropertyChanged(nameof(BoltID));
      }
    }
    /// <summary>
    /// NutIDs, WasherIDsBolt and WasherIDsNut are Guid lists held through GuidDataObject elements
    /// and have the same type as Nut.ID and Washer.ID.
    /// </summary>
    public ObservableNotifyCollection<GuidDataObject, System.Guid>
      NutIDs { get; private set; }
    public ObservableNotifyCollection<GuidDataObject, System.Guid>
      WasherIDsBolt { get; private set; }
    public ObservableNotifyCollection<GuidDataObject, System.Guid>
      WasherIDsNut { get; private set; }
    public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.KeyValues, GalreTia.UBSM.General.KeyValues> Information { get; private set; }
  }
  /// <summary>
  /// A bolt record keyed by a Guid, with dimensions, head type, thread settings and the same
  /// bookkeeping fields as Washer and Nut.
  /// </summary>
  public class Bolt : NotifyObject<GalreTia.UBSM.Physical.Connections.Bolt>, System.IEquatable<Bolt>
  {
    public bool Equals(Bolt other) { return Data.Equals(other.Data); }
    public System.Guid ID
    {
      get { return _data.ID; }
      set
      {
        _data.ID = value;
        OnPropertyChanged(nameof(ID));
      }
    }
    public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }
    public System.Guid MaterialID
    {
      get { return _data.MaterialID; }
      set
      {
        _data.MaterialID = value;
        OnPropertyChanged(nameof(MaterialID));
      }
    }
    public double Diameter
    {
      get { return _data.Diameter; }
      set
      {
        _data.Diameter = value;
        OnPropertyChanged(nameof(Diameter));
      }
    }
    /// <summary>
    /// Length and ThreadLength are set independently, and neither setter checks the value against
    /// the other.
    /// </summary>
    public double Length
    {
      get { return _data.Length; }
      set
      {
        _data.Length = value;
        OnPropertyChanged(nameof(Length));
      }
    }
    public double ThreadLength
    {
      get { return _data.ThreadLength; }
      set
      {
        _data.ThreadLength = value;
        OnPropertyChanged(nameof(ThreadLength));
      }
    }
    public double ThreadPitch
    {
      get { return _data.ThreadPitch; }
      set
      {
        _data.ThreadPitch = value;
        OnPropertyChanged(nameof(ThreadPitch));
      }
    }
    public BoltHeadType HeadType
    {
      get { return _data.HeadType; }
      set
      {
        _data.HeadType = value;
        OnPropertyChanged(nameof(HeadType));
      }
    }
    public ThreadMethod ThreadMethod
    {
      get { return _data.ThreadMethod; }
      set
      {
        _data.ThreadMethod = value;
        OnPropertyChanged(nameof(ThreadMethod));
      }
    }
    public ThreadType ThreadType
    {
      get { return _data.ThreadType; }
      set
      {
        _data.ThreadType = value;
        OnPropertyChanged(nameof(ThreadType));
      }
    }
    public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.KeyValues, GalreTia.UBSM.General.KeyValues> Information { get; private set; }
    public int Version
    {
      get { return _data.Version; }
      set
      {
        _data.Version = value;
        OnPropertyChanged(nameof(Version));
      }
    }
    public System.DateTime LastChanged
    {
      get { return _data.LastChanged; }
      set
      {
        _data.LastChanged = value;
        OnPropertyChanged(nameof(LastChanged));
      }
    }
    public DatabaseStatus Status
    {
      get { return _data.Status; }
      set
      {
        _data.Status = value;
        OnPropertyChanged(nameof(Status));
      }
    }
    public bool ReadOnly
    {
      get { return _data.ReadOnly; }
      set
      {
        _data.ReadOnly = value;
        OnPropertyChanged(nameof(ReadOnly));
      }
    }
  }
  /// <summary>
  /// An anchor bolt assembly record that points to one anchor bolt and keeps eight separate Guid
  /// lists of nuts and washers.
  /// </summary>
  public class AnchorBoltAssembly : NotifyObject<GalreTia.UBSM.Physical.Connections.AnchorBoltAssembly>,
    System.IEquatable<AnchorBoltAssembly>
  {
    public bool Equals(AnchorBoltAssembly other) { return Data.Equals(other.Data); }
    public int ID
    {
      get { return _data.ID; }
      set
      {
        _data.ID = value;
        OnPropertyChanged(nameof(ID));
      }
    }
    public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }
    public System.Guid AnchorBoltID
    {
      get { return _data.AnchorBoltID; }
      set
      {
        _data.AnchorBoltID = value;
        OnPropertyChanged(nameof(AnchorBoltID));
      }
    }
    /// <summary>
    /// The eight nut and washer lists are split by base plate or anchor plate and by before or
    /// behind. Each is its own collection, so adding to one leaves the others unchanged.
    /// </summary>
    public ObservableNotifyCollection<GuidDataObject, System.Guid>
      NutIDsBasePlateBefore { get; private set; }
    public ObservableNotifyCollection<GuidDataObject, System.Guid>
      NutIDsBasePlateBehind { get; private set; }
    public ObservableNotifyCollection<GuidDataObject, System.Guid>
      NutIDsAnchorPlateBefore { get; private set; }
    public ObservableNotifyCollection<GuidDataObject, System.Guid>
      NutIDsAnchorPlateBehind { get; private set; }
    public ObservableNotifyCollection<GuidDataObject, System.Guid>
      WasherIDsBasePlateBefore { get; private set; }
    public ObservableNotifyCollection<GuidDataObject, System.Guid>
      WasherIDsBasePlateBehind { get; private set; }
    public ObservableNotifyCollection<GuidDataObject, System.Guid>
      WasherIDsAnchorPlateBefore { get; private set; }
    public ObservableNotifyCollection<GuidDataObject, System.Guid>
      WasherIDsAnchorPlateBehind { get; private set; }
    public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.KeyValues, GalreTia.UBSM.General.KeyValues> Information { get; private set; }
  }
  /// <summary>
  /// An anchor bolt record keyed by a Guid, with dimensions, thread settings, an anchor type and
  /// the bookkeeping fields.
  /// </summary>
  public class AnchorBolt : NotifyObject<GalreTia.UBSM.Physical.Connections.AnchorBolt>, System.IEquatable<AnchorBolt>
  {
    public bool Equals(AnchorBolt other) { return Data.Equals(other.Data); }
    public System.Guid ID
    {
      get { return _data.ID; }
      set
      {
        _data.ID = value;
        OnPropertyChanged(nameof(ID));
      }
    }
    public GalreTia.MVVM.UBSM.General.AliasedString Name { get; private set; }
    public System.Guid MaterialID
    {
      get { return _data.MaterialID; }
      set
      {
        _data.MaterialID = value;
        OnPropertyChanged(nameof(MaterialID));
      }
    }
    public double Diameter
    {
      get { return _data.Diameter; }
      set
      {
        _data.Diameter = value;
        OnPropertyChanged(nameof(Diameter));
      }
    }
    public double Length
    {
      get { return _data.Length; }
      set
      {
        _data.Length = value;
        OnPropertyChanged(nameof(Length));
      }
    }
    public ThreadMethod ThreadMethod
    {
      get { return _data.ThreadMethod; }
      set
      {
        _data.ThreadMethod = value;
        OnPropertyChanged(nameof(ThreadMethod));
      }
    }
    public ThreadType ThreadType
    {
      get { return _data.ThreadType; }
      set
      {
        _data.ThreadType = value;
        OnPropertyChanged(nameof(ThreadType));
      }
    }
    public double ThreadLength
    {
      get { return _data.ThreadLength; }
      set
      {
        _data.ThreadLength = value;
        OnPropertyChanged(nameof(ThreadLength));
      }
    }
    public double ThreadPitch
    {
      get { return _data.ThreadPitch; }
      set
      {
        _data.ThreadPitch = value;
        OnPropertyChanged(nameof(ThreadPitch));
      }
    }
    public AnchorType AnchorType
    {
      get { return _data.AnchorType; }
      set
      {
        _data.AnchorType = value;
        OnPropertyChanged(nameof(AnchorType));
      }
    }
    /// <summary>
    /// Unlike the other classes here, this information list holds KeyDoubleValue elements rather
    /// than KeyValues.
    /// </summary>
    public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.KeyDoubleValue, GalreTia.UBSM.General.KeyDoubleValue> Information { get; private set; }
    public int Version
    {
      get { return _data.Version; }
      set
      {
        _data.Version = value;
        OnPropertyChanged(nameof(Version));
      }
    }
    public System.DateTime LastChanged
    {
      get { return _data.LastChanged; }
      set
      {
        _data.LastChanged = value;
        OnPropertyChanged(nameof(LastChanged));
      }
    }
    public DatabaseStatus Status
    {
      get { return _data.Status; }
      set
      {
        _data.Status = value;
        OnPropertyChanged(nameof(Status));
      }
    }
    /// <summary>
    /// As in the other catalogue records, no setter in this class reads this flag before writing.
    /// </summary>
    public bool ReadOnly
    {
      get { return _data.ReadOnly; }
      set
      {
        _data.ReadOnly = value;
        OnPropertyChanged(nameof(ReadOnly));
      }
    }
  }
}
namespace GalreTia.MVVM.UBSM.Physical.Geometry
{
  /// <summary>
  /// A hole group record with the same positioning members as FastenerGroup, plus a hole type and a
  /// hole diameter.
  /// </summary>
  public class HoleGroup : NotifyObject<GalreTia.UBSM.Physical.Geometry.HoleGroup>, System.IEquatable<HoleGroup>
  {
    public bool Equals(HoleGroup other) { return Data.Equals(other.Data); }
    public int ID
    {
      get { return _data.ID; }
      set
      {
        _data.ID = value;
        OnPropertyChanged(nameof(ID));
      }
    }
    public CoordinateSystemType CoordinateSystemType
    {
      get { return _data.CoordinateSystemType; }
      set
      {
        _data.CoordinateSystemType = value;
        OnPropertyChanged(nameof(CoordinateSystemType));
      }
    }
    public ObservableNotifyCollection<GalreTia.MVVM.UBSM.Math.Vector2, GalreTia.UBSM.Math.Vector2> Positions { get; private set; }
    public GalreTia.MVVM.UBSM.Math.CoordinateSystem LocalCS { get; private set; }
    public GalreTia.MVVM.UBSM.Math.Vector3 ReferencePoint { get; private set; }
    public HoleType HoleType
    {
      get { return _data.HoleType; }
      set
      {
        _data.HoleType = value;
        OnPropertyChanged(nameof(HoleType));
      }
    }
    /// <summary>
    /// Any double is stored as given. No check ties it to fastener diameters elsewhere.
    /// </summary>
    public double HoleDiameter
    {
      get { return _data.HoleDiameter; }
      set
      {
        _data.HoleDiameter = value;
        OnPropertyChanged(nameof(HoleDiameter));
      }
    }
    public ObservableNotifyCollection<GalreTia.MVVM.UBSM.General.KeyValues, GalreTia.UBSM.General.KeyValues> Information { get; private set; }
  }
  /// <summary>
  /// Groups the three kinds of modification that can be applied to a part. It holds no scalar
  /// properties, so its equality comes only from the wrapped data.
  /// </summary>
  public class PartModifiers : NotifyObject<GalreTia.UBSM.Physical.Geometry.PartModifiers>,
    System.IEquatable<PartModifiers>
  {
    public bool Equals(PartModifiers other) { return Data.Equals(other.Data); }
    /// <summary>
    /// Each list pairs a wrapper from this namespace with its geometry data type. Hole groups here
    /// are full HoleGroup wrappers, whereas FastenerGroup refers to hole groups only by int ID.
    /// </summary>
    public ObservableNotifyCollection<PlaneModifier, GalreTia.UBSM.Physical.Geometry.PlaneModifier> PlaneModifiers { get; private set; }
    public ObservableNotifyCollection<SimplePlate, GalreTia.UBSM.Physical.Geometry.SimplePlate> ContourCuts { get; private set; }
    public ObservableNotifyCollection<HoleGroup, GalreTia.UBSM.Physical.Geometry.HoleGroup> HoleGroups { get; private set; }
  }
}
