/*
 * Its static constructor calls Initialize, which has an empty body, so the class holds no state.
 */
namespace GalreTia.Units {
    public sealed class MaterialOperations     {
        static MaterialOperations()     {
            GalreTia.Units.MaterialOperations.Initialize();
        }
        public static void Initialize() {
        }
    }
} // GalreTia.Units
// Galretia.Units.MaterialOperations.cs
