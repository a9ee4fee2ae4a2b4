/*
 * Converts kN/m/m to N/m/m and back. The length units stay meters, so each method only rescales
 * the force through the kilonewton conversion; for example 0.3 becomes 300.
 */
namespace GalreTia.Convert
{
    public static class ForcePerLengthPerLengthExtension
    {
        public static double FromKiloNewtonPerMeterPerMeterToNewtonPerMeterPerMeter(
            this double forcePerLengthPerLength)
        {
            return forcePerLengthPerLength.FromKiloNewtonToNewton();
        }

        public static double FromNewtonPerMeterPerMeterToKiloNewtonPerMeterPerMeter(
            this double forcePerLengthPerLength)
        {
            return forcePerLengthPerLength.FromNewtonToKiloNewton();
        }
    }
}
