/*
 * Declares a sink that receives ProgressState values, each a percentage with a label.
 */
namespace GalreTia.Instrumentation
{
    public interface IProgress
    {
        void Report(ProgressState value);
    }
}
