/*
 * Exception that carries only a message, with no extra data or inner exception.
 */
namespace GalreTia
{
    using System;
    public class GenericTypeArgumentException : Exception
    {
        public GenericTypeArgumentException(string message) : base(message) { }
    }
}
