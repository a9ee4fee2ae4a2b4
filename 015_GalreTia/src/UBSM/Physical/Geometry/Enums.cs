using System;

namespace GalreTia.UBSM.Physical.Geometry
{
    /// <summary>
    /// Represents the enumerator of cardinal points of a <see cref="Bar"/>.
    /// </summary>
    public enum BarCardinalPoint
    {
        // Bottom Row
        BottomLeft, BottomCentre, BottomRight,

        // Middle Row
        MidDepthLeft, MidDepthCentre, MidDepthRight,

        // Top Row
        TopLeft, TopCentre, TopRight,

        // Geometric Centroid
        GeometricCentroid,

        // In Line GC Points
        BottomInLineGC, LeftInLineGC, RightInLineGC, TopInLineGC,

        // Shear Centre
        ShearCentre,

        // In Line SC Points
        BottomInLineSC, LeftInLineSC, RightInLineSC, TopInLineSC
    }

    /// <summary>
    /// Represents the enumerator of the directrix types of a <see cref="Bar"/>.
    /// </summary>
    public enum BarDirectrixType
    {
        /// <summary>
        /// The directrix is a <see cref="StraightBarDirectrix"/>.
        /// </summary>
        Straight,

        /// <summary>
        /// The directrix is a <see cref="CircularCurvedBarDirectrix"/> oriented in the XY plane.
        /// </summary>
        CircularCurvedXY,

        /// <summary>
        /// The directrix is a <see cref="CircularCurvedBarDirectrix"/> oriented in the XZ plane.
        /// </summary>
        CircularCurvedXZ
    }

    /// <summary>
    /// Represents the enumerator of pad footing types.
    /// </summary>
    public enum PadFootingType
    {
        /// <summary>
        /// The Pad Footing is of the form of a Simple Pad Footing
        /// </summary>
        Simple,
        /// <summary>
        /// The Pad Footing is of the form of a Stepped Pad Footing
        /// </summary>
        Stepped,
        /// <summary>
        /// The Pad Footing is of the form of a Sloped Pad Footing
        /// </summary>
        Sloped
    }

    /// <summary>
    /// Represents the enumarator of modifier types.
    /// </summary>
    public enum PlaneModifierType
    {
        /// <summary>
        /// This modifier belongs to the class <see cref="PlaneCut"/>.
        /// </summary>
        PlaneCut,

        /// <summary>
        /// This modifier belongs to the class <see cref="PlaneFitting"/>.
        /// </summary>
        PlaneFitting
    }

    /// <summary>
    /// Represents the possibilities for anchor planes of a plate.
    /// </summary>
    public enum PlateAnchorPlane
    {
        /// <summary>
        /// The anchor plane of the plate is parallel to the bottom edge of the plate.
        /// </summary>
        BottomPlane,
        /// <summary>
        /// The anchor plane of the plate is parallel to the edges of the plate.
        /// </summary>
        MidDepthPlane,
        /// <summary>
        /// The anchor plane of the plate is parallel to the top edge of the plate.
        /// </summary>
        TopPlane
    }

    /// <summary>
    /// NormalHole is the default of an unset field because it is declared first.
    /// </summary>
    public enum HoleType
    {
        NormalHole,
        CountersunkHole,
        SlottedHole,
        ThreadedHole,
        AnchorHole
    }

    public enum ChamferType
    {
        /// <summary>
        /// None is declared first so an unset chamfer defaults to no chamfer.
        /// </summary>
        None,
        Line,
        Rounding
    }
}
