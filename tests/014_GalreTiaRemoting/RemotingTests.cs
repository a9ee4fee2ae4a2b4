/*
 * Publishes an EchoService on an IPC channel and drives it through RemoteClientProxy<IEcho>, whose
 * heartbeat pings the service, tracks IsServiceAvailable and raises ServiceStatusChanged on each
 * change. EchoService sends each call through ServiceBase.ServiceRequest, which logs to the debug
 * callback. A call through the proxy that fails returns null and raises ErrorReceived. The service
 * is then published again and found once more.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using System.Threading;
using GalreTia.Remoting;
using Xunit;

namespace Tests.GalreTiaRemoting
{
    public interface IEcho : IPingable
    {
        string Echo(string text);
    }

    public class EchoService : ServiceBase, IEcho
    {
        public EchoService(Action<string> debug, Action<string, string> error) : base(debug, error) { }

        public void Ping() => ServiceRequest(() => { }, traceInfo: false);

        public string Echo(string text) => ServiceRequest(() => text.ToUpperInvariant());

        /// <summary>
        /// A null lease keeps the remoting object alive for as long as it is published.
        /// </summary>
        public override object InitializeLifetimeService() => null;
    }

    public class RemotingTests
    {
        /// <summary>
        /// Polls every 50 ms until the condition holds or time runs out, then reads it once more so
        /// that a late success still counts.
        /// </summary>
        static bool WaitFor(Func<bool> condition, int milliseconds = 30000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.UtcNow < end) Thread.Sleep(50);
            return condition();
        }

        [Fact]
        public void ProxyCallsAServicePublishedOnAnIpcChannelAndNoticesItComeAndGo()
        {
            // A fresh port name per run keeps separate runs off each other's channel.
            var port = "GalreTiaTest-" + Guid.NewGuid().ToString("N");
            var serverLog = new List<string>();
            var statuses = new List<bool>();
            var errors = new List<Exception>();

            // The proxy starts before the service exists, so it must first report unavailable; its
            // last argument is the call the heartbeat makes.
            var proxy = new RemoteClientProxy<IEcho>(null, null, port, Guid.NewGuid(), channel => channel.Ping());
            proxy.ServiceStatusChanged += (s, e) => { lock (statuses) statuses.Add(e.IsServiceAvailable); };
            proxy.ErrorReceived += (s, e) => errors.Add(e.GetException());
            Assert.False(proxy.IsServiceAvailable);

            var service = new EchoService(m => { lock (serverLog) serverLog.Add(m); }, null);
            Tools.RegisterService(port, service);
            Assert.True(WaitFor(() => proxy.IsServiceAvailable));

            // The second argument names the call, and the server log receives that name.
            Assert.Equal("BEAM", proxy.ServiceRequest(channel => channel.Echo("beam"), "Echo"));
            lock (serverLog) Assert.Contains("Echo", serverLog);

            RemotingServices.Disconnect(service);
            // With the object disconnected, the call returns null, marks the service unavailable
            // and reports the error.
            Assert.Null(proxy.ServiceRequest(channel => channel.Echo("gone"), "Echo"));
            Assert.False(proxy.IsServiceAvailable);
            Assert.NotEmpty(errors);

            // Marshalling the same object under RemoteObject.rem makes it reachable again.
            RemotingServices.Marshal(service, "RemoteObject.rem");
            Assert.True(WaitFor(() => proxy.IsServiceAvailable));
            // The heartbeat's thread raises the change after it sets the flag the wait above reads.
            WaitFor(() => { lock (statuses) return statuses.Count >= 3; });
            lock (statuses) Assert.Equal(new[] { true, false, true }, statuses);
        }
    }
}
