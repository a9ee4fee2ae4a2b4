/*
 * Notifying wrapper for a named numeric measurement with an integer ID; all three properties pass
 * through to the wrapped data.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Physical
{
	using UBSM = GalreTia.UBSM;

	public class Measurement : NotifyObject<UBSM.Physical.Measurement>, IEquatable<Measurement>
	{
		public bool Equals(Measurement other)
		{
			return Data.Equals(other.Data);
		}
		
		
		/// <summary>
		/// Unlike most wrappers here, this ID is an int, not a Guid.
		/// </summary>
		public int ID {
			get { return _data.ID; }
			set { _data.ID=value; OnPropertyChanged("ID"); }
		}

		public string Name {
			get { return _data.Name; }
			set { _data.Name=value; OnPropertyChanged("Name"); }
		}

		public double Value {
			get { return _data.Value; }
			set { _data.Value=value; OnPropertyChanged("Value"); }
		}
	}
}
