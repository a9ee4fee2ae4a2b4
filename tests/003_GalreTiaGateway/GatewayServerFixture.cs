/*
 * A shared xUnit fixture that runs the Gateway server as a separate process, connects a remoting
 * proxy to it, and shuts it down afterwards. The constructor blocks until the server writes its
 * first output line, then creates the IGalreTiaService proxy. Dispose asks the server to exit
 * through its standard input and kills it if it does not. Wait is the polling helper every test
 * uses for asynchronous results. The collection definition ties these pieces together, so all test
 * classes in the "Gateway" collection share one server.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using GalreTia.Gateway.Contracts.Remoting;
using Xunit;

namespace Tests.Gateway
{
    /// <summary>
    /// Starts the replacement Gateway server (stubs/GatewayServer) as its own process, with a
    /// fresh data folder and the users alice, bob (no password) and carol (password secret), and
    /// stops it after the collection.
    /// </summary>
    public sealed class GatewayServerFixture : IDisposable
    {
        private readonly Process _process;

        public GatewayServerFixture()
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GatewayServer.exe");
            var folder = Path.Combine(Path.GetTempPath(), "gateway-tests-" + Guid.NewGuid());
            // Under Mono the server executable is started through the mono command with the exe
            // path as its first argument. On .NET it is run directly.
            var mono = Type.GetType("Mono.Runtime") != null;
            _process = Process.Start(new ProcessStartInfo
            {
                FileName = mono ? "mono" : exe,
                Arguments = (mono ? "\"" + exe + "\" " : "") + "\"" + folder + "\" alice bob carol:secret",
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            // Reading the first output line blocks until the server prints something, so the proxy
            // is not used before the server has set up its channel.
            _process.StandardOutput.ReadLine();
            // Activator.GetObject only builds a .NET Remoting proxy to the IPC endpoint. The
            // connection is first used when a test calls Service.
            Service = (IGalreTiaService)Activator.GetObject(typeof(IGalreTiaService), "ipc://GalreTiaServicePipe/RemoteObject.rem");
        }

        public IGalreTiaService Service { get; private set; }

        public void Dispose()
        {
            // A line on standard input is the server's signal to stop. If it has not exited after
            // five seconds, the process is killed.
            _process.StandardInput.WriteLine();
            if (!_process.WaitForExit(5000))
                _process.Kill();
        }

        /// <summary>
        /// Polls condition every 50 ms and returns false once the deadline passes without success.
        /// The condition is always checked at least once, so a zero timeout still reports a
        /// condition that is already true.
        /// </summary>
        public static bool Wait(Func<bool> condition, int milliseconds = 10000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                    return false;
                Thread.Sleep(50);
            }
            return true;
        }
    }

    /// <summary>
    /// Every test class marked with this collection shares the one server instance. With
    /// parallelization disabled, the collection does not run alongside other test collections.
    /// </summary>
    [CollectionDefinition("Gateway", DisableParallelization = true)]
    public class GatewayCollection : ICollectionFixture<GatewayServerFixture> { }
}
