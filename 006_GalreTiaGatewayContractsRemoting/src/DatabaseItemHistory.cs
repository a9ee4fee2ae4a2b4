using System;
using System.Collections.Generic;

namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// Contains information about the versions of an item in a database.
	/// </summary>
	[Serializable]
	public class DatabaseItemHistory
	{
		/// <summary>
		/// Gets or sets the unique identifier of this item.
		/// </summary>
		public Guid ID { get; set; }

		/// <summary>
		/// Gets or sets the list of versions this item has been in.
		/// </summary>
		public List<VersionInformation> Versions { get; set; }

	}
}
