/*
 * Lists the status codes that the Sections helpers and SectionInfo hand back through out
 * parameters, with SUCCESS, aliased as VALID, marking success.
 */
using GalreTia.Math;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Geometry;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.Physical.Geometry;
using GalreTia.UBSM.Math;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Tools
{
    public static partial class Sections
    {
        #region Enums

        public enum Result
        {
            SUCCESS = 0,
            MISSING_SECTION = 1,
            MISSING_FORMULADEFINITION = 2,
            MISSING_INPUTS = 3,
            ILLEGAL_INPUT = 4,
            MISSING_DIMENSIONS = 5,
            ILLEGAL_DIMENSION = 6,
            INVALID_SECTIONINFO = 7,
            INVALID_CARDINALPOINT = 8,
            /// <summary>
            /// Members from here on have no initializer and continue the count, so
            /// INVALID_SECTIONPARAMETERS is 9 and INVALID_INPUT_PARAMETERS is 18.
            /// </summary>
            INVALID_SECTIONPARAMETERS,
            POLYLINES_CROSSES,
            NO_SOLID_PARTS,
            SECTIONPART_NOT_FOUND,
            GRAVITYCENTER_FAILED,
            NULL_SECTION,
            UNSUPPORTED_CARDINAL_POINT,
            APPLYOPENINGS_FAILED,
            HAS_OUTER_INTERSECTION_WITH_OPENING,
            INVALID_INPUT_PARAMETERS,
            /// <summary>
            /// Shares the value 0 with SUCCESS, so comparisons against either name match the same
            /// results.
            /// </summary>
            VALID = SUCCESS
        }

        #endregion
    }
}
