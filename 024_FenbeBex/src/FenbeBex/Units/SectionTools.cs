/*
 * Declares a sealed class that nests two private sealed classes. None of the three has any members
 * or code.
 */
using global::Galretia.Units;
using global::GalreTia.UBSM.Units;
using global::GalreTia.Units;

namespace FenbeBex.Units
{
    public sealed class SectionTools
    {
        #region classes

        private sealed class TLibrarySectionTools
        {
        }

        private sealed class TMeasurementMatrix
        {
        }

        #endregion classes
    }
}
