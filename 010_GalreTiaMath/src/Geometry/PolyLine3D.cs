/*
 * Computes the path length of a 3D polyline as the sum of straight-line distances between
 * consecutive points, and caches it. GetLength fills the cache through CalculateProperties.
 * DoOnVerticesChanged clears the cache flag, so the next GetLength recomputes the length. Vertex
 * modifiers read coordinates through GetVertexLocation, which is handed to Apply3D.
 */
using GalreTia.Math.LinAlg;
using System;
using System.Collections.Generic;

namespace GalreTia.Math.Geometry
{
	/// <summary>
	/// A class representing a 3D polyline.
	/// </summary>
	[Serializable]
	public class PolyLine3D : PolyLine<Vector3>
	{
		#region Fields
		/// <summary>
		/// True while _length matches the current points.
		/// </summary>
		private bool _calcProperties;
		private double _length;
		#endregion


		#region Properties
		#endregion


		#region Methods

		protected override double GetLength()
		{
			CalculateProperties();
			return _length;
		}

		/// <summary>
		/// Set default properties.
		/// </summary>
		public PolyLine3D()
		{
		}

		/// <summary>
		/// Set properties from another polyline.
		/// </summary>
		/// <param name="polyline">A polyline to set from.</param>
		public PolyLine3D(PolyLine3D polyline)
			: base(polyline)
		{
			// The length is copied only when the source cache is valid; otherwise it is recomputed
			// on the first GetLength.
			_calcProperties = polyline._calcProperties;
			if (_calcProperties)
			{
				_length = polyline._length;
			}
		}

		/// <summary>
		/// Set properties from a list.
		/// </summary>
		/// <param name="pointList">A list with points to set from.</param>
		public PolyLine3D(IList<Vector3> pointList)
			: base(pointList)
		{
		}

		private void CalculateProperties()
		{
			if (!_calcProperties) // no cached value
			{
				_length = 0.0;

				// With zero or one point the length stays 0.
				if (PointsCount > 1)
				{
					double x1, y1, z1, x2, y2, z2;
					// The previous point is carried forward, so each point is read once. For
					// example, (0,0,0), (3,4,0), (3,4,12) gives 5 + 12 = 17.
					GetPoint(0, out x2, out y2, out z2);

					for (int i = 1; i < PointsCount; i++)
					{
						x1 = x2;
						y1 = y2;
						z1 = z2;
						GetPoint(i, out x2, out y2, out z2);

						// Calculate the difference.
						double dx = x2 - x1;
						double dy = y2 - y1;
						double dz = z2 - z1;

						_length += System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
					}
				}

				// Set even when there are fewer than two points, so the cached 0 is reused.
				_calcProperties = true;
			}
		}

		public void GetVertexLocation(int vertexIndex, out double x, out double y, out double z)
		{
			var vertex = VertexLocation(vertexIndex);
			x = vertex.X;
			y = vertex.Y;
			z = vertex.Z;
		}

		public void GetPoint(int index, out double x, out double y, out double z)
		{
			var vertex = Point(index);
			x = vertex.X;
			y = vertex.Y;
			z = vertex.Z;
		}

		protected override void DoOnVerticesChanged()
		{
			_calcProperties = false;
		}

		protected override void ApplyVertexModifier(
			int vertexIndex,
			int verticesCount,
			bool isClosedPath,
			VertexModifier vertexModifier,
			FuncGetLastPointOrDefault funcGetLastPointOrDefault,
			Action<Vector3> funcAddPoint)
		{
			vertexModifier.Apply3D(
				vertexIndex,
				verticesCount,
				isClosedPath,
				GetVertexLocation,
				funcGetLastPointOrDefault,
				funcAddPoint);
		}

		protected override PolyLine<Vector3> GetClone()
		{
			// The copy constructor also carries over a valid cached length.
			return new PolyLine3D(this);
		}
		#endregion
	}
}
