/*
 * Extension methods convert angles between degrees and radians. Both directions use one shared
 * factor of PI over 180.
 */
using System;

namespace GalreTia.Convert
{
    using Math = System.Math;
    public static class AngleExtension
    {
        // PI / 180
        private const double PiOver180 = Math.PI / 180.0;

        public static double FromDegreesToRadians(this double angle)
        {
            // Example: 180 degrees times PI/180 gives PI radians.
            return angle * PiOver180;
        }

        public static double FromRadiansToDegrees(this double angle)
        {
            return angle / PiOver180;
        }
    }
}
