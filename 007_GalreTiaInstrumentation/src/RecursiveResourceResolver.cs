/*
 * Resolves format arguments that are themselves resource requests before resolving the outer
 * request, so nested messages compose.
 */
using System.Linq;

namespace GalreTia.Instrumentation
{
    public class RecursiveResourceResolver : IResourceResolver
    {
        readonly IResourceResolver _worker;

        public RecursiveResourceResolver(IResourceResolver worker)
        {
            _worker = worker;
        }

        public string Resolve(ResourceInfo info)
        {
            if (info == null)
            {
                return null;
            }

            if (info.FormatArguments == null || info.FormatArguments.Length == 0)
            {
                return _worker.Resolve(info);
            }

            // Nested requests are resolved depth-first by this same method, and other arguments
            // pass through unchanged. A new request carrying the resulting values then goes to the
            // inner resolver.
            var ra = info.FormatArguments.Select(fa =>
            {
                if (fa is ResourceInfo ri)
                {
                    return Resolve(ri);
                }

                return fa;
            }).ToArray();

            return _worker.Resolve(new ResourceInfo(info.Key, ra));
        }
    }
}
