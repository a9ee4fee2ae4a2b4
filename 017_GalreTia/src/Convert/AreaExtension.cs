/*
 * Converts areas between square meters and square millimeters by scaling with a single factor of a
 * million.
 */
using System;

namespace GalreTia.Convert
{
    public static class AreaExtension
    {
        // square millimeters per square meter
        private const double Million = 1E6;

        public static double FromMeter2ToMillimeter2(this double area)
        {
            // Example: 0.5 square meters becomes 500000 square millimeters.
            return area * Million;
        }

        public static double FromMillimeter2ToMeter2(this double area)
        {
            return area / Million;
        }
    }
}
