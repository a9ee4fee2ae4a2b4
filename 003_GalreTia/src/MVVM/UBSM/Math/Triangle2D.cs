/*
 * Notifying wrapper exposing three Vector2 point wrappers P1 to P3; equality compares the wrapped
 * data.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Math
{
	using UBSM = GalreTia.UBSM;

	public class Triangle2D : NotifyObject<UBSM.Math.Triangle2D>, IEquatable<Triangle2D>
	{
		public bool Equals(Triangle2D other)
		{
			return Data.Equals(other.Data);
		}
		
		
		public Vector2 P1 { get; private set; }
		public Vector2 P2 { get; private set; }
		public Vector2 P3 { get; private set; }
	}
}
