/*
 * 3D line segment built from two endpoints. Cloning yields a new segment that holds the same
 * Vector3 endpoint objects, not copies.
 */
using System;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    public class LineSegment3D : LineSegment<Vector3>
	{
		public LineSegment3D()
		{
			Point1 = new Vector3();
			Point2 = new Vector3();
		}

		public LineSegment3D(Vector3 v1, Vector3 v2)
		{
			Point1 = v1;
			Point2 = v2;
		}

		protected override LineSegment<Vector3> GetClone()
		{
			return new LineSegment3D() { Point1 = this.Point1, Point2 = this.Point2 };
		}
	}
}
