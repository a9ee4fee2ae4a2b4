/*
 * Represents a plane by a unit normal N and an offset D, built from four coefficients or from
 * three points.
 */
using System;
using GalreTia.Math.LinAlg;

namespace Declarations2.Math
{
    public class Plane
    {
        public Vector3 N;
        public double D;

        public double A { get { return N.X; } }
        public double B { get { return N.Y; } }
        public double C { get { return N.Z; } }

        /// <summary>
        /// Dividing all four coefficients by the normal's length keeps the same plane: (0, 0, 2, 4)
        /// becomes N = (0, 0, 1), D = 2.
        /// </summary>
        public Plane(double a, double b, double c, double d)
        {
            this.N = new Vector3(a, b, c);
            var l = this.N.Norm;
            this.N = this.N / l;
            this.D = d / l;
        }

        public Plane(Vector3 p1, Vector3 p2, Vector3 p3) :
            this(0f, 0f, 0f, 0f)
        {
            // The points must lie more than 1e-12 apart and pass the DistanceToLine test; the
            // normal follows p1, p2, p3 by the cross product.
            if ((p2 - p1).Norm > 1e-12 &&
                (p3 - p1).Norm > 1e-12 &&
                (p3 - p2).Norm > 1e-12 &&
                Vector3.DistanceToLine(p1, p2, p3) > 1e-12)
            {
                this.N = Vector3.CrossProduct((p2 - p1), (p3 - p1));
                this.N = this.N / this.N.Norm;
                this.D = -(this.N * p1);
            }
            else
            {
                throw new ArgumentException("the three given points don't define a plane unambiguously");
            }
        }
    }
}
