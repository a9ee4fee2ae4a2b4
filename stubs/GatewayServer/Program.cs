// Stand-in for the Gateway server program, which can't be had: starts GatewayService (see there)
// on the IPC port the gateway clients connect to, with its data in the folder given as the first
// argument. Further arguments add users: name or name:password.
using System;
using System.IO;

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
            for (int i = 1; i < args.Length; i++)
            {
                var parts = args[i].Split(new[] { ':' }, 2);
                service.AddUser(parts[0], parts.Length > 1 ? parts[1] : null);
            }
            service.Host();
            Console.WriteLine("Gateway server listening on " + GatewayService.Url + ", data in " + service.Folder + "; press Enter to stop.");
            Console.ReadLine();
            return 0;
        }
    }
}
