using System;
using System.Collections.Generic;
using GalreTia.Math.LinAlg;
using System.Linq;

namespace GalreTia.Math
{
    /// <summary>
    /// Get math specific similiar to sum functions that are usually only available on collections.
    /// </summary>
    public static class MathTools
    {
        /// <summary>
        /// Converts a double value from radians to degrees
        /// </summary>
        /// <param name="angleInRadian"></param>
        /// <returns></returns>
        public static double ToDegrees(double angleInRadian)
        {
            return angleInRadian * _RAD_TO_DEGREES;
        }
        public static double ToRadian(double angleInDegrees)
        {
            return angleInDegrees * _DEGREES_TO_RAD;
        }
        /// <summary>
        /// Converts a coordinate in spherical to cartesian.
        /// </summary>
        /// <param name="radius"></param>
        /// <param name="polar"></param>
        /// <param name="elevation"></param>
        public static Vector3 SphericalToCartesian(float radius, double polar, double elevation)
        {
            Vector3 outCart = new Vector3();

            // Elevation is measured from the XZ plane and Y is the up axis, so a is the projection
            // onto the XZ plane.
            double a = radius * System.Math.Cos(elevation);
            outCart.X = (a * System.Math.Cos(polar));
            outCart.Y = (radius * System.Math.Sin(elevation));
            outCart.Z = (a * System.Math.Sin(polar));

            return outCart;
        }
        public static void CartesianToSpherical(Vector3 cartCoords, out double outRadius, out double outPolar, out double outElevation)
        {
            // Avoids division by zero in the Atan below; this changes a local copy of X and
            // shifts the result slightly for points on the YZ plane.
            double x = cartCoords.X;
            if (x == 0)
                x = 0.001;
            outRadius = System.Math.Sqrt((x * x) + (cartCoords.Y * cartCoords.Y) + (cartCoords.Z * cartCoords.Z));
            // Atan only covers -pi/2..pi/2, so the quadrant is corrected next; polar ends up in
            // -pi/2..3pi/2.
            outPolar = System.Math.Atan(cartCoords.Z / x);
            if (x < 0)
                outPolar = outPolar + System.Math.PI;
            // A zero-length vector divides zero by zero here and yields NaN.
            outElevation = System.Math.Asin(cartCoords.Y / outRadius);
        }
        public static Vector2 CartesianToPolar(Vector2 cartesianCoordinates)
        {
            double X, Y, r, t;
            X = cartesianCoordinates.X; Y = cartesianCoordinates.Y;
            r = System.Math.Sqrt(X * X + Y * Y);
            // Atan2 keeps the quadrant; the angle is in -pi..pi and is 0 at the origin.
            t = System.Math.Atan2(Y, X);
            return new Vector2(r, t);
        }
        public static Vector2 PolarToCartesian(Vector2 polarCoordinates)
        {
            double r, t, x, y;
            r = polarCoordinates.X; t = polarCoordinates.Y;
            x = r * System.Math.Cos(t); y = r * System.Math.Sin(t);
            return new Vector2(x, y);
        }
        /// <summary>
        /// Clamps an integer value between the min and max values.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public static int Clamp(int value, int min = 0, int max = 100)
        {
            // Assumes min <= max; otherwise min wins for values below min.
            if (value < min)
                return min;
            if (value > max)
                return max;
            return value;
        }
        /// <summary>
        /// Strict comparison: a difference exactly equal to tolerance counts as unequal. Default
        /// tolerance is 1e-9.
        /// </summary>
        public static bool Equals(double a, double b, double tolerance = _TOLERANCE)
        {
            return System.Math.Abs(a - b) < tolerance;
        }
        public static bool IsGreaterThanOrEqual(double a, double b, double tolerance = _TOLERANCE)
        {
            // Returns true when a is greater, or within tolerance below b, e.g. a = b - 1e-10.
            return a > b || Equals(a, b, tolerance);
        }
        public static bool IsLessThanOrEqual(double a, double b, double tolerance = _TOLERANCE)
        {
            return a < b || Equals(a, b, tolerance);
        }
        /// <summary>
        /// Null array gives an empty list, and null entries are skipped, so the result can be
        /// shorter than the input.
        /// </summary>
        public static List<Tvec> ToList<Tvec>(Tvec[] items) where Tvec : Vector
        {
            List<Tvec> output = new List<Tvec>();
            if (items != null)
            {
                foreach (var item in items)
                {
                    if (item != null)
                        output.Add(item);
                }
            }
            return output;
        }
        /// <summary>
        /// Each element is cloned, so changes to the copies do not affect the input; nulls are
        /// dropped.
        /// </summary>
        public static List<Tvec> Clone<Tvec>(List<Tvec> input) where Tvec : Vector
        {
            List<Tvec> output = new List<Tvec>();
            if (input != null)
            {
                foreach (var item in input)
                {
                    if (item != null)
                        output.Add((Tvec)item.Clone());
                }
            }
            return output;
        }
        private const double _TOLERANCE = 0.000000001;
        private static readonly double _RAD_TO_DEGREES = 180.0 / System.Math.PI;
        private static readonly double _DEGREES_TO_RAD = System.Math.PI / 180.0;
    }
}
