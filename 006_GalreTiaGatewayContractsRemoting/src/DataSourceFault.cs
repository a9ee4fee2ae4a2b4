using System;

namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// Represents a fault that occured when the gateway server tried to access its data source.
	/// </summary>
	[Serializable]
	public class DataSourceFault
	{
		/// <summary>
		/// Gets or sets the message of the Database exception that caused the data source fault
		/// to occur.
		/// </summary>
		public string DatabaseExceptionMessage { get; set; }

		/// <summary>
		/// Gets or sets the message given by the gateway server describing the fault that occured during data source access.
		/// </summary>
		public string Message { get; set; }

	}
}
