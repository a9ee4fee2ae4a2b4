/*
 * Declares a progress reporter updated by an integer value, a label or both, then finished.
 */
namespace GalreTia.Instrumentation
{
    public interface IProgressTool
    {
        void Update(int newValue);
        void Update(ResourceInfo newLabel);
        void Update(int newValue, ResourceInfo newLabel);
        void Finish();
    }
}
