using System;

namespace GalreTia.Math.LinAlg
{
    /// <summary>
    /// A 2D vector or point; a new Vector2() is (0, 0) with Rows 2.
    /// </summary>
    [Serializable]
    public class Vector2 : Vector
    {
        public Vector2() : base(2) { }

        public Vector2(double x, double y) : base(x, y) { }

        public double X { get { return _values[0]; } set { _values[0] = value; } }
        public double Y { get { return _values[1]; } set { _values[1] = value; } }

        /// <summary>
        /// Rotates this vector in place by angle (radians, counterclockwise positive) about the
        /// origin.
        /// </summary>
        public void Rotate(double angle)
        {
            double c = System.Math.Cos(angle), s = System.Math.Sin(angle);
            double x = X;
            X = c * x - s * Y;
            Y = s * x + c * Y;
        }

        /// <summary>
        /// The z component of the cross product a x b.
        /// </summary>
        public static double CrossProduct(Vector2 a, Vector2 b)
        {
            return a.X * b.Y - a.Y * b.X;
        }

        public static Vector2 Midpoint(Vector2 a, Vector2 b)
        {
            return new Vector2(0.5 * (a.X + b.X), 0.5 * (a.Y + b.Y));
        }

        /// <summary>
        /// Intersection of the line through (px, py) along (dx, dy) with the line through (qx, qy)
        /// along (ex, ey). Returns false, with x and y NaN, for parallel lines.
        /// </summary>
        public static bool IntersectionOfLines(double px, double py, double dx, double dy,
            double qx, double qy, double ex, double ey, out double x, out double y)
        {
            double den = dx * ey - dy * ex;
            if (System.Math.Abs(den) < 1e-15)
            {
                x = y = double.NaN;
                return false;
            }
            double t = ((qx - px) * ey - (qy - py) * ex) / den;
            x = px + t * dx;
            y = py + t * dy;
            return true;
        }

        /// <summary>
        /// Intersection of the infinite lines a1-a2 and b1-b2, or null when they are parallel.
        /// </summary>
        public static Vector2 LinesIntersectionPointOrNull(Vector2 a1, Vector2 a2, Vector2 b1, Vector2 b2)
        {
            double x, y;
            if (IntersectionOfLines(a1.X, a1.Y, a2.X - a1.X, a2.Y - a1.Y, b1.X, b1.Y, b2.X - b1.X, b2.Y - b1.Y, out x, out y))
                return new Vector2(x, y);
            return null;
        }

        /// <summary>
        /// Intersection of the segments a1-a2 and b1-b2, ends included, or null when they do not
        /// meet or are parallel.
        /// </summary>
        public static Vector2 Intersection(Vector2 a1, Vector2 a2, Vector2 b1, Vector2 b2)
        {
            Vector2 d = a2 - a1, e = b2 - b1;
            double den = CrossProduct(d, e);
            if (System.Math.Abs(den) < 1e-15)
                return null;
            Vector2 w = b1 - a1;
            double t = CrossProduct(w, e) / den;
            double u = CrossProduct(w, d) / den;
            if (t < 0 || t > 1 || u < 0 || u > 1)
                return null;
            return new Vector2(a1.X + t * d.X, a1.Y + t * d.Y);
        }

        /// <summary>
        /// True when p lies within tolerance of the segment a-b.
        /// </summary>
        public static bool IsPointOnLineSegment(Vector2 a, Vector2 b, Vector2 p, double tolerance)
        {
            Vector2 d = b - a;
            double len2 = d * d;
            double t = len2 > 0 ? ((p - a) * d) / len2 : 0;
            t = System.Math.Max(0, System.Math.Min(1, t));
            return p.Distance(a + t * d) <= tolerance;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.X + b.X, a.Y + b.Y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.X - b.X, a.Y - b.Y); }
        public static Vector2 operator -(Vector2 a) { return new Vector2(-a.X, -a.Y); }
        public static Vector2 operator *(double f, Vector2 a) { return new Vector2(f * a.X, f * a.Y); }
        public static Vector2 operator *(Vector2 a, double f) { return new Vector2(a.X * f, a.Y * f); }
        public static Vector2 operator /(Vector2 a, double f) { return new Vector2(a.X / f, a.Y / f); }
        public static double operator *(Vector2 a, Vector2 b) { return a.DotProduct(b); }
    }
}
