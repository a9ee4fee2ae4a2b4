/*
 * Adapts a log4net logger to the library's ILogger, mapping each LogLevel to a log4net Level and
 * forwarding the message with no exception attached.
 */
using log4net.Core;
using System;

namespace GalreTia.Instrumentation.Log4Net
{
    public class Logger : ILogger
    {
        private readonly log4net.Core.ILogger _log4NetLogger;

        /// <summary>
        /// Rejects null up front so later writes cannot fail on a missing logger.
        /// </summary>
        public Logger(log4net.Core.ILogger log4NetLogger)
        {
            if (log4NetLogger == null)
            {
                throw new ArgumentNullException(nameof(log4NetLogger));
            }

            _log4NetLogger = log4NetLogger;
        }

        /// <summary>
        /// Dispatches to the per-level methods; LogLevel values outside the six handled cases throw
        /// ArgumentOutOfRangeException rather than being dropped.
        /// </summary>
        public void Write(LogLevel level, string message)
        {
            switch (level)
            {
                case LogLevel.Trace:
                    Trace(message);
                    break;

                case LogLevel.Debug:
                    Debug(message);
                    break;

                case LogLevel.Info:
                    Info(message);
                    break;

                case LogLevel.Warn:
                    Warn(message);
                    break;

                case LogLevel.Error:
                    Error(message);
                    break;

                case LogLevel.Critical:
                    Critical(message);
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(level), level, null);
            }
        }

        private void LogMessage(Level level, string message)
        {
            // Passing typeof(Logger) as the declaring type lets log4net skip this wrapper's frames
            // when it resolves caller location information.
            _log4NetLogger.Log(typeof(Logger), level, message, null);
        }

        public void Trace(string message) => LogMessage(Level.Trace, message);
        public void Debug(string message) => LogMessage(Level.Debug, message);
        public void Info(string message) => LogMessage(Level.Info, message);
        public void Warn(string message) => LogMessage(Level.Warn, message);
        public void Error(string message) => LogMessage(Level.Error, message);
        /// <summary>
        /// log4net has no level named Critical, so it maps to Fatal.
        /// </summary>
        public void Critical(string message) => LogMessage(Level.Fatal, message);
    }
}
