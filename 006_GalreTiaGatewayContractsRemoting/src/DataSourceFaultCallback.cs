namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// Defines a callback for signaling data source faults.
	/// </summary>
	/// <param name="fault"></param>
	public delegate void DataSourceFaultCallback(DataSourceFault fault);
}
