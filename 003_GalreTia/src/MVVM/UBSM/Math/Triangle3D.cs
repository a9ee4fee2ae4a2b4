/*
 * Same shape as the 2D triangle wrapper but with Vector3 points P1 to P3; equality compares the
 * wrapped data.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Math
{
	using UBSM = GalreTia.UBSM;

	public class Triangle3D : NotifyObject<UBSM.Math.Triangle3D>, IEquatable<Triangle3D>
	{
		public bool Equals(Triangle3D other)
		{
			return Data.Equals(other.Data);
		}
		
		
		public Vector3 P1 { get; private set; }
		public Vector3 P2 { get; private set; }
		public Vector3 P3 { get; private set; }
	}
}
