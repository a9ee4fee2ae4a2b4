using System;

namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// Describes the different status of a database change procedure.
	/// </summary>
	[Serializable]
	public enum DatabaseChangeStatus
	{
		/// <summary>
		/// Incomplete status.
		/// </summary>
		Incomplete,

		/// <summary>
		/// Completed status.
		/// </summary>
		Completed,

		/// <summary>
		/// Clearing status.
		/// </summary>
		Clearing,

		/// <summary>
		/// Getting changes status.
		/// </summary>
		GettingChanges,

		/// <summary>
		/// Inserting materials
		/// </summary>
		InsertingMaterials,

		/// <summary>
		/// Inserting parametric sections
		/// </summary>
		InsertingParametricSections,

		/// <summary>
		/// Inserting custom sections
		/// </summary>
		InsertingCustomSections,

		/// <summary>
		/// Inserting variable sections
		/// </summary>
		InsertingVariableSections,

		/// <summary>
		/// Inserting plate sections
		/// </summary>
		InsertingPlateSections,

		/// <summary>
		/// Inserting bolts
		/// </summary>
		InsertingBolts,

		/// <summary>
		/// Inserting anchor bolts
		/// </summary>
		InsertingAnchorBolts,

		/// <summary>
		/// Inserting washers
		/// </summary>
		InsertingWashers,

		/// <summary>
		/// Inserting nuts
		/// </summary>
		InsertingNuts,

		/// <summary>
		/// Inserting soil profiles
		/// </summary>
		InsertingSoilProfiles,

		/// <summary>
		/// Faulted status.
		/// </summary>
		Faulted,
	}
}
