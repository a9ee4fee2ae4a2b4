/*
 * Contract for appending a line to a named file, plus flushing.
 */
namespace GalreTia.Instrumentation
{
    public interface IFileHelper : IFlushHelper
    {
        void AppendLine(string fileName, string message);
    }
}
