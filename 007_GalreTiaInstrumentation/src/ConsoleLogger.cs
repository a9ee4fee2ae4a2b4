/*
 * Writes each accepted log line to standard output through the shared line-writing logger.
 */
using System;

namespace GalreTia.Instrumentation
{
    public class ConsoleLogger : WriteLineLogger
    {
        public ConsoleLogger(LogLevel allowedLevels, bool showTimestamp = false) : base(allowedLevels, Console.WriteLine, showTimestamp)
        {
        }
    }
}
