/*
 * Notifying wrapper for a two-by-two matrix; it does no arithmetic, and each of its four cells
 * passes through to the same-named field of the wrapped data.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Math
{
	using UBSM = GalreTia.UBSM;

	public class Matrix2x2 : NotifyObject<UBSM.Math.Matrix2x2>, IEquatable<Matrix2x2>
	{
		public bool Equals(Matrix2x2 other)
		{
			return Data.Equals(other.Data);
		}
		
		/// <summary>
		/// Setters always raise a notice, even if the stored value did not change.
		/// </summary>
		public double Cell11 {
			get { return _data.Cell11; }
			set { _data.Cell11=value; OnPropertyChanged("Cell11"); }
		}
		public double Cell12 {
			get { return _data.Cell12; }
			set { _data.Cell12=value; OnPropertyChanged("Cell12"); }	
		}
		public double Cell21 {
			get { return _data.Cell21; }
			set { _data.Cell21=value; OnPropertyChanged("Cell21"); }
		}
		public double Cell22 {
			get { return _data.Cell22; }
			set { _data.Cell22=value; OnPropertyChanged("Cell22"); }	
		}
	}
}
