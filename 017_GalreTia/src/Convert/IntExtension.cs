/*
 * Integer helpers for absolute value and for clamping to a lower bound, an upper bound or both.
 * Clamp applies the lower bound first, so when min exceeds max the result is max.
 */
using System;

namespace GalreTia.Convert
{
    using Math = System.Math;
    public static class IntExtension
    {
        public static int Abs(this int value)
        {
            // Math.Abs throws an OverflowException for int.MinValue, whose positive value does not
            // fit in an int.
            return Math.Abs(value);
        }

        public static int ClampMin(this int value, int min)
        {
            return value >= min ? value : min;
        }

        public static int ClampMax(this int value, int max)
        {
            return value <= max ? value : max;
        }

        public static int Clamp(this int value, int min, int max)
        {
            return ClampMax(ClampMin(value, min), max);
        }
    }
}
