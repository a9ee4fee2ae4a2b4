/*
 * Converts forces between kilonewtons and newtons with a factor of one thousand. The per-area and
 * per-length converters reuse these two methods.
 */
namespace GalreTia.Convert
{
    public static class ForceExtension
    {
        private const double Thousand = 1000.0;

        public static double FromKiloNewtonToNewton(this double force)
        {
            return force * Thousand;
        }

        public static double FromNewtonToKiloNewton(this double force)
        {
            return force / Thousand;
        }
    }
}
