using System;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using GalreTia.Instrumentation;

namespace GalreTia.WCF
{
    /// <summary>
    /// Use this class as the base class for all service implementations (IService) to get
    /// request logging and the translation of errors into faults.
    /// </summary>
    public abstract class ServiceBase
    {
        /// <summary>
        /// Saves the logger instance used by the log functions.
        /// </summary>
        /// <param name="logger"></param>
        protected ServiceBase(ILogger logger)
        {
            _logger = logger;
        }


        private void LogDebug(string message)
        {
            _logger.DebugOrSkip(message, false);
        }


        private void LogError(string message, string stackTrace)
        {
            _logger.ErrorOrSkip(message, stackTrace);
        }


        /// <summary>
        /// Choose this method to handle a service request or action that does not have any return values.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="methodName"></param>
        /// <param name="traceInfo"></param>
        protected void ServiceRequest(Action a, [CallerMemberName] string methodName = "", bool traceInfo = true)
        {
            if (traceInfo)
            {
                // methodName defaults to the calling member's name through CallerMemberName.
                LogDebug(methodName);
            }

            try
            {
                a.Invoke();
            }
            catch (FaultException e)
            {
                // FaultException derives from CommunicationException, so this handler must stay
                // ahead of the CommunicationException one or faults would be swallowed as offline.
                var fault = e.CreateMessageFault();

                if (fault.HasDetail)
                {
                    var reader = fault.GetReaderAtDetailContents();

                    // Only ExceptionDetail faults are logged here; faults with other detail types
                    // are rethrown without a log entry.
                    if (reader.Name == "ExceptionDetail")
                    {
                        var eDetail = fault.GetDetail<System.ServiceModel.ExceptionDetail>();
                        // Goes one level down: the inner exception if present, otherwise the
                        // detail itself.
                        var detail = eDetail.InnerException ?? eDetail;
                        LogError(detail.Message, detail.StackTrace);
                    }

                }
                else
                {
                    LogError(e.Message, e.StackTrace);
                }
     
                // Rethrows the same fault so callers receive the original detail and reason.
                throw;
            }
            catch (CommunicationException)
            {
                // Swallowed, so the request returns normally with no fault.
                LogDebug("The service is offline");
            }
            catch (ServerException e)
            {
                LogError(e.Message, e.StackTrace);
                // cannot return a typed Fault Exception because this returns a non-generic function and Server Exception
                //can be of multiple types so is not type constrainted to any particular exception
                e.ThrowFaultException();
            }
            catch (Exception e)
            {
                LogError(e.Message, e.StackTrace);
                // Only the message reaches the caller; the stack trace stays in the log.
                throw new FaultException(e.Message);
            }
        }


        /// <summary>
        /// Choose this method to handle service requests that return a value.
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="f"></param>
        /// <param name="methodName"></param>
        /// <param name="traceInfo"></param>
        /// <returns></returns>
        protected virtual TResult ServiceRequest<TResult>(Func<TResult> f, [CallerMemberName] string methodName = "",
            bool traceInfo = true)
        {
            if (traceInfo)
            {
                LogDebug(methodName);
            }


            // Starts as the default value, e.g. null for a reference type or 0 for int.
            var result = default(TResult);

            try
            {
                result = f.Invoke();
            }
            catch (FaultException e)
            {
                var fault = e.CreateMessageFault();

                if (fault.HasDetail)
                {
                    var reader = fault.GetReaderAtDetailContents();

                    if (reader.Name == "ExceptionDetail")
                    {
                        var eDetail = fault.GetDetail<System.ServiceModel.ExceptionDetail>();
                        var detail = eDetail.InnerException ?? eDetail;
                        LogError(detail.Message, detail.StackTrace);
                    }

                }
                else
                {
                    LogError(e.Message, e.StackTrace);
                }

                // Same rethrow as the void overload.
                throw;
            }
            catch (CommunicationException e)
            {
                // Reported as a fault so the caller does not mistake default(TResult) for a result.
                LogError("The service is offline: " + e.Message, e.StackTrace);
                throw new FaultException(e.Message);
            }
            catch (ServerException e)
            {
                LogError(e.Message, e.StackTrace);
                // cannot return a typed Fault Exception because Server Exception
                //can be of multiple types so is not type constrainted to any particular exception
                e.ThrowFaultException();
            }
            catch (Exception e)
            {
                LogError(e.Message, e.StackTrace);
                throw new FaultException(e.Message);
            }

            return result;
        }


        private ILogger _logger;
    }
}
