/*
 * A static class whose static constructor calls Initialize, which is empty, so loading it sets up
 * nothing.
 */
namespace GalreTia {
    namespace Material.Units {
        public sealed class Report         {
            static Report()         {
                GalreTia.Material.Units.Report.Initialize();
            }
            public static void Initialize() {
            }
        }
    } // Material.Units
} // GalreTia
// GalreTia.Material.Units.Report.cs
