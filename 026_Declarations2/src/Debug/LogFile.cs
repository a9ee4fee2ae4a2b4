//Neutral
using System;
using System.IO;

namespace Declarations2.Debug
{
    /// <summary>
    /// A class for a simple log file
    /// </summary>
    public class LogFile
    {
        /// <example>
        /// One could define logging methods for various levels of debug
        /// information, say levels 1-3 like this: Logging = (LogFileLevel ge 1)
        /// </example>
        public const Boolean AllowLogging = true;

        /// <summary>
        /// Path of the log file.
        /// </summary>
        public String Path { get; set; }

        /// <summary>
        /// The body is empty, so nothing is written whatever Path, addNow or append hold.
        /// </summary>
        public void WriteLine(String ln, Boolean addNow = false, Boolean append = true)
        {
        }

        /// <summary>
        /// Also empty: none of lns is written and Path is never read.
        /// </summary>
        public void WriteLines(String[] lns, Boolean append = true)
        {
        }
    }
}
