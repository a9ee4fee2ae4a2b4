/*
 * Abstract segment between two vectors whose length is their distance. Clone defers to each
 * subclass's GetClone, so the copy keeps its concrete type.
 */
using System;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
	public abstract class LineSegment<TVector> : ICurve, ICloneable
		where TVector : Vector, new()
	{
		public TVector Point1 { get; set; }
		public TVector Point2 { get; set; }

		public double Length
		{
			get { return Point1.Distance(Point2); }
		}

		public LineSegment()
		{
			Point1 = new TVector();
			Point2 = new TVector();
		}

		public object Clone()
		{
			return this.GetClone();
		}

		protected abstract LineSegment<TVector> GetClone();
		
	}
}
