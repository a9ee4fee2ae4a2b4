/*
 * Notifying wrapper for the same-named data-layer attribute; Equals delegates to the wrapped data,
 * so a null argument throws.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM
{
	using UBSM = GalreTia.UBSM;

	public class IsNotContentAttribute : NotifyObject<UBSM.IsNotContentAttribute>, IEquatable<IsNotContentAttribute>
	{
		public bool Equals(IsNotContentAttribute other)
		{
			return Data.Equals(other.Data);
		}
	}
}
