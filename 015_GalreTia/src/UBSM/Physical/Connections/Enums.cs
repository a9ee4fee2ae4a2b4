using System;

namespace GalreTia.UBSM.Physical.Connections
{
    /// <summary>
    /// NoPreparation is 0 and so the default; the groove types follow in declaration order.
    /// </summary>
    public enum PreparationType
    {
        /// <summary>
        /// No Preparation
        /// </summary>
        NoPreparation,
        SquareGroove,
        SingleVGroove,
        DoubleVGroove,
        SingleBevelGroove,
        DoubleBevelGroove,
        SingleUGroove,
        DoubleUGroove,
        SingleJGroove,
        DoubleJGroove
    }

    /// <summary>
    /// With a single member every value of this type defaults to NoSurfaceTreatment.
    /// </summary>
    public enum SurfaceType
    {
        /// <summary>
        /// No Surface Treatment
        /// </summary>
        NoSurfaceTreatment
    }

    /// <summary>
    /// Workshop is the default of an unset field because it is declared first.
    /// </summary>
    public enum AssemblySite
    {
        /// <summary>
        /// Workshop
        /// </summary>
        Workshop,
        /// <summary>
        /// On Site
        /// </summary>
        OnSite
    }

    /// <summary>
    /// Represents the enumerator of types of weld.
    /// </summary>
    public enum WeldType
    {
        /// <summary>
        /// Fillet Weld Type
        /// </summary>
        FilletWeld,
        /// <summary>
        /// Intermittend Fillect Weld Type
        /// </summary>
        IntermittendFilletWeld,
        /// <summary>
        /// Partial Joint Penetration Weld Type
        /// </summary>
        PJPWeld,
        /// <summary>
        /// Complete Joint Penetration Weld Type
        /// </summary>
        CJPWeld,
        /// <summary>
        /// Plug Weld Type
        /// </summary>
        PlugWeld
    }

    /// <summary>
    /// Represents the enumerator of welding processes.
    /// </summary>
    public enum WeldProcess
    {
        /// <summary>
        /// Shielded Metal Arc Welding
        /// </summary>
        SMAW,
        /// <summary>
        /// Gas Metal Arc Welding
        /// </summary>
        GMAW,
        /// <summary>
        /// Flux Cored Arc Welding
        /// </summary>
        FCAW,
        /// <summary>
        /// Submerged Arc Welding
        /// </summary>
        SAW
    }

    /// <summary>
    /// Represents the enumerator of bolt head types.
    /// </summary>
    public enum BoltHeadType
    {
        /// <summary>
        /// Hexagonal Head Bolt
        /// </summary>
        Hexagonal,
        /// <summary>
        /// Slotted Hexagonal Head Bolt
        /// </summary>
        SlottedHexagonal,
        /// <summary>
        /// Square Head Bolt
        /// </summary>
        Square,
        /// <summary>
        /// Counter Sunk Head Bolt
        /// </summary>
        CounterSunk,
        /// <summary>
        /// Round Head Bolt
        /// </summary>
        Round,
        /// <summary>
        /// Pan Head Bolt
        /// </summary>
        Pan,
        /// <summary>
        /// Oval Head Bolt
        /// </summary>
        Oval,
        /// <summary>
        /// Fillster Head Bolt
        /// </summary>
        Fillster,
        /// <summary>
        /// Cheese Head Bolt
        /// </summary>
        Cheese
    }

    /// <summary>
    /// Represents the enumerator of nut types.
    /// </summary>
    public enum NutType
    {
        /// <summary>
        /// Hexagonal Nut
        /// </summary>
        Hexagonal,
        /// <summary>
        /// Square Nut
        /// </summary>
        Square,
        /// <summary>
        /// Wing Nut
        /// </summary>
        Wing,
        /// <summary>
        /// Cap Nut
        /// </summary>
        Cap,
        /// <summary>
        /// Acorn Nut
        /// </summary>
        Acorn,
        /// <summary>
        /// Tee Nut
        /// </summary>
        Tee
    }

    /// <summary>
    /// Represents the enumerator of washer types.
    /// </summary>
    public enum WasherType
    {
        /// <summary>
        /// Circular Washer
        /// </summary>
        Circular,
        /// <summary>
        /// Square Washer
        /// </summary>
        Square
    }

    /// <summary>
    /// Represents the enumerator of the anchor types.
    /// </summary>
    public enum AnchorType
    {
        /// <summary>
        /// Straight Anchor
        /// </summary>
        Straight,
        /// <summary>
        /// L Bolt Anchor
        /// </summary>
        LBolt,
        /// <summary>
        /// J Bolt Anchor
        /// </summary>
        JBolt,
        /// <summary>
        /// Double End Anchor
        /// </summary>
        DoubleEnd,
        /// <summary>
        /// All Threaded Anchor
        /// </summary>
        AllThreaded,
        /// <summary>
        /// Eyebolt Anchor
        /// </summary>
        Eyebolt,
        /// <summary>
        /// U Bolt Anchor
        /// </summary>
        UBolt,
        /// <summary>
        /// Square Bend Anchor
        /// </summary>
        SquareBend
    }

    /// <summary>
    /// Represents the enumerator of thread types.
    /// </summary>
    public enum ThreadType
    {
        /// <summary>
        /// ISO Thread
        /// </summary>
        ISO,
        /// <summary>
        /// UTS Thread
        /// </summary>
        UTS
    }

    /// <summary>
    /// With a single member every value of this type defaults to RolledThread.
    /// </summary>
    public enum ThreadMethod
    {
        RolledThread
    }

    /// <summary>
    /// Represents the enumerator of bolt and anchor assemblies types.
    /// </summary>
    public enum FastenerAssemblyType
    {
        /// <summary>
        /// This assembly is a <see cref="BoltAssembly"/>
        /// </summary>
        Bolt,
        /// <summary>
        /// This assembly is an <see cref="AnchorBoltAssembly"/>
        /// </summary>
        AnchorBolt
    }

    /// <summary>
    /// Represents the enumerator of connection part types.
    /// </summary>
    public enum PartType
    {
        /// <summary>
        /// Bar Part Type
        /// </summary>
        Bar,
        /// <summary>
        /// Poly Bar Part Type
        /// </summary>
        PolyBar,
        /// <summary>
        /// Plate Part Type
        /// </summary>
        Plate,
        /// <summary>
        /// Pad Footing Part Type
        /// </summary>
        PadFooting,
        /// <summary>
        /// Connection Bar Part Type
        /// </summary>
        ConnectionBar,
        /// <summary>
        /// Connection Plate Part Type
        /// </summary>
        ConnectionPlate,
        /// <summary>
        /// Grout Filling Part Type
        /// </summary>
        GroutFilling
    }
}
