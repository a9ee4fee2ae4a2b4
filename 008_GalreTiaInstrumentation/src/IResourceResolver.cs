/*
 * Declares a resolver that turns a ResourceInfo key and its arguments into a string.
 */
namespace GalreTia.Instrumentation
{
    public interface IResourceResolver
    {
        string Resolve(ResourceInfo info);
    }
}
