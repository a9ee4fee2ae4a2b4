/*
 * Enumerations for fire exposure curves and fire protection arrangements; each member's value
 * follows its declaration order from zero.
 */
namespace GalreTia.UBSM.Analysis.Fire
{
    #region "Enums"
    public enum FireExposureCurveType { ISO834, External, Hydrocarbon, Custom }
    public enum FireProtectionType
    {
        TopPlate,
        EmbeddedTopWeb,
        Coated,
        TopPlateCoated,
        EmbeddedTopWebCoated,
        Boxed,
        TopPlateBoxed,
    }
    #endregion // "Enums"
}
