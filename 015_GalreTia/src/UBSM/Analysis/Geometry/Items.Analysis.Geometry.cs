/*
 * Enumerations describing analysis geometry: element kinds, bar reference points, group kinds,
 * supports and releases. Values run from zero in declaration order, so the first member of each
 * type is its default.
 */
namespace GalreTia.UBSM.Analysis.Geometry
{
    #region "Enums"
    /// <summary>
    /// Undefined is declared last, so a default AnalysisElementType is Point rather than Undefined.
    /// </summary>
    public enum AnalysisElementType { Point, Bar, Plate, Undefined }
    /// <summary>
    /// The first nine members form a three-by-three grid where value = 3 × row + column, with rows
    /// bottom, mid-depth, top; MidDepthRight is 3 × 1 + 2 = 5, and GeometricCentroid follows as 9.
    /// </summary>
    public enum BarCardinalPoint
    {
        BottomLeft,
        BottomCentre,
        BottomRight,
        MidDepthLeft,
        MidDepthCentre,
        MidDepthRight,
        TopLeft,
        TopCentre,
        TopRight,
        GeometricCentroid,
    }
    public enum BarGroupType { Custom, Section, Loads, BucklingStrong, BucklingWeak, Torsion }
    public enum BarType { ModelLine, StructuralElement, TieRod, RigidLink }
    public enum BoundaryConditionType { PointDisplacement, PointRotation, LineDisplacement, LineRotation, SurfaceDisplacement }
    public enum PhysicalParentType { None, Bar, PolyBar, Plate, PadFooting }

    public enum PlateGroupType { Custom, Loads, Section }
    public enum ProfileType { Terzaghi, Menard }
    public enum ReleaseMode { None, Positive, Negative }
    public enum SupportType { Unsupported, BoundaryConditions, Soil, BoundaryConditionsAndSoil }
    #endregion // "Enums"
}
