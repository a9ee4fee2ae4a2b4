/*
 * Produces Guids from an increasing counter that starts at 1 by default. The lock makes the read
 * and the increment one step, so concurrent callers on one instance get distinct counter values.
 */
using System;
using GalreTia.Convert;

namespace GalreTia.Random
{
    public class SequentialGuidGenerator : IGuidGenerator
    {
        private long _next;
        private readonly object _nextLock = new object();

        public SequentialGuidGenerator(long startValue = 1L)
        {
            _next = startValue;
        }

        public Guid Create()
        { 
            lock( _nextLock )
            {
                return (_next++).ToGuid();
            }
        }
    }
}
