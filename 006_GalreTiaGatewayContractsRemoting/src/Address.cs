using System;

namespace GalreTia.Gateway.Contracts.Remoting
{
    /// <summary>
    /// A structure representing an adres in which a Message can arrive.
    /// This structure does not force the message to be dispatched to the user
    /// on the same client.
    /// </summary>
    [Serializable]
    public class Address
    {
        /// <summary>
        /// The optional name of the user which should receive the message.
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// The optional ID of the client which should receive the message.
        /// </summary>
        public Guid ClientID { get; set; }
        /// <summary>
        /// The (optional) Platform of the software on the recipient's side.
        /// </summary>
        public Platform SoftwarePlatform { get; set; }
    }
}
