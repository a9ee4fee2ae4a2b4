using System;
using GalreTia.Gateway.Client;

namespace GalreTia.Gateway.Client.Services
{
    /// <summary>
    /// A simple class that can hold the data of a message
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// The message which is the data of this event
        /// </summary>
        public Message Message { get; private set; }

        /// <summary>
        /// Constructor that has a message as parameter
        /// </summary>
        /// <param name="msg">The message carried by this event</param>
        public MessageEventArgs(Message msg)
        {
            // Set only here and never changed afterwards; a null message is stored as given.
            Message = msg;
        }
    }
}
