/*
 * Notifying wrapper around the data-layer attribute of the same name, with equality taken from the
 * wrapped data.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM
{
	using UBSM = GalreTia.UBSM;

	public class IgnoreInDatabaseAttribute : NotifyObject<UBSM.IgnoreInDatabaseAttribute>, IEquatable<IgnoreInDatabaseAttribute>
	{
		public bool Equals(IgnoreInDatabaseAttribute other)
		{
			return Data.Equals(other.Data);
		}
	}
}
