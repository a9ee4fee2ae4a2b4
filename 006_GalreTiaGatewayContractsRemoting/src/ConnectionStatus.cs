using System;
using System.Collections.Generic;

namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// A structure containing the information about a connection status of a client.
	/// </summary>
	[Serializable]
	public class ConnectionStatus
	{
		/// <summary>
		/// Value indicating whether the gateway server is online or not.
		/// </summary>
		public bool IsOnline { get; set; }
		/// <summary>
		/// The user asociated with the request for this connection status.
		/// </summary>
		public User Current { get; set; }
		/// <summary>
		/// A value indicating if the request for this connection status resulted in a user having logged in.
		/// </summary>
		public bool IsAuthenticated { get; set; }
		/// <summary>
		/// The list of users for which the connection status is given.
		/// </summary>
		public List<User> Users { get; set; }
		/// <summary>
		/// The list of teams for which the connection status is given.
		/// </summary>
		public List<Team> Teams { get; set; }
	}
}
