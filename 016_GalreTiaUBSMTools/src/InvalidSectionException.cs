/*
 * Defines a serializable exception type that carries an optional message and inner exception,
 * passing both to the base Exception.
 */
using System;
using System.Runtime.Serialization;

namespace GalreTia.UBSM.Tools
{
    [Serializable]
    public class InvalidSectionException : Exception
    {
        public InvalidSectionException() { }
        public InvalidSectionException(string message) : base(message) { }
        public InvalidSectionException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// Used during deserialization to rebuild the exception from stored data.
        /// </summary>
        protected InvalidSectionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
