/*
 * Supplies the current moment as a DateTimeOffset by reading DateTimeOffset directly. UtcNow
 * carries a zero offset and LocalTimeNow carries the machine's local offset.
 */
using System;

namespace GalreTia.General
{
    public class DateTimeOffsetGenerator : IDateTimeOffsetGenerator
    {
        public DateTimeOffset UtcNow()
        {
            return DateTimeOffset.UtcNow;
        }

        public DateTimeOffset LocalTimeNow()
        {
            return DateTimeOffset.Now;
        }
    }
}
