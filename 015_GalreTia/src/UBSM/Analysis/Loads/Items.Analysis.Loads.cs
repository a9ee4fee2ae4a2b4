/*
 * Enumerations for load combinations, dynamic behaviour, load references and load cases; values
 * follow declaration order, making Custom the default CombinationCategory and SelfWeight the
 * default LoadCaseType.
 */
namespace GalreTia.UBSM.Analysis.Loads
{
    #region "Enums"
    public enum CombinationCategory
    {
        Custom,
        Strength,
        Service,
        ULS_FC,
        ULS_SC,
        ULS_FI,
        ULS_AC,
        SLS_RC,
        SLS_FC,
        SLS_QP
    }
    public enum DynamicBehaviourType { DynamicLoad, SupportAcceleration }
    public enum GeometryReferenceType { Point, Bar, BarGroup, Plate, PlateGroup }
    /// <summary>
    /// LineLoadType and SurfaceLoadType share member names but are distinct types, so converting
    /// between them needs an explicit cast through the underlying value.
    /// </summary>
    public enum LineLoadType { GlobalCS, AlignedWithLocalCS, GlobalCSProjected }
    public enum LoadCaseType { SelfWeight, Permanent, LiveLoad, Wind, Snow, CraneLoad, Fire }
    public enum SurfaceLoadType { GlobalCS, AlignedWithLocalCS, GlobalCSProjected }
    #endregion // "Enums"
}
