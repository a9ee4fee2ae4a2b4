using System;

namespace GalreTia.Gateway.Contracts.Remoting
{
    /// <summary>
    /// A structure representing a property for a plugin.
    /// </summary>
    [Serializable]
    public class PluginProperty
    {
        /// <summary>
        /// The name of the property.
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// The value of the property.
        /// </summary>
        public object Value { get; set; }
    }
}
