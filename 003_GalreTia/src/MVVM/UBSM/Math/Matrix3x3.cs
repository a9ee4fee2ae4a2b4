/*
 * Notifying wrapper for a three-by-three matrix: nine cell properties, each reading and writing
 * the same-named field of the wrapped data and raising a change notice on every set.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Math
{
	using UBSM = GalreTia.UBSM;

	public class Matrix3x3 : NotifyObject<UBSM.Math.Matrix3x3>, IEquatable<Matrix3x3>
	{
		public bool Equals(Matrix3x3 other)
		{
			return Data.Equals(other.Data);
		}
		
		
		/// <summary>
		/// Each setter writes before notifying, so a listener that reads the property back sees the
		/// new value.
		/// </summary>
		public double Cell11 {
			get { return _data.Cell11; }
			set { _data.Cell11=value; OnPropertyChanged("Cell11"); }
		}
		public double Cell12 {
			get { return _data.Cell12; }
			set { _data.Cell12=value; OnPropertyChanged("Cell12"); }	
		}
		public double Cell13 {
			get { return _data.Cell13; }
			set { _data.Cell13=value; OnPropertyChanged("Cell13"); }
		}
		
		/// <summary>
		/// A notice names a single cell, so updating a whole row means three separate notices.
		/// </summary>
		public double Cell21 {
			get { return _data.Cell21; }
			set { _data.Cell21=value; OnPropertyChanged("Cell21"); }
		}
		public double Cell22 {
			get { return _data.Cell22; }
			set { _data.Cell22=value; OnPropertyChanged("Cell22"); }	
		}
		public double Cell23 {
			get { return _data.Cell23; }
			set { _data.Cell23=value; OnPropertyChanged("Cell23"); }	
		}
		
		public double Cell31 {
			get { return _data.Cell31; }
			set { _data.Cell31=value; OnPropertyChanged("Cell31"); }
		}
		public double Cell32 {
			get { return _data.Cell32; }
			set { _data.Cell32=value; OnPropertyChanged("Cell32"); }	
		}
		public double Cell33 {
			get { return _data.Cell33; }
			set { _data.Cell33=value; OnPropertyChanged("Cell33"); }	
		}
	}
}
