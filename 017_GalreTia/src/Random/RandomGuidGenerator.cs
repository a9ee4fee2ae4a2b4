/*
 * Creates a new random Guid on each call through Guid.NewGuid.
 */
using System;

namespace GalreTia.Random
{
    public class RandomGuidGenerator : IGuidGenerator
    {
        public Guid Create()
        {
            return Guid.NewGuid();
        }
    }
}
