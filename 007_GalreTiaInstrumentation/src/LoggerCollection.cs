/*
 * Fans each log call out to every logger given at construction, in array order, and each logger
 * applies its own level filtering.
 */
using GalreTia.Linq;
using System.Linq;

namespace GalreTia.Instrumentation
{
    public class LoggerCollection : Logger
    {
        readonly ILogger[] _loggers;

        public LoggerCollection(params ILogger[] loggers)
        {
            _loggers = loggers;
        }

        public override void Write(LogLevel level, string message)
        {
            // A null or empty logger list turns writing into a no-op.
            if (_loggers.IsNullOrEmpty())
            {
                return;
            }

            var filteredLoggers = from logger in _loggers
                                  select logger;

            foreach (ILogger logger in filteredLoggers)
            {
                logger.Write(level, message);
            }
        }
    }
}
