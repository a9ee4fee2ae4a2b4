/*
 * Notifying wrapper for a key/double pair; getters read the wrapped data directly, and setters
 * update it before raising a change notice for listeners.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.General
{
	using UBSM = GalreTia.UBSM;

	public class KeyDoubleValue : NotifyObject<UBSM.General.KeyDoubleValue>, IEquatable<KeyDoubleValue>
	{
		public bool Equals(KeyDoubleValue other)
		{
			return Data.Equals(other.Data);
		}
		
		
		public string Key {
			get { return _data.Key; }
			set { _data.Key=value; OnPropertyChanged("Key"); }
		}
		
		public double Value {
			get { return _data.Value; }
			set { _data.Value=value; OnPropertyChanged("Value"); }
		}
	}
}
