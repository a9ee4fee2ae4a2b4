/*
 * Notifying wrapper for a key/int pair; each property is a pass-through to the wrapped data, and
 * each setter raises its notice after the write.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.General
{
	using UBSM = GalreTia.UBSM;

	public class KeyIntegerValue : NotifyObject<UBSM.General.KeyIntegerValue>, IEquatable<KeyIntegerValue>
	{
		public bool Equals(KeyIntegerValue other)
		{
			return Data.Equals(other.Data);
		}
		
		
		public string Key {
			get { return _data.Key; }
			set { _data.Key=value; OnPropertyChanged("Key"); }
		}

		public int Value {
			get { return _data.Value; }
			set { _data.Value=value; OnPropertyChanged("Value"); }
		}
	}
}
