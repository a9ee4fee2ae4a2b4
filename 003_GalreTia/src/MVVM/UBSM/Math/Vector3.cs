/*
 * Notifying wrapper for a 3D vector; X, Y and Z are pass-throughs to the wrapped data, and setting
 * one raises a notice naming only that component.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Math
{
	using UBSM = GalreTia.UBSM;

	public class Vector3 : NotifyObject<UBSM.Math.Vector3>, IEquatable<Vector3>
	{
		public bool Equals(Vector3 other)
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
		
		public double Z {
			get { return _data.Z; }
			set { _data.Z=value; OnPropertyChanged("Z"); }	
		}
	}
}
