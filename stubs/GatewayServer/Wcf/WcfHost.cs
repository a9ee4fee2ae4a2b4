// Stand-in for the Gateway server's WCF services, which can't be had: hosts the admin, gateway and
// notification services the configuration tool calls (see GatewayAdminService) at a base address
// on this machine, over the data of the Gateway service and an AdminStore.
using System;
using System.ServiceModel;

namespace GatewayServer
{
    public class WcfHost
    {
        public const string DefaultAddress = "http://localhost:8733/Gateway/";

        private readonly ServiceHost _host;

        public WcfHost(GatewayService gateway, string address)
        {
            Store = new AdminStore(gateway);
            var service = new GatewayAdminService(Store, this);
            _host = new ServiceHost(service, new Uri(address));
            _host.AddServiceEndpoint(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.IAdminService), new BasicHttpBinding(), "Admin");
            _host.AddServiceEndpoint(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.IGatewayService), new BasicHttpBinding(), "Gateway");
            _host.AddServiceEndpoint(typeof(GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.INotificationService), new BasicHttpBinding(), "Notification");
        }

        public AdminStore Store { get; }

        /// <summary>
        /// Raised when a client has asked the server to stop and the services are closed.
        /// </summary>
        public event EventHandler Stopped;

        public void Open() => _host.Open();

        public void Close()
        {
            if (_host.State == CommunicationState.Opened)
                _host.Close();
            Stopped?.Invoke(this, EventArgs.Empty);
        }
    }
}
