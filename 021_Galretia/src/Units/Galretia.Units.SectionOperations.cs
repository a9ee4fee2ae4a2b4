/*
 * Declares only an empty Initialize, invoked from the static constructor, and keeps no state.
 */
namespace GalreTia.Units {
    public sealed class SectionOperations     {
        static SectionOperations()     {
            GalreTia.Units.SectionOperations.Initialize();
        }
        public static void Initialize() {
        }
    }
} // GalreTia.Units
// Galretia.Units.SectionOperations.cs
