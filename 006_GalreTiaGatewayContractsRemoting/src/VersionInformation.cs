using System;

namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// Contains information about a version of a database item
	/// </summary>
	[Serializable]
	public class VersionInformation
	{
		/// <summary>
		/// Gets or sets the version number
		/// </summary>
		public Int32 Version { get; set; }

		/// <summary>
		/// Gets or sets the time stamp of the version
		/// </summary>
		public DateTime TimeStamp { get; set; }

		/// <summary>
		/// Gets or sets the hash code of the complete version.
		/// </summary>
		public Int32 HashCode { get; set; }

		/// <summary>
		/// Gets or sets the hash code for the user-created content
		/// of the version.
		/// </summary>
		public Int32 ContentHashCode { get; set; }

		/// <summary>
		/// Gets or sets the hash code of the critical content in the version.
		/// Content is considered critical when for example used by analysis.
		/// </summary>
		public Int32 CriticalContentHashCode { get; set; }
	}
}
