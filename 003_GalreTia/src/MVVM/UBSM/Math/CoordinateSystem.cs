/*
 * Notifying wrapper exposing three Vector3 wrappers named X, Y and Z; equality is decided by the
 * wrapped data.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Math
{	
	using UBSM = GalreTia.UBSM;

	public class CoordinateSystem : NotifyObject<UBSM.Math.CoordinateSystem>, IEquatable<CoordinateSystem>
	{
		public bool Equals(CoordinateSystem other)
		{
			return Data.Equals(other.Data);
		}
		
		
		public Vector3 X { get; private set; }
		public Vector3 Y { get; private set; }
		public Vector3 Z { get; private set; }
	}
}
