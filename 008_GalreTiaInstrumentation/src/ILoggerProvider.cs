/*
 * Declares a lookup that returns an ILogger for a given name.
 */
namespace GalreTia.Instrumentation
{
    public interface ILoggerProvider
    {
        ILogger Get(string name);
    }
}
