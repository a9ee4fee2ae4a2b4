/*
 * Wraps the matching data-layer attribute for change notification; two wrappers are equal exactly
 * when their wrapped data are equal.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM
{
	using UBSM = GalreTia.UBSM;
	
	public class IgnoreOrderForContentAttribute : NotifyObject<UBSM.IgnoreOrderForContentAttribute>, IEquatable<IgnoreOrderForContentAttribute>
	{
		public bool Equals(IgnoreOrderForContentAttribute other)
		{
			return Data.Equals(other.Data);
		}
	}
}
