/*
 * Contract for pushing buffered output to its destination.
 */
namespace GalreTia.Instrumentation
{
    public interface IFlushHelper
    {
        void Flush();
    }
}
