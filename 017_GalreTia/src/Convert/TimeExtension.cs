/*
 * Converts double durations among seconds, minutes and hours through each unit's length in
 * seconds. It also wraps double values in TimeSpan instances using the framework factory methods.
 */
using System;

namespace GalreTia.Convert
{
    public static class TimeExtension
    {
        /// <summary>
        /// Each factor is its unit's length in seconds, so any pair converts by multiplying by the
        /// source factor and dividing by the target factor.
        /// </summary>
        private const double Hour = 3600.0;

        private const double Minute = 60.0;

        private const double Second = 1.0;

        public static double FromSecondsToMinutes(this double seconds)
        {
            return seconds.Convert(Second, Minute);
        }

        public static double FromSecondsToHours(this double seconds)
        {
            return seconds.Convert(Second, Hour);
        }

        public static double FromMinutesToSeconds(this double minutes)
        {
            return minutes.Convert(Minute, Second);
        }

        public static double FromMinutesToHours(this double minutes)
        {
            return minutes.Convert(Minute, Hour);
        }

        public static double FromHoursToSeconds(this double hours)
        {
            return hours.Convert(Hour, Second);
        }

        public static double FromHoursToMinutes(this double hours)
        {
            return hours.Convert(Hour, Minute);
        }

        private static double Convert(this double value, double factorFrom, double factorTo)
        {
            // Example: 90 minutes is 90 * 60 / 3600 = 1.5 hours; the result is a plain double with
            // no rounding.
            return value * factorFrom / factorTo;
        }

        public static TimeSpan FromSeconds(this double seconds)
        {
            // TimeSpan.FromSeconds throws OverflowException for values outside the TimeSpan range
            // and ArgumentException for NaN; the three factories below behave the same.
            return TimeSpan.FromSeconds( seconds );
        }

        public static TimeSpan FromMinutes(this double hours)
        {
            return TimeSpan.FromMinutes( hours );
        }

        public static TimeSpan FromHours(this double hours)
        {
            return TimeSpan.FromHours( hours );
        }

        public static TimeSpan FromDays(this double days)
        {
            return TimeSpan.FromDays( days );
        }
    }
}
