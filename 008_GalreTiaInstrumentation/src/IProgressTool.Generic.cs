/*
 * Extends IProgressTool so that enum members can be given as step values, optionally with a label.
 */
namespace GalreTia.Instrumentation
{
    public interface IProgressTool<in TEnum> : IProgressTool where TEnum : System.Enum
    {
        void Update(TEnum newValue);

        void Update(TEnum newValue, ResourceInfo newLabel);
    }
}
