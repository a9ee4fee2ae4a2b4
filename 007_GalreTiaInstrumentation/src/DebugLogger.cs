namespace GalreTia.Instrumentation
{
    public class DebugLogger : WriteLineLogger
    {
        /// <summary>
        /// Sends each accepted line to the debug output.
        /// </summary>
        public DebugLogger(LogLevel allowedLevels, bool showTimestamp = false) : base(allowedLevels, s => System.Diagnostics.Debug.WriteLine(s), showTimestamp)
        {
        }
    }
}
