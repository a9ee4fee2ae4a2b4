using GalreTia.Remoting;

namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// Generic interface for communication with a IGalreTiaService
	/// </summary>
	public interface IGalreTiaClient
	{
		/// <summary>
		/// Method which is called when a notification must be sent to the client application.
		/// </summary>
		/// <param name="msg"></param>
		void ReceiveMessage(Message msg);
		/// <summary>
		/// A direct GalreTiaCallbackSink instance for reference by the service.
		/// </summary>
		GalreTiaCallbackSink Sink{get;}

	}
}
