using System;
using System.Collections.Generic;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    /// <summary>
    /// Gives the last point a path has produced so far, or null when there is none yet.
    /// </summary>
    public delegate Vector FuncGetLastPointOrDefault();

    /// <summary>
    /// Replaces a path vertex by a fillet: a circular arc of the given radius, tangent to both
    /// edges at the vertex, made of nPoints points from the tangent point on the incoming edge to
    /// the one on the outgoing edge (2 points give a chamfer). A vertex at an open path's end, a
    /// straight or folded-back corner, a radius or point count below what an arc needs leave the
    /// vertex as it is.
    /// </summary>
    [Serializable]
    public class VertexModifier
    {
        public delegate void FuncGetVertexLocation2D(int index, out double x, out double y);
        public delegate void FuncGetVertexLocation3D(int index, out double x, out double y, out double z);

        public double Radius { get; private set; }
        public int NumberOfPoints { get; private set; }

        public VertexModifier(double radius, int numberOfPoints)
        {
            Radius = radius;
            NumberOfPoints = numberOfPoints;
        }

        public void Apply2D(int vertexIndex, int verticesCount, bool isClosedPath,
            FuncGetVertexLocation2D funcGetVertexLocation, FuncGetLastPointOrDefault funcGetLastPointOrDefault,
            Action<Vector2> funcAddPoint)
        {
            Func<int, Vector2> location = i =>
            {
                double x, y;
                funcGetVertexLocation(i, out x, out y);
                return new Vector2(x, y);
            };
            Apply(vertexIndex, verticesCount, isClosedPath, location, funcGetLastPointOrDefault, funcAddPoint);
        }

        public void Apply3D(int vertexIndex, int verticesCount, bool isClosedPath,
            FuncGetVertexLocation3D funcGetVertexLocation, FuncGetLastPointOrDefault funcGetLastPointOrDefault,
            Action<Vector3> funcAddPoint)
        {
            Func<int, Vector3> location = i =>
            {
                double x, y, z;
                funcGetVertexLocation(i, out x, out y, out z);
                return new Vector3(x, y, z);
            };
            Apply(vertexIndex, verticesCount, isClosedPath, location, funcGetLastPointOrDefault, funcAddPoint);
        }

        private void Apply<T>(int vertexIndex, int verticesCount, bool isClosedPath, Func<int, T> location,
            FuncGetLastPointOrDefault funcGetLastPointOrDefault, Action<T> funcAddPoint) where T : Vector
        {
            T corner = location(vertexIndex);
            int previous = Path2DTools.PreviousIndex(vertexIndex, verticesCount, isClosedPath);
            int next = Path2DTools.NextIndex(vertexIndex, verticesCount, isClosedPath);
            List<T> arc = null;
            if (previous >= 0 && next < verticesCount && previous != next)
                arc = Fillet(location(previous), corner, location(next));
            if (arc == null)
                arc = new List<T> { corner };
            foreach (T p in arc)
            {
                // A tangent point that falls on the point produced last is not repeated.
                Vector last = funcGetLastPointOrDefault == null ? null : funcGetLastPointOrDefault();
                if (last == null || !last.Equals(p, 1e-9))
                    funcAddPoint(p);
            }
        }

        private List<T> Fillet<T>(T previous, T corner, T next) where T : Vector
        {
            if (Radius <= 0 || NumberOfPoints < 2)
                return null;
            Vector u = previous - corner;
            Vector w = next - corner;
            if (u.Norm == 0 || w.Norm == 0)
                return null;
            u.Normalize();
            w.Normalize();
            // theta is the corner's inner angle; the tangent points lie r/tan(theta/2) from the
            // corner and the centre r/sin(theta/2) along the bisector.
            double theta = System.Math.Acos(System.Math.Max(-1, System.Math.Min(1, u * w)));
            if (theta < 1e-9 || System.Math.PI - theta < 1e-9)
                return null;
            double tangentDistance = Radius / System.Math.Tan(0.5 * theta);
            Vector bisector = u + w;
            bisector.Normalize();
            Vector centre = corner + (Radius / System.Math.Sin(0.5 * theta)) * bisector;
            Vector a = corner + tangentDistance * u - centre;
            Vector b = corner + tangentDistance * w - centre;
            // Spherical interpolation from a to b keeps every point on the circle, in 2D and 3D.
            double alpha = System.Math.PI - theta;
            List<T> points = new List<T>(NumberOfPoints);
            for (int i = 0; i < NumberOfPoints; i++)
            {
                double t = (double)i / (NumberOfPoints - 1);
                double fa = System.Math.Sin((1 - t) * alpha) / System.Math.Sin(alpha);
                double fb = System.Math.Sin(t * alpha) / System.Math.Sin(alpha);
                T p = (T)corner.Clone();
                for (int k = 0; k < p.Rows; k++)
                    p[k] = centre[k] + fa * a[k] + fb * b[k];
                points.Add(p);
            }
            return points;
        }
    }
}
