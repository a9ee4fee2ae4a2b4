using GalreTia.Math.LinAlg;
using System;
using System.Collections.Generic;

namespace GalreTia.Math.Geometry
{
	/// <summary>
	/// A class representing a 2D polyline.
	/// </summary>
	[Serializable]
	public class PolyLine2D : PolyLine<Vector2>
	{
		#region Fields
		private bool _calcProperties;
		private double _length;
		#endregion


		#region Properties
		#endregion


		#region Methods

		/// <summary>
		/// The length is computed lazily on first read and cached until the vertices change.
		/// </summary>
		protected override double GetLength()
		{
			CalculateProperties();
			return _length;
		}

		/// <summary>
		/// Set default properties.
		/// </summary>
		public PolyLine2D()
		{
		}

		/// <summary>
		/// Set properties from another polyline.
		/// </summary>
		/// <param name="polyline">A polyline to set from.</param>
		public PolyLine2D(PolyLine2D polyline)
			: base(polyline)
		{
			// Copies the cached length only when it is valid, so a stale value is never carried
			// over.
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
		public PolyLine2D(IList<Vector2> pointList)
			: base(pointList)
		{
		}

		/// <summary>
		/// Sums the straight distances between consecutive points; the path is not closed here, so
		/// no segment joins the last point back to the first. Example: (0,0),(3,4),(3,10) gives 5 +
		/// 6 = 11.
		/// </summary>
		private void CalculateProperties()
		{
			if (!_calcProperties) // no cached value
			{
				_length = 0.0;

				// With zero or one point the length stays 0.
				if (PointsCount > 1)
				{
					double x1, y1, x2, y2;
					GetPoint(0, out x2, out y2);

					for (int i = 1; i < PointsCount; i++)
					{
						x1 = x2;
						y1 = y2;
						GetPoint(i, out x2, out y2);

						// Calculate the difference and the properties.
						double dx = x2 - x1;
						double dy = y2 - y1;
						_length += System.Math.Sqrt(dx * dx + dy * dy);
					}
				}

				// Marks the cached length valid; DoOnVerticesChanged clears this flag so the next
				// read recomputes.
				_calcProperties = true;
			}
		}

		public void GetVertexLocation(int vertexIndex, out double x, out double y)
		{
			var vertex = VertexLocation(vertexIndex);
			x = vertex.X;
			y = vertex.Y;
		}

		public void GetPoint(int index, out double x, out double y)
		{
			var vertex = Point(index);
			x = vertex.X;
			y = vertex.Y;
		}

		public List<Polygon2D> Widen(double offset, bool expandEnds = false)
		{
			return Path2DTools.Widen(this, offset, expandEnds);
		}

		protected override void DoOnVerticesChanged()
		{
			// Any vertex change invalidates the cached length.
			_calcProperties = false;
		}

		protected override void ApplyVertexModifier(
			int vertexIndex,
			int verticesCount,
			bool isClosedPath,
			VertexModifier vertexModifier,
			FuncGetLastPointOrDefault funcGetLastPointOrDefault,
			Action<Vector2> funcAddPoint)
		{
			// Passes GetVertexLocation so the modifier reads vertex locations rather than
			// generated points.
			vertexModifier.Apply2D(
				vertexIndex,
				verticesCount,
				isClosedPath,
				GetVertexLocation,
				funcGetLastPointOrDefault,
				funcAddPoint);
		}

		protected override PolyLine<Vector2> GetClone()
		{
			return new PolyLine2D(this);
		}
		#endregion
	}
}
