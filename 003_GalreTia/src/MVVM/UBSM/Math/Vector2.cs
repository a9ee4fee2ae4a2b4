/*
 * Notifying wrapper for a 2D vector whose X and Y read and write the wrapped data, each setter
 * raising a notice for its own property.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Math
{
	using UBSM = GalreTia.UBSM;

	public class Vector2 : NotifyObject<UBSM.Math.Vector2>, IEquatable<Vector2>
	{
		public bool Equals(Vector2 other)
		{
			return Data.Equals(other.Data);
		}
		
		public double X {
			get { return _data.X; }
			set { _data.X=value; OnPropertyChanged("X"); }
		}
		
		public double Y {
			get { return _data.Y; }
			set { _data.Y=value; OnPropertyChanged("Y"); }	
		}
	}
}
