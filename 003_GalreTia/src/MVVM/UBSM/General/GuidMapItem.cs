/*
 * Notifying wrapper for an item pairing a base Guid with a replacement Guid; each setter writes
 * the wrapped data first, then raises a notice named after the property.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.General
{	
	using UBSM = GalreTia.UBSM;

	public class GuidMapItem : NotifyObject<UBSM.General.GuidMapItem>, IEquatable<GuidMapItem>
	{
		public bool Equals(GuidMapItem other)
		{
			return Data.Equals(other.Data);
		}
		
		
		//BaseID:
		public Guid BaseID {
			get { return _data.BaseID; }
			set { _data.BaseID=value; OnPropertyChanged("BaseID"); }
		}

		//Replaced with:
		public Guid ReplacedWith {
			get { return _data.ReplacedWith; }
			set { _data.ReplacedWith=value; OnPropertyChanged("ReplacedWith"); }
		}
	}
}
