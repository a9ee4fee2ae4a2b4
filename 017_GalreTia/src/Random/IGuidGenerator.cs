/*
 * Declares a source of new Guid values through Create.
 */
using System;

namespace GalreTia.Random
{
    public interface IGuidGenerator
    {
        Guid Create();
    }
}
