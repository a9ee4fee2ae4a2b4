/*
 * Supplies the current time, in UTC or as local time, behind the IDateTimeGenerator interface by
 * reading DateTime directly.
 */
using System;

namespace GalreTia.General
{
    public class DateTimeGenerator : IDateTimeGenerator
    {
        public DateTime UtcNow()
        {
            return DateTime.UtcNow;
        }

        public DateTime LocalTimeNow()
        {
            return DateTime.Now;
        }      
    }
}
