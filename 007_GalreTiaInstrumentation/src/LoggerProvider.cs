/*
 * Keeps named loggers in a dictionary guarded by one lock. Add requires a new name and Replace
 * requires an existing one. Get returns a stored logger or asks the factory to create one, caching
 * any non-null result under that name.
 */
using System;
using System.Collections.Generic;

namespace GalreTia.Instrumentation
{
    public class LoggerProvider : ILoggerProvider
    {
        readonly object _lock = new object();
        readonly Func<string, ILogger> _factory;
        readonly Dictionary<string, ILogger> _dictionary = new Dictionary<string, ILogger>();
    
        public LoggerProvider(Func<string, ILogger> factory = null)
        {
            // Without a factory, Get returns null for every name that was not added.
            factory = factory ?? (_ => null);
            _factory = factory;
        }

        public void Add(string name, ILogger logger)
        {
            // An empty name or a null logger is ignored silently rather than raising an error.
            if (string.IsNullOrEmpty(name) || logger == null)
            {
                return;
            }

            lock (_lock)
            {
                if (_dictionary.ContainsKey(name))
                {
                    throw new ArgumentException("name exists, use replace or use other name");
                }

                _dictionary[name] = logger;
            }
        }

        public void Replace(string name, ILogger logger)
        {
            if (string.IsNullOrEmpty(name) || logger == null)
            {
                return;
            }

            lock (_lock)
            {
                if (!_dictionary.ContainsKey(name))
                {
                    throw new ArgumentException("name doesn't exist, use add instead");
                }

                _dictionary[name] = logger;
            }
        }

        public void Remove(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            lock (_lock)
            {
                _dictionary.Remove(name);
            }
        }

        public ILogger Get(string name)
        {
            lock (_lock)
            {
                ILogger logger;
                // A null name makes the dictionary lookup throw ArgumentNullException.
                if (_dictionary.TryGetValue(name, out logger))
                {
                    return logger;
                }

                // The factory runs inside the lock, so concurrent Get calls for one name create at
                // most one logger.
                logger = _factory(name);

                if (logger == null)
                {
                    return null;
                }

                _dictionary[name] = logger;

                return logger;
            }
        }
    }
}
