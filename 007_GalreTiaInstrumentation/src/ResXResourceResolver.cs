/*
 * Looks a key up across several resource managers built from the given types and returns the first
 * non-null string, formatted when formatting is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;

namespace GalreTia.Instrumentation
{
    public class ResXResourceResolver : IResourceResolver
    {
        readonly IReadOnlyList<ResourceManager> _resources;
        readonly bool _formatResults;

        public ResXResourceResolver(IEnumerable<Type> resourceTypes, bool formatResults = true)
        {
            _resources = resourceTypes.Select(x => new ResourceManager(x)).ToList();
            _formatResults = formatResults;
        }

        public string Resolve(ResourceInfo info)
        {
            if (info == null)
            {
                return null;
            }

            // The order of the types sets precedence: an earlier type wins when several define the
            // key. If none defines it, the key itself is returned.
            foreach (ResourceManager resource in _resources)
            {
                string result = resource.GetString(info.Key);

                if (result != null)
                {
                    return result.FormatIfTrue(_formatResults, info.FormatArguments);
                }
            }

            return info.Key.FormatIfTrue(_formatResults, info.FormatArguments);
        }
    }
}
