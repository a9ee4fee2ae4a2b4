using System;
using System.Configuration;
using System.Security;
using System.ServiceModel;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef;
using GalreTia.Gateway.ConfigurationTool.Model.NotificationRef;
using GalreTia.MVVM;

namespace GalreTia.Gateway.ConfigurationTool.Model
{
    /// <summary>
    /// The name and password the tool signs in with.
    /// </summary>
    public class Credentials
    {
        public string UserName { get; set; }
        public SecureString SecurePassword { get; set; }
    }

    /// <summary>
    /// The clients of the Gateway server's admin, gateway and notification services, the
    /// credentials and session token they use, and whether the server answers.
    /// </summary>
    public class Clients : Notifier
    {
        /// <summary>
        /// The base address of the server's services (setting GatewayAddress).
        /// </summary>
        public static string Address = ConfigurationManager.AppSettings["GatewayAddress"] ?? "http://localhost:8733/Gateway/";

        private bool _running;

        public Credentials Credentials { get; } = new Credentials();

        /// <summary>
        /// The session token of the signed-in user; empty when nobody is signed in.
        /// </summary>
        public Guid Token { get; set; }

        public bool IsRunning
        {
            get { return _running; }
            set
            {
                if (_running == value) return;
                _running = value;
                OnPropertyChanged(nameof(IsRunning));
            }
        }

        public T Admin<T>(Func<AdminServiceClient, T> call) => Use(new AdminServiceClient(new BasicHttpBinding(), new EndpointAddress(Address + "Admin")), call);
        public T Gateway<T>(Func<GatewayServiceClient, T> call) => Use(new GatewayServiceClient(new BasicHttpBinding(), new EndpointAddress(Address + "Gateway")), call);
        public T Notification<T>(Func<NotificationServiceClient, T> call) => Use(new NotificationServiceClient(new BasicHttpBinding(), new EndpointAddress(Address + "Notification")), call);

        /// <summary>
        /// Asks the server whether it runs and keeps the answer in <see cref="IsRunning"/>. A ping
        /// without an answer means it does not run, however the call fails: refused, timed out
        /// (a <see cref="TimeoutException"/>, not a communication one), or cut off by a server that
        /// closes meanwhile (Mono's client then fails reading the empty reply).
        /// </summary>
        public bool CheckRunning()
        {
            try
            {
                IsRunning = Gateway(c => c.Ping());
            }
            catch (Exception)
            {
                IsRunning = false;
            }
            return IsRunning;
        }

        /// <summary>
        /// Makes one call and closes the client; a failed call aborts it and goes on to the caller.
        /// </summary>
        private static T Use<TClient, T>(TClient client, Func<TClient, T> call) where TClient : ICommunicationObject
        {
            try
            {
                T result = call(client);
                client.Close();
                return result;
            }
            catch
            {
                client.Abort();
                throw;
            }
        }
    }
}
