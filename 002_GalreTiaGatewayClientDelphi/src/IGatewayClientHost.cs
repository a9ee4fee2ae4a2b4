using System;

namespace GalreTia.Gateway.Client.Delphi
{
	/// <summary>
	/// Contract between client.delphi and client.host.
	/// </summary>
	public interface IGatewayClientHost
	{
		/// <summary>
		/// Sets model.
		/// </summary>
		void SetModel(Guid packageID, string[] args);
		/// <summary>
		/// Gets model.
		/// </summary>
		byte[] GetModel();
		/// <summary>
		/// Shows an error message.
		/// </summary>
		void ShowError(Services.ErrorType t, string msg);
		/// <summary>
		/// Updates the connection status.
		/// </summary>
		void UpdateConnectionStatus();
	}
}
