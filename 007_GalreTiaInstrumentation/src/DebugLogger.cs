namespace GalreTia.Instrumentation
{
    public class DebugLogger : WriteLineLogger
    {
        /// <summary>
        /// Filters and formats like any logger, but discards the output.
        /// </summary>
        public DebugLogger(LogLevel allowedLevels, bool showTimestamp = false) : base(allowedLevels, s => { }, showTimestamp)
        {
        }
    }
}
