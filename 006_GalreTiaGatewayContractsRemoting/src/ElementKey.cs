using System;

namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// An enumeration containing keys for bodyelement entries in a <see cref="Message"/>.
	/// </summary>
	[Serializable]
	public enum ElementKey
	{
		/// <summary>
		/// Identifies the identity of a package for the 'where is this package?'-message.
		/// </summary>
		PackageID,
		/// <summary>
		/// Identifies the identity of a user.
		/// </summary>
		UserID,
		/// <summary>
		/// Identifies the identity of a transfer.
		/// </summary>
		TransferID,
		/// <summary>
		/// Identifies the identity of a plugin.
		/// </summary>
		PluginID,
		/// <summary>
		/// Identifies an an indication of auto-exportability for the plugin.
		/// </summary>
		AutoStart,
		/// <summary>
		/// Identifies a material.
		/// </summary>
		MaterialID,
		/// <summary>
		/// Identifies a section.
		/// </summary>
		SectionID,
		/// <summary>
		/// Identifies the status of a database job.
		/// </summary>
		DatabaseStatus,
		/// <summary>
		/// Identifies in combination with the alternative key, a value that is not covered
		/// by the standard key-value pair structure.
		/// </summary>
		Other,
		/// <summary>
		/// Identifies the src of the plugin, providing its main window.
		/// </summary>
		SourcePath
	}
}
