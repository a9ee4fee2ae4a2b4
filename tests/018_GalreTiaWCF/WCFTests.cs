/*
 * Exercises the WCF helpers through a small calculator contract. CalcService routes each operation
 * through ServiceBase.ServiceRequest. The first test calls the service object directly to check
 * its logging and how exceptions become faults. The second hosts the same service on a loopback
 * HTTP endpoint and calls it through SimpleClientProxy, which reports faults through an event
 * instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;
using GalreTia.Instrumentation;
using GalreTia.WCF;
using Xunit;

namespace Tests.GalreTiaWCF
{
    [DataContract]
    public class CalcFault
    {
        [DataMember] public int Code { get; set; }
        /// <summary>
        /// ServiceBase uses this text as the reason of the typed fault.
        /// </summary>
        public override string ToString() => "code " + Code;
    }

    [ServiceContract]
    public interface ICalc
    {
        [OperationContract]
        int Half(int value);

        [OperationContract]
        [FaultContract(typeof(CalcFault))]
        void Check(int value);
    }

    /// <summary>
    /// Single instance mode is needed because the hosting test passes an existing service object to
    /// ServiceHost.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class CalcService : ServiceBase, ICalc
    {
        public CalcService(ILogger logger) : base(logger) { }

        public int Half(int value) => ServiceRequest(() => value % 2 == 0 ? value / 2 : throw new ArgumentException("odd"));

        /// <summary>
        /// A ServerException carrying a CalcFault reaches the caller as a FaultException of
        /// CalcFault with the same detail.
        /// </summary>
        public void Check(int value) => ServiceRequest(() => { if (value < 0) throw new ServerException<CalcFault>(new CalcFault { Code = value }, "negative"); });
    }

    public class CalcClient : ClientBase<ICalc>, ICalc
    {
        /// <summary>
        /// The parameterless constructor reads this field, so it must be set before any client is
        /// created.
        /// </summary>
        public static string Address;
        public CalcClient() : base(new BasicHttpBinding(), new EndpointAddress(Address)) { }
        public int Half(int value) => Channel.Half(value);
        public void Check(int value) => Channel.Check(value);
    }

    public class WCFTests
    {
        [Fact]
        public void ServiceBaseTurnsServerExceptionsIntoFaults()
        {
            var lines = new List<string>();
            var service = new CalcService(new WriteLineLogger(LogLevel.Debug | LogLevel.Error, lines.Add));

            Assert.Equal(2, service.Half(4));
            var typed = Assert.Throws<FaultException<CalcFault>>(() => service.Check(-3));
            Assert.Equal(-3, typed.Detail.Code);
            Assert.Equal("code -3", typed.Reason.ToString());
            var plain = Assert.Throws<FaultException>(() => service.Half(3));
            Assert.Equal("odd", plain.Message);
            // Each request logs its operation name at debug level and each exception logs its
            // message at error level, in call order.
            Assert.Equal(new[] { "[DEBUG] Half", "[DEBUG] Check", "[ERROR] negative", "[DEBUG] Half", "[ERROR] odd" }, lines);
        }

        [Fact]
        public void SimpleClientProxyCallsAServiceOnLoopback()
        {
            // Port 0 lets the system pick a free port; the listener is stopped again so the
            // service host can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            CalcClient.Address = $"http://localhost:{port}/calc";

            // This service is given a null logger.
            var host = new ServiceHost(new CalcService(null), new Uri(CalcClient.Address));
            host.AddServiceEndpoint(typeof(ICalc), new BasicHttpBinding(), "");
            host.Open();
            try
            {
                var errors = new List<Exception>();
                var proxy = new SimpleClientProxy<CalcClient, ICalc>(null);
                proxy.ErrorReceived += (s, e) => errors.Add(e.GetException());

                Assert.Equal(21, proxy.ServiceRequest(c => c.Half(42)));
                // The fault does not escape the call; it arrives through ErrorReceived with its
                // detail intact.
                proxy.ServiceRequest(c => c.Check(-1));
                Assert.Equal(-1, Assert.IsType<FaultException<CalcFault>>(Assert.Single(errors)).Detail.Code);
            }
            finally
            {
                host.Close();
            }
        }
    }
}
