/*
 * Implements a general column vector on a double array, with norms, dot product, distance,
 * in-place normalising and translation, tolerance comparison and arithmetic operators. The base
 * operators route through Combine and Divide, which clone the first operand and overwrite its
 * values, so results keep the first operand's runtime type. Methods that take two vectors iterate
 * over this vector's length.
 */
using System;
using System.Globalization;
using System.Linq;

namespace GalreTia.Math.LinAlg
{
    /// <summary>
    /// A column vector of any dimension. Clone returns the runtime type, so a clone of a Vector2
    /// is a Vector2.
    /// </summary>
    [Serializable]
    public class Vector : IVector
    {
        protected double[] _values;

        public Vector(int rows)
        {
            _values = new double[rows];
        }

        public Vector(params double[] values)
        {
            // The params array is copied, so later changes to the caller's array do not reach the
            // vector.
            _values = (double[])values.Clone();
        }

        public int Rows { get { return _values.Length; } }

        public double Norm { get { return System.Math.Sqrt(Norm2); } }

        /// <summary>
        /// The squared norm.
        /// </summary>
        public double Norm2 { get { return DotProduct(this); } }

        public double this[int rowindex]
        {
            get { return _values[rowindex]; }
            set { _values[rowindex] = value; }
        }

        public virtual object Clone()
        {
            // MemberwiseClone keeps the runtime type, and the array is then copied so the clone
            // does not share storage.
            Vector clone = (Vector)MemberwiseClone();
            clone._values = (double[])_values.Clone();
            return clone;
        }

        public double DotProduct(Vector other)
        {
            double sum = 0;
            // The loop runs over this vector's Rows, so other needs at least as many entries or
            // the array index throws.
            for (int i = 0; i < Rows; i++)
                sum += _values[i] * other._values[i];
            return sum;
        }

        public double Distance(Vector other)
        {
            return (this - other).Norm;
        }

        /// <summary>
        /// Scales this vector in place to unit length; a zero vector stays zero.
        /// </summary>
        public void Normalize()
        {
            double norm = Norm;
            if (norm > 0)
                for (int i = 0; i < Rows; i++)
                    _values[i] /= norm;
        }

        /// <summary>
        /// Moves this vector in place by the displacement.
        /// </summary>
        public void Translate(Vector displacement)
        {
            for (int i = 0; i < Rows; i++)
                _values[i] += displacement._values[i];
        }

        public bool Equals(Vector other, double tolerance)
        {
            // A null or differently sized vector is never equal. Otherwise each component must
            // differ by at most tolerance; (1, 2) and (1.05, 2) are equal at 0.1 but not at 0.01.
            if (other == null || other.Rows != Rows)
                return false;
            for (int i = 0; i < Rows; i++)
                if (System.Math.Abs(_values[i] - other._values[i]) > tolerance)
                    return false;
            return true;
        }

        /// <summary>
        /// fa*a + fb*b, with the runtime type of a.
        /// </summary>
        protected static T Combine<T>(T a, double fa, Vector b, double fb) where T : Vector
        {
            T result = (T)a.Clone();
            for (int i = 0; i < a.Rows; i++)
                result._values[i] = fa * a._values[i] + (b == null ? 0 : fb * b._values[i]);
            return result;
        }

        protected static T Divide<T>(T a, double f) where T : Vector
        {
            T result = (T)a.Clone();
            for (int i = 0; i < a.Rows; i++)
                result._values[i] = a._values[i] / f;
            return result;
        }

        /// <summary>
        /// Vector2 and Vector3 declare their own operators, which C# picks for operands typed that
        /// way. These base operators apply when an operand is typed Vector, as in VertexModifier's
        /// fillet code.
        /// </summary>
        public static Vector operator +(Vector a, Vector b) { return Combine(a, 1, b, 1); }
        public static Vector operator -(Vector a, Vector b) { return Combine(a, 1, b, -1); }
        public static Vector operator -(Vector a) { return Combine(a, -1, null, 0); }
        public static Vector operator *(double f, Vector a) { return Combine(a, f, null, 0); }
        public static Vector operator *(Vector a, double f) { return Combine(a, f, null, 0); }
        /// <summary>
        /// Dividing by zero gives infinities or NaN, not an exception.
        /// </summary>
        public static Vector operator /(Vector a, double f) { return Divide(a, f); }
        public static double operator *(Vector a, Vector b) { return a.DotProduct(b); }

        public override string ToString()
        {
            // Invariant culture with ';' separators makes the text independent of the locale.
            return string.Join(";", _values.Select(v => v.ToString(CultureInfo.InvariantCulture)));
        }
    }
}
