/*
 * Base logger: each level-named method forwards to Write, and the helpers let subclasses turn a
 * flag combination into single levels.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalreTia.Instrumentation
{
    public abstract class Logger : ILogger
    {
        public abstract void Write(LogLevel level, string message);
        /// <summary>
        /// Returns every declared level whose bits are all set in the given value, so a combination
        /// of the Info and Error flags yields both.
        /// </summary>
        protected static LogLevel[] Split(LogLevel logLevels) => (from LogLevel l in Enum.GetValues(typeof(LogLevel)) where (logLevels & l) == l select l).ToArray();
        /// <summary>
        /// Keeps the allowed levels that are also set in the request and drops None, so a request
        /// outside the allowed set yields nothing.
        /// </summary>
        protected static IEnumerable<LogLevel> AcceptedLevels(LogLevel requested, LogLevel[] allowedLevels) => allowedLevels.Where(l => (requested & l) == l).Where(l => l != LogLevel.None);

        public void Trace(string message) => Write(LogLevel.Trace, message);
        public void Debug(string message) => Write(LogLevel.Debug, message);
        public void Info(string message) => Write(LogLevel.Info, message);
        public void Warn(string message) => Write(LogLevel.Warn, message);
        public void Error(string message) => Write(LogLevel.Error, message);
        public void Critical(string message) => Write(LogLevel.Critical, message);
    }
}
