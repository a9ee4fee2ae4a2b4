/*
 * 2D line segment whose clone is a new segment that holds the same two endpoint objects rather
 * than copies of them.
 */
using System;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    public class LineSegment2D : LineSegment<Vector2>
	{
		public LineSegment2D()
		{
			Point1 = new Vector2();
			Point2 = new Vector2();
		}

		public LineSegment2D(Vector2 v1, Vector2 v2)
		{
			Point1 = v1;
			Point2 = v2;
		}

		protected override LineSegment<Vector2> GetClone()
		{
			return new LineSegment2D() { Point1 = this.Point1, Point2 = this.Point2 };
		}
	}
}
