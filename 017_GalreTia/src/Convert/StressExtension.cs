/*
 * Converts stresses between pascals and either pounds or kips per square inch. One ksi is a
 * thousand psi, so the two factors differ by a thousand.
 */
namespace GalreTia.Convert
{
    public static class StressExtension
    {
        private const double PascalPerPsi = 6894.7572931999997;

        private const double PascalPerKsi = 6894757.2931999993;

        public static double FromPsiToPa(this double stress)
        {
            // Example: 10 psi becomes about 68947.57 Pa.
            return stress * PascalPerPsi;
        }

        public static double FromPaToPsi(this double stress)
        {
            return stress / PascalPerPsi;
        }

        public static double FromKsiToPa(this double stress)
        {
            return stress * PascalPerKsi;
        }

        public static double FromPaToKsi(this double stress)
        {
            return stress / PascalPerKsi;
        }
    }
}
