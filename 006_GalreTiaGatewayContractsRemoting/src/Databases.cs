using System;

namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>
	/// Represents the different <see cref="Database"/>s that can be managed.
	/// </summary>
	[Serializable]
    public enum Databases
    {
		/// <summary>
		/// The authentication database managed by an <see cref="ICommunicationServerService"/>.
		/// </summary>
		Authentication,

		/// <summary>
		/// The exchange database managed by an <see cref="IExchangeService"/>.
		/// </summary>
		Exchange,

		/// <summary>
		/// The UBSM database managed by an <see cref="IDatabaseService"/>.
		/// </summary>
		UBSM
    }
}
