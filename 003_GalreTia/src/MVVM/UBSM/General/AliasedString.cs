/*
 * Notifying wrapper for an aliased string: Default passes through to the wrapped data and raises a
 * change notice, while Aliases holds key/string wrappers.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.General
{
	using UBSM = GalreTia.UBSM;

	public class AliasedString : NotifyObject<UBSM.General.AliasedString>, IEquatable<AliasedString>
	{
		public bool Equals(AliasedString other)
		{
			return Data.Equals(other.Data);
		}
		
		public string Default {
			get { return _data.Default; }
			set { _data.Default=value; OnPropertyChanged("Default"); }
		}
		
		public ObservableNotifyCollection<KeyStringValue, UBSM.General.KeyStringValue> Aliases { get; private set; }
	}
}
