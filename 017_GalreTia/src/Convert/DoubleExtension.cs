/*
 * Numeric helpers for doubles: rounding, by default to five decimals, absolute value, and clamping
 * to a lower bound, an upper bound or both.
 */
using System;

namespace GalreTia.Convert
{
    using Math = System.Math;
    public static class DoubleExtension
    {
        public static double Round(this double value, int decimals = 5)
        {
            return Math.Round(value, decimals);
        }

        public static double Abs(this double value)
        {
            return Math.Abs(value);
        }

        public static double ClampMin(this double value, double min)
        {
            // Because the comparison is negated, a NaN value is returned unchanged rather than
            // replaced by min.
            return !(value < min) ? value : min;
        }

        public static double ClampMax(this double value, double max)
        {
            return !(value > max) ? value : max;
        }

        public static double Clamp(this double value, double min, double max)
        {
            // The lower bound is applied first, so when min exceeds max the result is max; for
            // example Clamp(5, 10, 3) gives 10 and then 3.
            return ClampMax(ClampMin(value, min), max);
        }
    }
}
