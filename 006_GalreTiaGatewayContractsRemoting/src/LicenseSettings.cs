using System;

namespace GalreTia.Gateway.Contracts.Remoting
{
    /// <summary>
    /// Contains information about the license.
    /// </summary>
    [Serializable]
    public class LicenseSettings
    {
        /// <summary>
        /// Gets or sets a value indicating whether
        /// experimental exchange features are enabled.
        /// </summary>
        public bool ExchangeEnabled { get; set; }

    }
}
