/*
 * Carries one gateway client's identity, host type, client and host versions and description, and
 * raises a change notification through the inherited OnPropertyChanged whenever any of them is
 * set. One constructor takes the values directly, an internal one builds the object from a
 * remoting contract record, and Clone makes a separate instance with the same values.
 */
using System;
using GalreTia.Gateway.Contracts.Remoting;

namespace GalreTia.Gateway.Client
{
	public class GatewayClient : Notifier, ICloneable
	{
		HostType _ht;
		Version _version;
		Version _gatewayClientVersion;
		Guid _id;
		string _descr;

		public HostType HostType { get { return _ht; }
			internal set { _ht = value; OnPropertyChanged("HostType"); } }

		public Version HostVersion { get { return _version; }
			internal set { _version = value; OnPropertyChanged("HostVersion"); } }

		public Version GatewayClientVersion { get { return _gatewayClientVersion; }
			internal set { _gatewayClientVersion = value; OnPropertyChanged("GatewayClientVersion"); } }

		public Guid ID { get { return _id; }
			internal set { _id = value; OnPropertyChanged("ID"); } }

		public string Description { get { return _descr; }
			set { _descr = value; OnPropertyChanged("Description"); } }

		public GatewayClient(Guid id, HostType t, Version clientVersion, Version hostVersion)
		{
			HostType = t;
			ID = id;
			GatewayClientVersion = clientVersion;
			HostVersion = hostVersion;
		}

		/// <summary>
		/// Chains to the public constructor, so the converted platform, the ID and both versions
		/// are set and notified before Description.
		/// </summary>
		internal GatewayClient(GalreTia.Gateway.Contracts.Remoting.Client cl)
			: this(cl.ID, Converters.Convert(cl.SoftwarePlatform), cl.ClientVersion, cl.Version)
		{ 
			Description = cl.Description;
		}

		public object Clone()
		{
			return new GatewayClient(ID, HostType, GatewayClientVersion, HostVersion) { Description = Description };
		}
	}
}
