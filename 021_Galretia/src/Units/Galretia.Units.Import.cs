/*
 * Contains just an empty Initialize method, run by the static constructor.
 */
namespace GalreTia.Units {
    public sealed class Import     {
        static Import()     {
            GalreTia.Units.Import.Initialize();
        }
        public static void Initialize() {
        }
    }
} // GalreTia.Units
// Galretia.Units.Import.cs
