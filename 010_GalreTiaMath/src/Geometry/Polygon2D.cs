using System;
using System.Collections.Generic;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    /// <summary>
    /// A closed polygon in the plane. Areas and the centroid are taken over the points, that is
    /// with fillets applied.
    /// </summary>
    [Serializable]
    public class Polygon2D : Polygon<Vector2>
    {
        public Polygon2D()
        {
        }

        public Polygon2D(Polygon2D polygon) : base(polygon)
        {
        }

        public Polygon2D(IList<Vector2> pointList) : base(pointList)
        {
        }

        /// <summary>
        /// Shoelace area: positive for counterclockwise points, negative for clockwise ones.
        /// </summary>
        public double SignedArea()
        {
            double sum = 0;
            int n = PointsCount;
            for (int i = 0; i < n; i++)
            {
                Vector2 p = Point(i), q = Point((i + 1) % n);
                sum += p.X * q.Y - q.X * p.Y;
            }
            return 0.5 * sum;
        }

        protected override double GetArea()
        {
            return System.Math.Abs(SignedArea());
        }

        /// <summary>
        /// The centroid of the enclosed area; for a polygon without area, the mean of its points.
        /// </summary>
        public Vector2 G
        {
            get
            {
                int n = PointsCount;
                double a = 0, sx = 0, sy = 0, mx = 0, my = 0;
                for (int i = 0; i < n; i++)
                {
                    Vector2 p = Point(i), q = Point((i + 1) % n);
                    double cross = p.X * q.Y - q.X * p.Y;
                    a += cross;
                    sx += (p.X + q.X) * cross;
                    sy += (p.Y + q.Y) * cross;
                    mx += p.X;
                    my += p.Y;
                }
                if (System.Math.Abs(a) > 1e-20)
                    return new Vector2(sx / (3 * a), sy / (3 * a));
                return n > 0 ? new Vector2(mx / n, my / n) : new Vector2();
            }
        }

        public bool IsClockWise
        {
            get { return SignedArea() < 0; }
        }

        public void OrderClockwise()
        {
            if (!IsClockWise)
                Reverse();
        }

        /// <summary>
        /// Mirrors the polygon in place about the vertical line x = x0. The winding is reversed.
        /// </summary>
        public void MirrorY(double x0)
        {
            for (int i = 0; i < VerticesCount; i++)
                VertexLocation(i).X = 2 * x0 - VertexLocation(i).X;
            VerticesChanged();
        }

        /// <summary>
        /// Rotates the polygon in place about the origin by angle (radians, counterclockwise).
        /// </summary>
        public void Rotate(double angle)
        {
            for (int i = 0; i < VerticesCount; i++)
                VertexLocation(i).Rotate(angle);
            VerticesChanged();
        }

        public void GetPoint(int index, out double x, out double y)
        {
            Vector2 p = Point(index);
            x = p.X;
            y = p.Y;
        }

        public void GetVertexLocation(int vertexIndex, out double x, out double y)
        {
            Vector2 v = VertexLocation(vertexIndex);
            x = v.X;
            y = v.Y;
        }

        protected override void ApplyVertexModifier(int vertexIndex, int verticesCount, bool isClosedPath,
            VertexModifier vertexModifier, FuncGetLastPointOrDefault funcGetLastPointOrDefault, Action<Vector2> funcAddPoint)
        {
            vertexModifier.Apply2D(vertexIndex, verticesCount, isClosedPath, GetVertexLocation,
                funcGetLastPointOrDefault, funcAddPoint);
        }

        protected override Polygon<Vector2> GetClone()
        {
            return new Polygon2D(this);
        }
    }
}
