using GalreTia.Math.LinAlg;
using System;

namespace GalreTia.Math.Geometry
{
	/// <summary>
	/// A base class for triangles.
	/// </summary>
	public abstract class Triangle<TVec> : IShell, ICloneable
		where TVec : Vector, new()
	{
		#region Fields
		#endregion


		#region Properties

		/// <summary>
		/// Point 1.
		/// </summary>
		public TVec Point1 { get; set; }

		/// <summary>
		/// Point 2.
		/// </summary>
		public TVec Point2 { get; set; }

		/// <summary>
		/// Point 3.
		/// </summary>
		public TVec Point3 { get; set; }

		/// <summary>
		/// Area.
		/// </summary>
		public double Area
		{
			get
			{
				return GetArea();
			}
		}

		/// <summary>
		/// Perimeter.
		/// </summary>
		public double Perimeter
		{
			get
			{
				return GetPerimeter();
			}
		}
		#endregion


		#region Methods

		protected abstract double GetArea();

		/// <summary>
		/// Clone.
		/// </summary>
		public object Clone()
		{
			return GetClone();
		}

		protected abstract Triangle<TVec> GetClone();

		public Triangle()
		{
			// The parameterless constructor creates three default vectors so the points are never
			// null.
			Point1 = new TVec();
			Point2 = new TVec();
			Point3 = new TVec();
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="v1">Point 1.</param>
		/// <param name="v2">Point 2.</param>
		/// <param name="v3">Point 3.</param>
		public Triangle(TVec v1, TVec v2, TVec v3)
		{
			// The given vectors are stored by reference, not copied.
			Point1 = v1;
			Point2 = v2;
			Point3 = v3;
		}

		protected double GetPerimeter()
		{
			double d1 = Point3.Distance(Point2);
			double d2 = Point2.Distance(Point1);
			double d3 = Point1.Distance(Point3);

			return d1 + d2 + d3;
		}

		protected void Reverse()
		{
			// Swaps the first and last points, reversing the winding and the sign of the 2D area.
			TVec temp = Point1;
			Point1 = Point3;
			Point3 = temp;
		}
		#endregion
	}

	/// <summary>
	/// A class representing a triangle in 2D.
	/// </summary>
	public class Triangle2D : Triangle<Vector2>
	{
		#region Fields
		#endregion


		#region Properties
		#endregion


		#region Methods

		protected override double GetArea()
		{
			double x1 = Point1.X;
			double x2 = Point2.X;
			double x3 = Point3.X;

			double y1 = Point1.Y;
			double y2 = Point2.Y;
			double y3 = Point3.Y;

			// Signed area: positive for counterclockwise points. Example: (0,0),(1,0),(0,1) gives
			// 0.5; the reverse order gives -0.5.
			double area = 0.5 * ((x2 - x1) * (y3 - y1) - ((x3 - x1) * (y2 - y1)));
			return area;
		}

		public Triangle2D()
			: base()
		{
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="v1">Point 1.</param>
		/// <param name="v2">Point 2.</param>
		/// <param name="v3">Point 3.</param>
		public Triangle2D(Vector2 v1, Vector2 v2, Vector2 v3) 
			: base(v1, v2, v3)
		{
		}

		protected override Triangle<Vector2> GetClone()
		{
			// Points are cloned so the copy is independent of this triangle.
			return new Triangle2D(
				Point1.Clone() as Vector2,
				Point2.Clone() as Vector2,
				Point3.Clone() as Vector2);
		}
		#endregion
	}

	/// <summary>
	/// A class representing a triangle in 3D.
	/// </summary>
	public class Triangle3D : Triangle<Vector3>
	{
		#region Fields
		/// <summary>
		/// Tolerance for the degeneracy test and the inside test, so points on an edge count as
		/// inside.
		/// </summary>
		private static double _tol = 1e-9;
		#endregion


		#region Properties
		#endregion


		#region Methods
		public Triangle3D() : base()
		{
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="v1">Point 1.</param>
		/// <param name="v2">Point 2.</param>
		/// <param name="v3">Point 3.</param>
		public Triangle3D(Vector3 v1, Vector3 v2, Vector3 v3) : base(v1, v2, v3) { }

		/// <summary>
		/// The cross product of the two edges; its length is twice the area and its direction
		/// follows the point order.
		/// </summary>
		private Vector3 GetNormalVector()
		{
			Vector3 v1 = Point2 - Point1;
			Vector3 v2 = Point3 - Point1;
			return v1.CrossProduct(v2);
		}

		private Plane GetPlane()
		{
			// Find surface normal.
			Vector3 normal = GetNormalVector();
			// For a degenerate triangle the normal is zero before Normalize.
			normal.Normalize();

			// Create a plane passing through Point1.
			return new Plane(Point1, normal);
		}

		/// <summary>
		/// Find intersection point with a ray.
		/// </summary>
		/// <param name="ray">Ray.</param>
		/// <param name="intersectionPt">Intersection point.</param>
		/// <returns>True if point is projectable to plane and is located inside this triangle.</returns>
		public bool TryGetIntersectionPoint(Ray ray, out Vector3 intersectionPt)
		{
			// Tests against the whole plane first, then keeps the hit only if it lies in the
			// triangle.
			Plane plane = GetPlane();

			// Get the plane-ray intersection point.
			bool intersFound = plane.TryGetIntersectionPoint(ray, out intersectionPt);

			if (!intersFound)
			{
				return false;
			}

			// Check whether the intersection point is inside this triangle.
			return IsPointInside(intersectionPt);
		}

		/// <summary>
		/// Find intersection point with a line segment.
		/// </summary>
		/// <param name="segment">Line segment.</param>
		/// <param name="intersectionPt">Intersection point.</param>
		/// <returns>True if the segment meets the plane at a point located inside this triangle.</returns>
		public bool TryGetIntersectionPoint(LineSegment3D segment, out Vector3 intersectionPt)
		{
			Plane plane = GetPlane();

			// Get the plane-line intersection point.
			bool intersFound = plane.TryGetIntersectionPoint(segment, out intersectionPt);

			if (!intersFound)
			{
				return false;
			}

			// Check whether the intersection point is inside this triangle.
			return IsPointInside(intersectionPt);
		}

		/// <summary>
		/// Find whether a point lying in the plane is inside the triangle.
		/// </summary>
		/// <param name="pt">Point.</param>
		/// <returns>If inside.</returns>
		private bool IsPointInside(Vector3 pt)
		{
			// WARNING: The given point must lay in the triangle plane.
			// Check https://gamedev.stackexchange.com/questions/97213/is-this-correct-get-whether-3d-point-is-inside-triangle
			Vector3 v0 = Point3 - Point1;
			Vector3 v1 = Point2 - Point1;
			Vector3 v2 = pt - Point1;

			double dot00 = v0.DotProduct(v0);
			double dot01 = v0.DotProduct(v1);
			double dot02 = v0.DotProduct(v2);
			double dot11 = v1.DotProduct(v1);
			double dot12 = v1.DotProduct(v2);

			// Zero for a degenerate triangle (collinear or coincident points), which is then never
			// hit.
			double invDenom = dot00 * dot11 - dot01 * dot01;

			// Test for denominator.
			if (System.Math.Abs(invDenom) > _tol * dot00 * dot11)
			{
				// u weights the edge to Point2 and v the edge to Point3; the point is inside when
				// u ≥ 0, v ≥ 0 and u + v ≤ 1, within the tolerance.
				double u = (dot00 * dot12 - dot01 * dot02) / invDenom;
				double v = (dot11 * dot02 - dot01 * dot12) / invDenom;

				// Check if point is in triangle.
				return u >= -_tol && v >= -_tol && (u + v) <= 1.0 + _tol;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// The 3D area is never negative, unlike the 2D signed area.
		/// </summary>
		protected override double GetArea()
		{
			// Half of the cross product of the two edges.
			return 0.5 * GetNormalVector().Norm;
		}

		protected override Triangle<Vector3> GetClone()
		{
			return new Triangle3D(
				Point1.Clone() as Vector3,
				Point2.Clone() as Vector3,
				Point3.Clone() as Vector3);
		}
		#endregion
	}
}
