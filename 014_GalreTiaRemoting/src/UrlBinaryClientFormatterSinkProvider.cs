/*
 * Client sink provider that builds a binary formatter sink only for URLs containing a given
 * substring. For any other URL it returns null, so the channel declines it.
 */
using System.Runtime.Remoting.Channels;

namespace GalreTia.Remoting
{
	/// <summary>
	/// 
	/// Inspired from http://stackoverflow.com/questions/15689640/net-remoting-client-activated-with-multiple-servers-on-the-same-machine
	/// </summary>
	public class UrlBinaryClientFormatterSinkProvider : IClientChannelSinkProvider
	{
		public IClientChannelSinkProvider Next { get; set; }
		private readonly string _urlPart;

		public UrlBinaryClientFormatterSinkProvider(string urlContains)
		{
			this._urlPart = urlContains;
		}

		/// <summary>
		/// Also returns null when a next provider exists but yields no sink. With no next provider,
		/// the formatter sink is built with a null next sink.
		/// </summary>
		public IClientChannelSink CreateSink(IChannelSender channel, string url, object remoteChannelData)
		{
			if (!url.Contains(this._urlPart))
			{
				return null;
			}

			IClientChannelSink next = null;
			if (this.Next != null)
			{
				next = this.Next.CreateSink(channel, url, remoteChannelData);
				if (next == null)
				{
					return null;
				}
			}

			return new BinaryClientFormatterSink(next);
		}
	}
}
