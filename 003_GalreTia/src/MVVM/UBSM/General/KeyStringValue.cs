/*
 * Notifying wrapper for a key/string pair; no validation happens here, so a null key or value goes
 * straight into the wrapped data and a notice follows.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.General
{
	using UBSM = GalreTia.UBSM;

	public class KeyStringValue : NotifyObject<UBSM.General.KeyStringValue>, IEquatable<KeyStringValue>
	{
		public bool Equals(KeyStringValue other)
		{
			return Data.Equals(other.Data);
		}
		
		
		public string Key {
			get { return _data.Key; }
			set { _data.Key=value; OnPropertyChanged("Key"); }
		}
		
		public string Value {
			get { return _data.Value; }
			set { _data.Value=value; OnPropertyChanged("Value"); }
		}
	}
}
