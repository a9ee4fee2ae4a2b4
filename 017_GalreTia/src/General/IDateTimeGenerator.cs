/*
 * Supplies the current time as DateTime or DateTimeOffset, in UTC or local time.
 */
using System;

namespace GalreTia.General
{
    public interface IDateTimeGenerator
    {
        DateTime UtcNow();

        DateTime LocalTimeNow();
    }

    public interface IDateTimeOffsetGenerator
    {
        DateTimeOffset UtcNow();

        DateTimeOffset LocalTimeNow();
    }
}
