/*
 * Notifying wrapper for a key/bool pair; setters store into the wrapped data, then announce the
 * change even when the value did not change.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.General
{
	using UBSM = GalreTia.UBSM;

	public class KeyBoolValue : NotifyObject<UBSM.General.KeyBoolValue>, IEquatable<KeyBoolValue>
	{
		public bool Equals(KeyBoolValue other)
		{
			return Data.Equals(other.Data);
		}
		
		
		public string Key {
			get { return _data.Key; }
			set { _data.Key=value; OnPropertyChanged("Key"); }
		}
		
		public bool Value {
			get { return _data.Value; }
			set { _data.Value=value; OnPropertyChanged("Value"); }
		}
	}
}
