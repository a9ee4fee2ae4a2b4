using System;
using System.Collections.Generic;

namespace GalreTia.Gateway.Contracts.Remoting
{
    /// <summary>
    /// A structure containing some values belonging to a category.
    /// </summary>
    [Serializable]
    public class BodyElement
    {
        /// <summary>
        /// The category of the element. Determines the structure of its content.
        /// </summary>
        public Category Key { get; set; }
        /// <summary>
        /// All the strongly typed keyvalue pair information. Also consult AlternativeKey,
        /// for keyvalue pairs that are not defined in the ElementKey enum.
        /// </summary>
        public List<KeyValuePair> Content { get; set; }

    }
}
