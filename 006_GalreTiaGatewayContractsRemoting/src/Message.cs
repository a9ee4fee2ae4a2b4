using System;
using System.Collections.Generic;


namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// A structure for communication between the plugins and the UBSM client and/or
	/// between the client and the gateway server.
	/// </summary>
	[Serializable]
	public class Message
	{
		/// <summary>
		/// The originator information of the message.
		/// </summary>
		public Address From { get; set; }
		/// <summary>
		/// The recipient information of this message.
		/// </summary>
		public Address To { get; set; }
		/// <summary>
		/// The header, containing status and administrative information
		/// about the package being transfered.
		/// </summary>
		public MessageHeader Header { get; set; }
		/// <summary>
		/// A collection of BodyElement objects. Each BodyElement
		/// defines a collection of keyvalue pairs, where the keys are supplied 
		/// in the enumerations defined in this namespace. This is the main content of 
		/// the message.
		/// </summary>
		public List<BodyElement> Body { get; set; }
	}
}
