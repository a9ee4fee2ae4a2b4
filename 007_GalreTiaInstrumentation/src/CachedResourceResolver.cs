/*
 * Wraps another resolver with a fixed-size cache of its raw results, keyed by resource key.
 * Lookups and inserts share one lock over two parallel arrays. The inner resolver runs outside the
 * lock. The cached or freshly resolved string is then formatted with the request's own arguments.
 */
using System;

namespace GalreTia.Instrumentation
{
    public class CachedResourceResolver : IResourceResolver
    {
        readonly int _size;
        readonly IResourceResolver _worker;
        readonly object _lock = new object();

        /// <summary>
        /// Parallel arrays: slot i of _keys pairs with slot i of _values.
        /// </summary>
        readonly string[] _keys;
        readonly string[] _values;
        /// <summary>
        /// Next slot to overwrite; it wraps at _size, so with size 3 the keys a, b and c fill slots
        /// 0 to 2 and a fourth key replaces a.
        /// </summary>
        int _index;

        public CachedResourceResolver(IResourceResolver worker, int size = 10)
        {
            _worker = worker;
            _size = size;
            _keys = new string[_size];
            _values = new string[_size];
        }

        public string Resolve(ResourceInfo info)
        {
            // This lookup runs under the lock. A key that was never added matches an empty slot
            // only when it is null.
            int foundIndex;
            string cachedValue = null;
            lock (_lock)
            {
                foundIndex = Array.IndexOf(_keys, info.Key);
                if (foundIndex >= 0)
                {
                    cachedValue = _values[foundIndex];
                }
            }
            if (foundIndex >= 0)
            {
                return string.Format(cachedValue, info.FormatArguments);
            }

            string result = _worker.Resolve(info);
            AddToCache(info.Key, result);

            return string.Format(result, info.FormatArguments);
        }

        private void AddToCache(string key, string value)
        {
            lock (_lock)
            {
                _keys[_index] = key;
                _values[_index] = value;
                _index++;
                _index %= _size;
            }
        }
    }
}
