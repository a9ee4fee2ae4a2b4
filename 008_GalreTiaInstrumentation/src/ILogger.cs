/*
 * Declares a logging contract: one Write method taking a LogLevel, plus one shortcut per severity.
 */
namespace GalreTia.Instrumentation
{
    public interface ILogger
    {
        void Write(LogLevel level, string message);

        void Trace(string message);

        void Debug(string message);

        void Info(string message);

        void Warn(string message);

        void Error(string message);

        void Critical(string message);
    }
}
