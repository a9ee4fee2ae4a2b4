/*
 * Converts kN/m²/m to N/m²/m and back. Only the force part of the unit changes, so both methods
 * reuse the force conversion and scale by a thousand.
 */
namespace GalreTia.Convert
{
    public static class ForcePerAreaPerLengthExtension
    {
        public static double FromKiloNewtonPerMeter2PerMeterToNewtonPerMeter2PerMeter(
            this double forcePerAreaPerLength)
        {
            return forcePerAreaPerLength.FromKiloNewtonToNewton();
        }

        public static double FromNewtonPerMeter2PerMeterToKiloNewtonPerMeter2PerMeter(
            this double forcePerAreaPerLength)
        {
            return forcePerAreaPerLength.FromNewtonToKiloNewton();
        }
    }
}
