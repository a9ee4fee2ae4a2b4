// Stand-in for the Gateway server program, which can't be had: starts GatewayService (see there)
// on the IPC port the gateway clients connect to, with its data in the folder given as the first
// argument, and the WCF services of the configuration tool (Wcf/WcfHost) over the same data at
// the address of the setting GatewayAddress. Further arguments add users: name or name:password
// (in a new data folder also administrators for the configuration tool).
using System;
using System.Configuration;
using System.IO;
using System.Threading;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;

namespace GatewayServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: GatewayServer.exe <data folder> [user[:password] ...]");
                return 1;
            }
            var service = new GatewayService(Path.GetFullPath(args[0]));
            bool fresh = !File.Exists(Path.Combine(service.Folder, "admin.xml"));
            for (int i = 1; i < args.Length; i++)
            {
                var parts = args[i].Split(new[] { ':' }, 2);
                service.AddUser(parts[0], parts.Length > 1 ? parts[1] : null);
            }
            service.Host();
            var wcf = new WcfHost(service, ConfigurationManager.AppSettings["GatewayAddress"] ?? WcfHost.DefaultAddress);
            for (int i = 1; fresh && i < args.Length; i++)
            {
                var parts = args[i].Split(new[] { ':' }, 2);
                wcf.Store.AddUser(parts[0], parts.Length > 1 ? parts[1] : null, UserRole.Administrator);
            }
            var stopped = new ManualResetEventSlim();
            wcf.Stopped += (s, e) => stopped.Set();
            try
            {
                wcf.Open();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("The WCF services did not start: " + ex.Message);
            }
            Console.WriteLine("Gateway server listening on " + GatewayService.Url + " and " + (ConfigurationManager.AppSettings["GatewayAddress"] ?? WcfHost.DefaultAddress) + ", data in " + service.Folder + "; press Enter to stop.");
            // Enter stops the server, and so does the configuration tool; without a console input
            // only the tool does.
            new Thread(() => { if (Console.ReadLine() != null) stopped.Set(); }) { IsBackground = true }.Start();
            stopped.Wait();
            wcf.Close();
            return 0;
        }
    }
}
