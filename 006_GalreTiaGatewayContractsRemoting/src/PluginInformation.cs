using System;
using System.Collections.Generic;

namespace GalreTia.Gateway.Contracts.Remoting
{
    /// <summary>
    /// A structure containing information about a plugin registered in the gateway server.
    /// </summary>
    [Serializable]
    public class PluginInformation
    {
        /// <summary>
        /// The unique identifier of the plugin.
        /// </summary>
        public Guid ID { get; set; }
        /// <summary>
        /// A collection of properties describing the plugin.
        /// </summary>
        public List<PluginProperty> Properties { get; set; }
    }
}
