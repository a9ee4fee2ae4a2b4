/*
 * Holds a resource key with format arguments for IResourceResolver.Resolve; the params array is
 * stored as passed, not copied.
 */
namespace GalreTia.Instrumentation
{
    public class ResourceInfo
    {
        public ResourceInfo(string key, params object[] formatArguments)
        {
            this.Key = key;
            this.FormatArguments = formatArguments;
        }

        public string Key { get; }

        public object[] FormatArguments { get; }
    }
}
