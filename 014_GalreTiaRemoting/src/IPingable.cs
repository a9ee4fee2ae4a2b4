/*
 * Contract with one parameterless Ping method, required of RemoteClientProxy's channel type.
 */
namespace GalreTia.Remoting
{
	public interface IPingable
	{
		void Ping();
	}
}
