/*
 * Notifying wrapper grouping four typed key/value collections, each pairing a wrapper type with
 * its data-layer counterpart.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.General
{
	using UBSM = GalreTia.UBSM;

	public class KeyValues : NotifyObject<UBSM.General.KeyValues>, IEquatable<KeyValues>
	{
		public bool Equals(KeyValues other)
		{
			return Data.Equals(other.Data);
		}
		
		/// <summary>
		/// Equality above compares only the wrapped data, not these wrapper collections directly.
		/// </summary>
		public ObservableNotifyCollection<KeyDoubleValue, UBSM.General.KeyDoubleValue> DoubleValues { get; private set; }
		public ObservableNotifyCollection<KeyIntegerValue, UBSM.General.KeyIntegerValue> IntegerValues { get; private set; }
		public ObservableNotifyCollection<KeyStringValue, UBSM.General.KeyStringValue> StringValues { get; private set; }
		public ObservableNotifyCollection<KeyBoolValue, UBSM.General.KeyBoolValue> BoolValues { get; private set; }
	}
}
