/*
 * Filters log calls against levels fixed at construction and passes each accepted line to a
 * caller-supplied write action.
 */
using System;

namespace GalreTia.Instrumentation
{
    public class WriteLineLogger : Logger
    {
        readonly LogLevel[] _allowedLevels;
        readonly Action<string> _writeAction;
        readonly bool _showTimestamp;
        readonly Func<DateTimeOffset> _timestampGenerator;

        public WriteLineLogger(LogLevel allowedLevels, Action<string> writeAction, bool showTimestamp = false, Func<DateTimeOffset> timestampGenerator = null)
        {
            _allowedLevels = Split(allowedLevels);
            _writeAction = writeAction;
            _showTimestamp = showTimestamp;
            _timestampGenerator = timestampGenerator ?? (() => DateTimeOffset.Now);
        }

        public override void Write(LogLevel level, string message)
        {
            // A request matching several allowed levels writes one line per level, each shaped
            // like "[ERROR] message" with an optional leading timestamp.
            foreach (LogLevel acceptedLevel in AcceptedLevels(level, _allowedLevels))
            {
                // The timestamp uses the default string form of the generator's DateTimeOffset.
                string stamp = _showTimestamp ? (_timestampGenerator()) + " " : "";
                _writeAction(stamp + "[" + acceptedLevel.ToString().ToUpper() + "] " + message);
            }
        }
    }
}
