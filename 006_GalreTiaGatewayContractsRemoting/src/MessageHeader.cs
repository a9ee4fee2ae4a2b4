/*
 * Serializable enumeration naming the kind of notification a Message carries.
 */
namespace GalreTia.Gateway.Contracts.Remoting
{
    using System;

    [Serializable]
    public enum MessageHeader
    {
        /// <summary>
        /// The first four members concern the database or user; the rest cover exchanges, clients,
        /// downloads, settings and connection status.
        /// </summary>
        NotifyDatabaseIsChanging,
        NotifyDatabaseChanged,
        NotifyDatabaseStatusChanged,
        NotifyUserChanged,

        ExchangeRequest,
        ClientsChanged,
        ActiveDownloadsChanged,
        PendingDownloadsChanged,
        GatewaySettingsChanged,
        ConnectionStatusChanged
    }
}
