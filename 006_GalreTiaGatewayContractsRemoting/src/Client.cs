using System;

namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// A structure containing data describing a client.
	/// </summary>
	[Serializable]
	public class Client
	{
		/// <summary>
		/// The (triple) platform constant of the client.
		/// </summary>
		public Platform SoftwarePlatform { get; set; }
		/// <summary>
		/// The unique identifier of the client.
		/// </summary>
		public Guid ID { get; set; }
		/// <summary>
		/// The description of the client.
		/// </summary>
		public string Description { get; set; }
		/// <summary>
		/// The version of the gateway client software.
		/// </summary>
		public Version ClientVersion { get; set; }
		/// <summary>
		/// The version of the software interface.
		/// </summary>
		public Version Version { get; set; }
	}
}
