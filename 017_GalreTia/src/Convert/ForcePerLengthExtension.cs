/*
 * Converts kilonewtons per meter to newtons per meter and back through the force conversion, since
 * the length unit stays meters; 2 kN/m becomes 2000 N/m.
 */
namespace GalreTia.Convert
{
    public static class ForcePerLengthExtension
    {
        public static double FromKiloNewtonPerMeterToNewtonPerMeter(this double forcePerLength)
        {
            return forcePerLength.FromKiloNewtonToNewton();
        }

        public static double FromNewtonPerMeterToKiloNewtonPerMeter(this double forcePerLength)
        {
            return forcePerLength.FromNewtonToKiloNewton();
        }
    }
}
