/*
 * Null-tolerant logging helpers: each severity shortcut funnels into WriteOrSkip, which drops the
 * message when the logger is null, the skip flag is set or the message is empty. The exception
 * overloads log the message at Error and the stack trace at Trace.
 */
namespace GalreTia.Instrumentation
{
    public static class LoggerExtension
    {
        public static void WriteOrSkip(this ILogger logger, LogLevel logLevel, string message, bool alwaysSkip = false)
        {
            // The null check comes first, so a null logger is never dereferenced; for example, an
            // empty message sent to a valid logger writes nothing.
            if (logger is null
                || alwaysSkip
                || string.IsNullOrEmpty(message)) { return; }

            logger.Write(logLevel, message);
        }

        public static void TraceOrSkip(this ILogger logger, string message, bool alwaysSkip = false)
            => logger.WriteOrSkip(LogLevel.Trace, message, alwaysSkip);

        public static void DebugOrSkip(this ILogger logger, string message, bool alwaysSkip = false)
            => logger.WriteOrSkip(LogLevel.Debug, message, alwaysSkip);

        public static void InfoOrSkip(this ILogger logger, string message, bool alwaysSkip = false)
            => logger.WriteOrSkip(LogLevel.Info, message, alwaysSkip);

        public static void WarnOrSkip(this ILogger logger, string message, bool alwaysSkip = false)
            => logger.WriteOrSkip(LogLevel.Warn, message, alwaysSkip);

        public static void ErrorOrSkip(this ILogger logger, string message, bool alwaysSkip = false)
            => logger.WriteOrSkip(LogLevel.Error, message, alwaysSkip);

        public static void CriticalOrSkip(this ILogger logger, string message, bool alwaysSkip = false)
            => logger.WriteOrSkip(LogLevel.Critical, message, alwaysSkip);

        /// <summary>
        /// The two writes are checked separately, so an empty stack trace is dropped while the
        /// message is still logged at Error.
        /// </summary>
        public static void ErrorOrSkip(this ILogger logger, string message, string stackTrace)
        {
            logger.ErrorOrSkip(message);
            logger.TraceOrSkip(stackTrace);
        }

        public static void ErrorOrSkip(this ILogger logger, System.Exception exception)
        {
            // A null exception logs nothing, and an exception that was never thrown has a null
            // StackTrace, so only its Message is written.
            if (exception is null) { return; }

            logger.ErrorOrSkip(exception.Message, exception.StackTrace);
        }

        public static void LogMemberNameOrSkip(this ILogger logger, string callerMemberName, bool alwaysSkip = false)
            => logger.DebugOrSkip(callerMemberName, alwaysSkip);
    }
}
