using System;
using System.Collections.Generic;

namespace GalreTia.Gateway.Contracts.Remoting
{
    /// <summary>
    /// A key-value pair containing information for an element.
    /// </summary>
    [Serializable]
    public class KeyValuePair
    {
        /// <summary>
        /// The (optional) key of the value.
        /// </summary>
        public ElementKey Key { get; set; }
        /// <summary>
        /// The (optional) string key of the value. Can be used instead of the ElementKey,
        /// if a custom keyvalue pair is needed.
        /// </summary>
        public string AlternativeKey { get; set; }
        /// <summary>
        /// The value.
        /// </summary>
        public Object Value { get; set; }

    }
}
