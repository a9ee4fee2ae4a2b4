using System;

namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// The category of a <see cref="BodyElement"/> in a <see cref="Message"/>.
	/// </summary>
	[Serializable]
	public enum Category
	{
		/// <summary>
		/// An import action.
		/// </summary>
		ImportAction,
		/// <summary>
		/// An export action.
		/// </summary>
		ExportAction,
		/// <summary>
		/// Information about a model.
		/// </summary>
		ModelInformation,
		/// <summary>
		/// The database is changing.
		/// </summary>
		DatabaseIsChanging,
		/// <summary>
		/// A change of the database.
		/// </summary>
		DatabaseChange,
		/// <summary>
		/// A restore of the database.
		/// </summary>
		DatabaseRestore,
		/// <summary>
		/// Any other category.
		/// </summary>
		Other,
	}
}
