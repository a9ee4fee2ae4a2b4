/*
 * Writes accepted log lines to a daily file through a file helper, naming each file from an
 * optional prefix and the current date.
 */
using System;

namespace GalreTia.Instrumentation
{
    public class RollingFileLogger : Logger
    {
        readonly LogLevel[] _allowedLevels;
        readonly IFileHelper _fileHelper;
        readonly string _filePrefix;
        readonly bool _showTimestamp;
        readonly Func<DateTimeOffset> _timestampGenerator;

        public RollingFileLogger(LogLevel allowedLevels, IFileHelper fileHelper, string filePrefix = null, bool showTimestamp = false, Func<DateTimeOffset> timestampGenerator = null)
        {
            _allowedLevels = Split(allowedLevels);
            _fileHelper = fileHelper;
            // A prefix "app" yields names made of "app-", the year-month-day date and ".log".
            // Without a prefix, the name is the date and ".log".
            _filePrefix = filePrefix != null ? filePrefix + "-" : "";
            _showTimestamp = showTimestamp;
            _timestampGenerator = timestampGenerator ?? (() => DateTimeOffset.Now);

        }

        public override void Write(LogLevel level, string message)
        {
            foreach (LogLevel acceptedLevel in AcceptedLevels(level, _allowedLevels))
            {
                // The clock is read for each line, so lines written after midnight go to the next
                // day's file.
                DateTimeOffset now = _timestampGenerator();

                string stamp = _showTimestamp ? $"{now} " : "";

                _fileHelper.AppendLine(_filePrefix + now.ToString("yyyy-MM-dd") + ".log", stamp + "[" + acceptedLevel.ToString().ToUpper() + "] " + message);

                // Error and critical lines are flushed at once so they do not stay only in the
                // buffer.
                if (acceptedLevel == LogLevel.Critical || acceptedLevel == LogLevel.Error)
                {
                    _fileHelper.Flush();
                }
            }
        }
    }
}
