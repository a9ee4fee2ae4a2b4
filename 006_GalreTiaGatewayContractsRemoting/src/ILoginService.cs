/*
 * Declares the contract a gateway login service offers to callers. It covers listing user names
 * and checking password or auto-login needs, registering and logging in or out, and reading
 * connection status and clients. It also covers launching a client for a Platform, and reading or
 * writing gateway server and license settings.
 */
namespace GalreTia.Gateway.Contracts.Remoting
{
    using System.Collections.Generic;

    public interface ILoginService
    {
        List<string> GetAllUserNames();
        bool PasswordNeeded(string username);
        bool AutoLoginPossible();

        /// <summary>
        /// Register, RequestLogin and RequestLogout report their outcome as a ConnectionStatus,
        /// which GetConnectionStatus can read again later.
        /// </summary>
        ConnectionStatus Register();
        void Unregister();
        ConnectionStatus RequestLogin(string username, string securepassword);
        ConnectionStatus RequestLogout();
        void RefreshPendingDownloads();
        void Heartbeat();
        void UpdateDescription(string newdescription);
        ConnectionStatus GetConnectionStatus();
        List<Client> GetAllClients();
        void LaunchClient(Platform s);
        GatewayServerSettings GetGatewayServerSettings();
        void SetGatewayServerSettings(GatewayServerSettings sett);
        LicenseSettings GetLicenseSettings();
        void SetLicenseSettings(LicenseSettings sett);
        
        string GetGatewaySQLInstanceName();
        bool IsGatewaySQLInstanceRunning();

        void RefreshDB();
    }
}
