using System;

namespace GalreTia.Gateway.Contracts.Remoting
{
    /// <summary>
    /// Plain serializable settings record for the gateway server. The ports are plain ints with no
    /// range check here, so a caller can store any int, negative or above 65535, and any check has
    /// to be done by whoever reads these values.
    /// </summary>
    [Serializable]
    public class GatewayServerSettings
    {
        /// <summary>
        /// Gets or sets the local ip address of the Gateway server.
        /// </summary>
        public string IPAddress { get; set; }

        /// <summary>
        /// Gets or sets the port number on which the Gateway notification service runs.
        /// </summary>
        public int NotificationPort { get; set; }

        /// <summary>
        /// Gets or sets the port number on which the Gateway interface runs.
        /// </summary>
        public int GatewayPort { get; set; }

        /// <summary>
        /// Specifies the name of the SQL server that is used by
        /// the gateway to store required information.
        /// </summary>
        public String SQLServerName { get; set; }

    }
}
