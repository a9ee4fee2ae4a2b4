using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GalreTia.Gateway.ConfigurationTool.Model;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.MVVM.Services;
using GatewayServer;
using Xunit;

namespace Tests.ConfigurationTool
{
    /// <summary>
    /// Runs the replacement server's WCF services over a fresh data folder on a free loopback port
    /// (its Gateway service in this process, not published over IPC), and points the tool's
    /// clients at it. The tool's model is one for all tests, so they run in
    /// one collection, one after the other.
    /// </summary>
    public class GatewayFixture : IDisposable
    {
        private class Direct : IDispatcher
        {
            public void Invoke(Action a) => a();
            public T Invoke<T>(Func<T> a) => a();
        }

        public WcfHost Host { get; }
        public string Folder { get; }

        /// <summary>
        /// The gateway folder the tool starts the server program from: the replacement server's
        /// build beside this one, installed in the registry as the tool reads it.
        /// </summary>
        public static readonly string ServerFolder = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(GatewayFixture).Assembly.Location),
            "..", "..", "..", "..", "..", "stubs", "GatewayServer", "bin", new DirectoryInfo(Path.GetDirectoryName(typeof(GatewayFixture).Assembly.Location)).Parent.Name, "net48")) + Path.DirectorySeparatorChar;

        public GatewayFixture()
        {
            using (var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\GalreTia\Gateway"))
                key.SetValue("AppDir", ServerFolder);
            Provider.Dispatcher = new Direct();
            Folder = Path.Combine(Path.GetTempPath(), "gateway-admin-" + Guid.NewGuid().ToString("N"));
            Clients.Address = FreeAddress();
            Host = new WcfHost(new GatewayService(Folder), Clients.Address);
            Host.Store.AddUser("Chief", "secret", UserRole.Administrator, "chief@example.org");
            Host.Store.AddUser("Reader", "read", UserRole.Subscriber);
            Host.Store.AddUser("Outcast", null, UserRole.Banned);
            Host.Open();
        }

        public static string FreeAddress()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return "http://localhost:" + port + "/Gateway/";
        }

        public void Dispose()
        {
            Host.Close();
            Directory.Delete(Folder, true);
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"Software\GalreTia\Gateway", false);
        }
    }

    [CollectionDefinition("Gateway")]
    public class GatewayCollection : ICollectionFixture<GatewayFixture> { }
}
