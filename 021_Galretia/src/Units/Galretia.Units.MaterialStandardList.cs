/*
 * Holds no state; the static constructor runs Initialize, and Initialize does nothing.
 */
namespace GalreTia.Units {
    public sealed class MaterialStandardList     {
        static MaterialStandardList()     {
            GalreTia.Units.MaterialStandardList.Initialize();
        }
        public static void Initialize() {
        }
    }
} // GalreTia.Units
// Galretia.Units.MaterialStandardList.cs
