/*
 * Holds one shared TPrinterTools in GlobalPrinterTools, created by Initialize when the static
 * constructor runs; calling Initialize again replaces that instance.
 */
namespace GalreTia {
    namespace Units {
        public sealed class Print         {
            public static TPrinterTools GlobalPrinterTools;
            static Print()         {
                GalreTia.Units.Print.Initialize();
            }
            public static void Initialize() {
                GalreTia.Units.Print.GlobalPrinterTools = new TPrinterTools();
            }
        }
    } // Units
} // GalreTia
// GalreTia.Material.Units.Print.cs
