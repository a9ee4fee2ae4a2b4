/*
 * Only an empty Initialize, which the static constructor invokes.
 */
namespace GalreTia.Units {
    public sealed class IO     {
        static IO()     {
            GalreTia.Units.IO.Initialize();
        }
        public static void Initialize() {
        }
    }
} // GalreTia.Units
// Galretia.Units.IO.cs
