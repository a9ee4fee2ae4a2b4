/*
 * Resolves a key by looking it up in a supplied dictionary, falling back to the key text itself,
 * and formats either result with the request's arguments when formatting is enabled.
 */
using System.Collections.Generic;

namespace GalreTia.Instrumentation
{
    public class DictionaryResourceResolver : IResourceResolver
    {
        readonly IDictionary<string, string> _dictionary;
        readonly bool _formatResults;

        public DictionaryResourceResolver(IDictionary<string, string> dictionary, bool formatResults = true)
        {
            _dictionary = dictionary;
            _formatResults = formatResults;
        }

        public string Resolve(ResourceInfo info)
        {
            if (info == null)
            {
                return null;
            }

            // A null dictionary behaves like an empty one, so the key itself is returned as the
            // text.
            if (_dictionary == null || !_dictionary.ContainsKey(info.Key))
            {
                return info.Key.FormatIfTrue(_formatResults, info.FormatArguments);
            }

            return _dictionary[info.Key].FormatIfTrue(_formatResults, info.FormatArguments);
        }
    }
}
