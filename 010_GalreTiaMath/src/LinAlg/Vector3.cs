/*
 * Specialises the vector to three components, with X, Y and Z accessors, a unit x-axis and the
 * cross product. It also gives a point's distance from a line and operators that build Vector3
 * results directly.
 */
using System;

namespace GalreTia.Math.LinAlg
{
    /// <summary>
    /// A 3D vector or point; a new Vector3() is (0, 0, 0) with Rows 3.
    /// </summary>
    [Serializable]
    public class Vector3 : Vector
    {
        public Vector3() : base(3) { }

        public Vector3(double x, double y, double z) : base(x, y, z) { }

        public double X { get { return _values[0]; } set { _values[0] = value; } }
        public double Y { get { return _values[1]; } set { _values[1] = value; } }
        public double Z { get { return _values[2]; } set { _values[2] = value; } }

        /// <summary>
        /// Each read builds a fresh vector, so a caller may modify it without affecting anyone
        /// else.
        /// </summary>
        public static Vector3 VectorX { get { return new Vector3(1, 0, 0); } }

        public Vector3 CrossProduct(Vector3 other)
        {
            return CrossProduct(this, other);
        }

        public static Vector3 CrossProduct(Vector3 a, Vector3 b)
        {
            // Component form of a x b; for example (1,0,0) x (0,1,0) = (0,0,1).
            return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        /// <summary>
        /// Distance of point from the infinite line through lineA and lineB.
        /// </summary>
        public static double DistanceToLine(Vector3 lineA, Vector3 lineB, Vector3 point)
        {
            Vector3 d = lineB - lineA;
            // |d x (p - a)| is the parallelogram area over base |d|, so dividing gives the height.
            // For the line through (0,0,0) and (2,0,0) and point (1,3,0), the cross product is
            // (0,0,6), and 6/2 = 3. Identical lineA and lineB give 0/0, which is NaN.
            return CrossProduct(d, point - lineA).Norm / d.Norm;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.X, -a.Y, -a.Z); }
        public static Vector3 operator *(double f, Vector3 a) { return new Vector3(f * a.X, f * a.Y, f * a.Z); }
        public static Vector3 operator *(Vector3 a, double f) { return new Vector3(a.X * f, a.Y * f, a.Z * f); }
        public static Vector3 operator /(Vector3 a, double f) { return new Vector3(a.X / f, a.Y / f, a.Z / f); }
        public static double operator *(Vector3 a, Vector3 b) { return a.DotProduct(b); }
    }
}
