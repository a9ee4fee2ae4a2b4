using System;
using System.Collections.Generic;
using GalreTia.UBSM.General;

namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// Represents a set for holding section IDs.
	/// </summary>
	[Serializable]
	public class ItemSet
	{
		/// <summary>
		/// Gets or sets the unique identifier of this set.
		/// </summary>
		public Guid ID { get; set; }

		/// <summary>
		/// Gets or sets the name of this set.
		/// </summary>
		public AliasedString Name { get; set; }

		/// <summary>
		/// Gets or sets the list of identifiers of the
		/// sections in this set.
		/// </summary>
		public List<Guid> ItemIDs { get; set; }

		/// <summary>
		/// Gets or sets the list of identifiers of the
		/// users for which this section set is private.
		/// </summary>
		public List<Guid> UserIDs { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this set is private.
		/// </summary>
		public bool IsPrivate { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether users
		/// can edit the section content of this sync.
		/// </summary>
		public bool IsReadOnly { get; set; }

	}
}
