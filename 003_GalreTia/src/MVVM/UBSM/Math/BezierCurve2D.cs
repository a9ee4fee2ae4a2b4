/*
 * Notifying wrapper for a 2D Bezier curve exposing its begin point, two control points and end
 * point as Vector2 wrappers; equality compares the wrapped data.
 */
using System;
using GalreTia.Gateway.Client;

namespace GalreTia.MVVM.UBSM.Math
{	
	using UBSM = GalreTia.UBSM;

	public class BezierCurve2D : NotifyObject<UBSM.Math.BezierCurve2D>, IEquatable<BezierCurve2D>
	{
		public bool Equals(BezierCurve2D other)
		{
			return Data.Equals(other.Data);
		}
		
		
		public Vector2 BeginPoint { get; private set; }
		public Vector2 BeginControlPoint { get; private set; }
		public Vector2 EndControlPoint { get; private set; }
		public Vector2 EndPoint { get; private set; }
	}
}
