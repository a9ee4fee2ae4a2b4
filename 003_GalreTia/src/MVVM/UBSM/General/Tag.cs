/*
 * Notifying wrapper for a tag with a Guid ID and an aliased-string name; only ID passes through to
 * the wrapped data here.
 */
using System;
using GalreTia.Gateway.Client;
using GalreTia.MVVM.UBSM.General;

namespace GalreTia.MVVM.UBSM.General
{
	using UBSM = GalreTia.UBSM;

	public class Tag : NotifyObject<UBSM.General.Tag>, IEquatable<Tag>
	{
		public bool Equals(Tag other)
		{
			return Data.Equals(other.Data);
		}
		
		
		//ID:
		public Guid ID {
			get { return _data.ID; }
			set { _data.ID=value; OnPropertyChanged("ID"); }
		}
		
		//Name:
		public AliasedString Name { get; private set; }
	}
}
