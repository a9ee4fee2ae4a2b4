namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// Defines a callback for authentication faults.
	/// </summary>
	/// <param name="fault"></param>
	public delegate void AuthenticationFaultCallback(AuthenticationFault fault);
}
