/*
 * Static helpers that register .NET Remoting IPC and TCP channels and publish a service object.
 * Server sides use binary formatting with full type filter level, and IPC channels authorise the
 * group resolved from the world SID. RegisterService serves an object at "RemoteObject.rem", the
 * URI RemoteClientProxy connects to through a channel from RegisterIPCChannel.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;
using System.Security.Principal;

namespace GalreTia.Remoting
{
	public static class Tools
	{
		/// <summary>
		/// Translates the well-known world SID to its account name, whose Value fills the
		/// authorizedGroup channel property.
		/// </summary>
		private static NTAccount GetEveryOne()
		{
			var everyOne = new SecurityIdentifier(WellKnownSidType.WorldSid, null);

			var account = everyOne.Translate(typeof(NTAccount)) as NTAccount;

			return account;
		}

		/// <summary>
		/// Mono's IPC channel, a Unix socket guarded by its file permissions, can't be secured by
		/// the remoting runtime; where the channel is securable the requested security applies.
		/// </summary>
		private static void RegisterChannel(IChannel channel, bool ensureSecurity)
		{
			ChannelServices.RegisterChannel(channel, ensureSecurity && channel is ISecurableChannel);
		}

		#region Ipc channels

		/// <summary>
		/// The existence check uses channelName alone, so a later call with the same name returns
		/// without registering, even if its port, priority or URL filter differ. Client formatting
		/// only applies to URLs containing urlContains.
		/// </summary>
		public static void RegisterIPCChannel(string portName, string channelName, int priority, string urlContains, bool ensureSecurity)
		{
			var registeredChannel = ChannelServices.GetChannel(channelName);
			if (registeredChannel != null)
			{
				// Already registered
				return;
			}

			var clientSink = new UrlBinaryClientFormatterSinkProvider(urlContains);
			var serverSink = new BinaryServerFormatterSinkProvider
			{
				TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full
			};

			var properties = new Hashtable
			{
				{"name", channelName},
				{"portName", portName},
				{"authorizedGroup", GetEveryOne().Value},
				{"priority", priority.ToString()}
			};

			var channel = new IpcChannel(properties, clientSink, serverSink);
			RegisterChannel(channel, ensureSecurity);
		}

		/// <summary>
		/// The portName string fills the "port" property. Security is always requested, and
		/// directly rather than through RegisterChannel.
		/// </summary>
		public static void RegisterTCPChannel(string portName, string channelName, string urlContains)
		{
			var registeredChannel = ChannelServices.GetChannel(channelName);
			if (registeredChannel != null)
			{
				// Already registered
				return;
			}

			var clientSink = new BinaryClientFormatterSinkProvider();
			var serverSink = new BinaryServerFormatterSinkProvider
			{
				TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full
			};

			var properties = new Hashtable
			{
				{"port", portName},
				{"name", channelName}
			};

			var channel = new TcpChannel(properties, clientSink, serverSink);
			ChannelServices.RegisterChannel(channel, true);
		}

		public static void UnregisterIPCChannel(IChannel channel)
		{
			ChannelServices.UnregisterChannel(channel);
		}

		#endregion

		/// <summary>
		/// Server-only channel with no client sink provider. Marshal publishes the given instance
		/// itself under the fixed URI.
		/// </summary>
		public static void RegisterService(string portName, MarshalByRefObject service)
		{
			var serverSink = new BinaryServerFormatterSinkProvider();
			{
				serverSink.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
			}

			var properties = new Hashtable
			{
				{"portName", portName},
				{"authorizedGroup", GetEveryOne().Value}
			};

			var channel = new IpcChannel(properties, null, serverSink);

			RegisterChannel(channel, true);
			RemotingServices.Marshal(service, "RemoteObject.rem");
		}
	}
}
