/*
 * Converts kilonewtons per square meter to newtons per square meter and back. Only the force unit
 * changes, so it reuses the force conversion, e.g. 2 becomes 2000.
 */
namespace GalreTia.Convert
{
    public static class ForcePerAreaExtension
    {
        public static double FromKiloNewtonPerMeter2ToNewtonPerMeter2(this double forcePerArea)
        {
            return forcePerArea.FromKiloNewtonToNewton();
        }

        public static double FromNewtonPerMeter2ToKiloNewtonPerMeter2(this double forcePerArea)
        {
            return forcePerArea.FromNewtonToKiloNewton();
        }
    }
}
