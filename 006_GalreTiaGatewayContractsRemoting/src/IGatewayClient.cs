namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// Generic interface for a gateway client.
	/// </summary>
	public interface IGatewayClient
	{
		/// <summary>
		/// Method which is to be implemented by a proxy, to receive
		/// information from the gateway service.
		/// </summary>
		/// <param name="msg">A message from the service.</param>
		void ReceiveMessage(Message msg);
	}
}
