using System;
using GalreTia.Gateway.Client.Services;
using GalreTia.Gateway.Contracts.Remoting;
using GalreTia.Remoting;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// The process-wide connection to the gateway server: the proxy that runs the requests, the
    /// callback sink the server sends messages and faults to, and a direct server reference.
    /// Messages and faults arriving at the sink are raised as MessageReceived and ErrorReceived.
    /// </summary>
    public sealed class RemotingBase
    {
        public const string ServiceUrl = "ipc://GalreTiaServicePipe/RemoteObject.rem";

        private static readonly RemotingBase _instance = new RemotingBase();
        private RemoteClientProxy<IGalreTiaService> _proxy;

        public static RemotingBase Instance { get { return _instance; } }

        public RemoteClientProxy<IGalreTiaService> Proxy
        {
            get { return _proxy; }
            set
            {
                _proxy = value;
                if (_proxy != null)
                    _proxy.ErrorReceived += (s, e) => OnErrorReceived(new Services.ErrorEventArgs(ErrorType.Error, e.GetException().Message, e.GetException()));
            }
        }

        public GalreTiaCallbackSink Sink { get; private set; }

        /// <summary>
        /// The server object itself, for calls made inside a proxy request (the proxy has opened
        /// the channel by then).
        /// </summary>
        public IGalreTiaService ServerReference
        {
            get { return (IGalreTiaService)Activator.GetObject(typeof(IGalreTiaService), ServiceUrl); }
        }

        public event EventHandler<MessageEventArgs> MessageReceived;
        public event EventHandler<Services.ErrorEventArgs> ErrorReceived;

        /// <summary>
        /// Replaces the callback sink with a new one for the given client.
        /// </summary>
        public void ResetChannel(Guid clientid)
        {
            var sink = new GalreTiaCallbackSink();
            sink.OnNotifyClient += msg => { if (MessageReceived != null) MessageReceived(this, new MessageEventArgs(new Message(msg))); };
            sink.OnAuthenticationError += f => OnErrorReceived(new Services.ErrorEventArgs(ErrorType.Error, f.Message));
            sink.OnDataSourceError += f => OnErrorReceived(new Services.ErrorEventArgs(ErrorType.Database, f.Message));
            sink.OnRequestError += f => OnErrorReceived(new Services.ErrorEventArgs(ErrorType.Error, f.Message));
            Sink = sink;
        }

        private void OnErrorReceived(Services.ErrorEventArgs e)
        {
            if (ErrorReceived != null)
                ErrorReceived(this, e);
        }
    }
}
