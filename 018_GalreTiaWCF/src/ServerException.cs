/*
 * Exceptions that carry a typed detail object and rethrow themselves as a WCF FaultException of
 * that type; the non-generic base lets one catch block handle any detail type.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;


namespace GalreTia.WCF
{
    public abstract class ServerException : Exception
    {
        public abstract void ThrowFaultException();

        /// <summary>
        /// Internal constructors keep subclasses inside this assembly.
        /// </summary>
        internal ServerException()
        {
        }

        internal ServerException(string message)
            : base(message)
        {
        }

        internal ServerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        internal ServerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }


    }


    public class ServerException<TDetail> : ServerException  where TDetail : new()
    {
        public TDetail Details { get; set; }
        

        public ServerException(TDetail det)
        {
            Details = det;
        }

        public ServerException(TDetail det, string msg) : base(msg)
        {
            Details = det;
        }

        public override string ToString()
        {
            return Details.ToString();
        }

        public override void ThrowFaultException()
        {
            // The fault reason is the detail's own text, not the message given to the constructor.
            throw new FaultException<TDetail>(Details, ToString());
        }
    }
}
