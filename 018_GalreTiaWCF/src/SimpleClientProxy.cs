/*
 * Wraps a generated WCF client type so that each call runs on a new proxy, which is opened,
 * optionally given custom outgoing message headers, and then closed or aborted. The constructor
 * chooses the arguments for the client constructor from an endpoint configuration name and a
 * remote address. The four request methods (sync and async, with or without a result) share one
 * flow: log the caller name, build the proxy, run the delegate, and on a caught failure log it and
 * raise ErrorReceived instead of rethrowing. Callers get default(TResult) when a call fails, so
 * they must subscribe to ErrorReceived to learn of errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using System.Xml;
using GalreTia.Instrumentation;
using static GalreTia.Instrumentation.LoggerExtension;

namespace GalreTia.WCF
{
    /// <summary>
    /// TClient needs a parameterless constructor for the new() constraint, and also constructors
    /// that match _proxyArgs, because Activator.CreateInstance picks a constructor by those
    /// arguments.
    /// </summary>
    public class SimpleClientProxy<TClient, TChannel>
        where TClient : ClientBase<TChannel>, new()
        where TChannel : class
    {
        /// <summary>
        /// Maps header name to value; when null, no OperationContextScope is created and the
        /// delegate runs directly.
        /// </summary>
        private readonly Dictionary<string, string> _messageHeaders;
        private readonly ILogger _logger;
        private readonly string _configurationName;
        private readonly string _remoteAddress;
        /// <summary>
        /// Arguments for the TClient constructor: null selects the parameterless constructor, one
        /// element the endpoint-name overload, two the name-plus-address overload.
        /// </summary>
        private readonly object[] _proxyArgs;

        /// <summary>
        /// A public delegate field rather than an event, so assigning with = replaces any handlers
        /// already attached.
        /// </summary>
        public EventHandler<ErrorEventArgs> ErrorReceived;

        /// <summary>
        /// Null or empty strings count as unset. A remote address is used only together with a
        /// configuration name; for example, name "" with address "X" leaves _proxyArgs null.
        /// </summary>
        public SimpleClientProxy(ILogger logger, string endpointConfigName = "", string remoteAddress = "", Dictionary<string, string> headers = null)
        {
            _logger = logger;
            _configurationName = endpointConfigName;
            _remoteAddress = remoteAddress;
            _messageHeaders = headers;

            if (!string.IsNullOrEmpty(_configurationName))
            {
                _proxyArgs = new object[] { _configurationName };

                if (!string.IsNullOrEmpty(_remoteAddress))
                {
                    _proxyArgs = new object[] { _configurationName, _remoteAddress };
                }
            }
        }

        /// <summary>
        /// methodName defaults to the calling member through CallerMemberName; logMethodName is
        /// passed negated as DebugOrSkip's second argument.
        /// </summary>
        public void ServiceRequest(Action<TClient> a, [CallerMemberName] string methodName = "", bool logMethodName = true)
        {
            _logger.DebugOrSkip(methodName, !logMethodName);

            // Created outside the try, so a failure while building the proxy reaches the caller
            // directly, without logging or ErrorReceived.
            TClient proxy = (TClient)Activator.CreateInstance(typeof(TClient), _proxyArgs);

            // Only this overload sets a 15-minute operation timeout; the other three keep the
            // timeout from the binding.
            proxy.InnerChannel.OperationTimeout = TimeSpan.FromMinutes(15);

            try
            {
                try
                {
                    proxy.Open();
                    if (_messageHeaders == null)
                    {
                        a(proxy);
                    }
                    else
                    {
                        // The scope makes this channel's context current, so headers added below
                        // travel with the calls the delegate makes while the scope is still open.
                        using (var scope = new OperationContextScope(proxy.InnerChannel))
                        {
                            foreach (KeyValuePair<string, string> item in _messageHeaders)
                            {
                                // Each header is created with an empty namespace and carries the
                                // value string as its body.
                                OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader(item.Key, "", item.Value));
                            }

                            a(proxy);
                        }
                    }
                }
                catch (FaultException fex)
                {
                    // Abort tears the channel down at once, without the closing handshake that
                    // Close would attempt.
                    proxy.Abort();

                    MessageFault messageFault = fex.CreateMessageFault();

                    // Only a detail whose root element is ExceptionDetail gets logged; a detail of
                    // any other type reaches the caller only through ErrorReceived.
                    if (messageFault.HasDetail == true)
                    {
                        XmlReader reader = messageFault.GetReaderAtDetailContents();
                        if (reader.Name == "ExceptionDetail")
                        {
                            ExceptionDetail detail = messageFault.GetDetail<ExceptionDetail>();
                            // Logs the first inner exception when one exists, otherwise the detail
                            // itself; deeper nesting is not followed.
                            _logger.ErrorOrSkip((detail.InnerException ?? detail).Message, (detail.InnerException ?? detail).StackTrace);
                        }
                    }
                    else
                    {
                        // A fault that has no detail is logged as the exception as a whole.
                        _logger.ErrorOrSkip(fex);
                    }

                    OnException(fex);
                }
                catch (EndpointNotFoundException ex)
                {
                    // Unlike the other cases, this one is not logged; it is only reported through
                    // ErrorReceived.
                    proxy.Abort();
                    OnException(ex);
                }
                catch (Exception ex)
                {
                    proxy.Abort();
                    _logger.ErrorOrSkip(ex);
                    OnException(ex);
                }
            }
            finally
            {
                // Close is skipped for a faulted channel; every other state, including the state
                // left after Abort, reaches Close.
                if (proxy.InnerChannel.State != CommunicationState.Faulted)
                {
                    proxy.Close();
                }
            }
        }

        /// <summary>
        /// Same flow as the action overload, but returns f's result. On a caught failure it returns
        /// default(TResult), for example null or 0, which is indistinguishable from a real default
        /// without ErrorReceived.
        /// </summary>
        public TResult ServiceRequest<TResult>(Func<TClient, TResult> f, [CallerMemberName] string methodName = "", bool logMethodName = true)
        {
            _logger.DebugOrSkip(methodName, !logMethodName);

            TClient proxy = (TClient)Activator.CreateInstance(typeof(TClient), _proxyArgs);

            // Preset so the return below has a value when f throws or is never reached.
            TResult result = default(TResult);

            try
            {
                proxy.Open();
                if (_messageHeaders == null)
                {
                    result = f(proxy);
                }
                else
                {
                    using (var scope = new OperationContextScope(proxy.InnerChannel))
                    {
                        foreach (KeyValuePair<string, string> item in _messageHeaders)
                        {
                            OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader(item.Key, "", item.Value));
                        }

                        result = f(proxy);
                    }
                }
            }
            catch (FaultException fex)
            {
                // Abort runs before the fault is inspected, so logging uses only the exception
                // object and not the channel.
                proxy.Abort();

                MessageFault messageFault = fex.CreateMessageFault();

                if (messageFault.HasDetail == true)
                {
                    XmlReader reader = messageFault.GetReaderAtDetailContents();
                    if (reader.Name == "ExceptionDetail")
                    {
                        ExceptionDetail detail = messageFault.GetDetail<ExceptionDetail>();
                        _logger.ErrorOrSkip((detail.InnerException ?? detail).Message, (detail.InnerException ?? detail).StackTrace);
                    }
                }
                else
                {
                    _logger.ErrorOrSkip(fex);
                }

                OnException(fex);
            }
            catch (EndpointNotFoundException ex)
            {
                proxy.Abort();
                OnException(ex);
            }
            catch (Exception ex)
            {
                proxy.Abort();
                _logger.ErrorOrSkip(ex);
                OnException(ex);
            }
            finally
            {
                // Runs before the return, so the proxy is already closed or aborted when the
                // result reaches the caller.
                if (proxy.InnerChannel.State != CommunicationState.Faulted)
                {
                    proxy.Close();
                }
            }

            return result;
        }


        /// <summary>
        /// Because the task is awaited, the finally, and so Close, runs only after it completes,
        /// and exceptions from the task go through the same catches.
        /// </summary>
        public async Task ServiceRequestAsync(Func<TClient, Task> t, [CallerMemberName] string methodName = "", bool logMethodName = true)
        {
            _logger.DebugOrSkip(methodName, !logMethodName);

            TClient proxy = (TClient)Activator.CreateInstance(typeof(TClient), _proxyArgs);

            try
            {
                proxy.Open();
                if (_messageHeaders == null)
                {
                    // Exceptions thrown before the delegate's first await, and faults of the
                    // returned task, both land in the catches below.
                    await t(proxy);
                }
                else
                {
                    using (var scope = new OperationContextScope(proxy.InnerChannel))
                    {
                        foreach (KeyValuePair<string, string> item in _messageHeaders)
                        {
                            OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader(item.Key, "", item.Value));
                        }

                        // The header scope stays open until the awaited task finishes.
                        await t(proxy);
                    }
                }
            }
            catch (FaultException fex)
            {
                proxy.Abort();

                MessageFault messageFault = fex.CreateMessageFault();

                if (messageFault.HasDetail == true)
                {
                    XmlReader reader = messageFault.GetReaderAtDetailContents();
                    if (reader.Name == "ExceptionDetail")
                    {
                        ExceptionDetail detail = messageFault.GetDetail<ExceptionDetail>();
                        _logger.ErrorOrSkip((detail.InnerException ?? detail).Message, (detail.InnerException ?? detail).StackTrace);
                    }
                }
                else
                {
                    _logger.ErrorOrSkip(fex);
                }
                // Raised after logging, so handlers see the exception once the error has already
                // been recorded.
                OnException(fex);
            }
            catch (EndpointNotFoundException ex)
            {
                proxy.Abort();
                OnException(ex);
            }
            catch (Exception ex)
            {
                proxy.Abort();
                _logger.ErrorOrSkip(ex);
                OnException(ex);
            }
            finally
            {
                if (proxy.InnerChannel.State != CommunicationState.Faulted)
                {
                    proxy.Close();
                }
            }

        }

        /// <summary>
        /// Async counterpart of the result overload; a caught failure yields a completed task
        /// holding default(TResult), not a faulted task.
        /// </summary>
        public async Task<TResult> ServiceRequestAsync<TResult>(Func<TClient, Task<TResult>> f, [CallerMemberName] string methodName = "", bool logMethodName = true)
        {
            _logger.DebugOrSkip(methodName, !logMethodName);

            TClient proxy = (TClient)Activator.CreateInstance(typeof(TClient), _proxyArgs);

            // Stays default unless the awaited call finishes without an exception.
            TResult result = default(TResult);

            try
            {
                proxy.Open();
                if (_messageHeaders == null)
                {
                    result = await f(proxy);
                }
                else
                {
                    using (var scope = new OperationContextScope(proxy.InnerChannel))
                    {
                        foreach (KeyValuePair<string, string> item in _messageHeaders)
                        {
                            OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader(item.Key, "", item.Value));
                        }

                        result = await f(proxy);
                    }
                }
            }
            catch (FaultException fex)
            {
                proxy.Abort();

                MessageFault messageFault = fex.CreateMessageFault();

                if (messageFault.HasDetail == true)
                {
                    XmlReader reader = messageFault.GetReaderAtDetailContents();
                    if (reader.Name == "ExceptionDetail")
                    {
                        ExceptionDetail detail = messageFault.GetDetail<ExceptionDetail>();
                        _logger.ErrorOrSkip((detail.InnerException ?? detail).Message, (detail.InnerException ?? detail).StackTrace);
                    }
                }
                else
                {
                    _logger.ErrorOrSkip(fex);
                }

                OnException(fex);
            }
            catch (EndpointNotFoundException ex)
            {
                // Endpoint failures, as in the other overloads, are aborted and reported without
                // being logged.
                proxy.Abort();
                OnException(ex);
            }
            catch (Exception ex)
            {
                proxy.Abort();
                _logger.ErrorOrSkip(ex);
                OnException(ex);
            }
            finally
            {
                // Same rule as the other overloads: Close runs for any state except Faulted.
                if (proxy.InnerChannel.State != CommunicationState.Faulted)
                {
                    proxy.Close();
                }
            }

            // Either f's awaited result or the default set above.
            return result;
        }


        /// <summary>
        /// Shared by all four request methods; when nothing is attached the null-conditional call
        /// does nothing, so the exception goes no further.
        /// </summary>
        void OnException(Exception ex)
        {
            ErrorReceived?.Invoke(this, new ErrorEventArgs(ex));
        }
    }
}
