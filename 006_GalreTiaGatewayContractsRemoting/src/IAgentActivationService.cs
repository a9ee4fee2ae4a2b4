using GalreTia.Remoting;

namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// A service to be added to plugin-proxies which propagates activation
	/// commands.
	/// </summary>
	public interface IAgentActivationService
	{
		/// <summary>
		/// Requests the receiving proxy to start the plugin with specified import properties.
		/// </summary>
		/// <param name="myplugin">The identification of the plugin on the receiving side.</param>
		/// <param name="destinationplugin">The identificaiton of the plugin that made the request.</param>
		void RunImportPlugin(PluginInformation myplugin, PluginInformation destinationplugin);
		/// <summary>
		/// Requests the receiving proxy to start the plugin with specified export properties.
		/// </summary>
		/// <param name="myplugin">The identification of the plugin on the receiving side.</param>
		/// <param name="sourceplugin">The identification of the plugin that made the request.</param>
		void RunExportPlugin(PluginInformation myplugin, PluginInformation sourceplugin);

	}
}
