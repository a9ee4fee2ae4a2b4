/*
 * Represents an infinite plane by a reference point and a normal. It intersects the plane with
 * rays and line segments in the parametric form p1 + t * d, where t = n·(P0 − p1) / (n·d). Cloning
 * builds a new plane from clones of both vectors.
 */
using System;

using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    public class Plane : ICloneable
    {
        #region Fields

        /// <summary>
        /// The properties store and return these instances directly, with no copying.
        /// </summary>
        Vector3 _refpt;
        Vector3 _normal;

        #endregion Fields

        #region Properties
        public Vector3 ReferencePoint { get { return _refpt; } set { _refpt = value; } }

        public Vector3 Normal { get { return _normal; } set { _normal = value; } }


        #endregion Properties

        #region Cons & Destructors

        public Plane() : this(new Vector3(), Vector3.VectorX) { }

        public Plane(Vector3 refpt, Vector3 normal)
        {
            _refpt = refpt;
            _normal = normal;
        }

        #endregion Cons & Destructors


        #region Methods
        /// <summary>
        /// If the direction's dot product with the normal is below 1e-5, the ray counts as parallel
        /// and no hit is reported, even when it lies in the plane. t may dip to -1e-9, so a start
        /// point on the plane still hits. t is measured in multiples of the direction vector, which
        /// need not have length 1.
        /// </summary>
        public bool TryGetIntersectionPoint(Ray ray, out Vector3 intersectionPt)
        {
            intersectionPt = null;

            Vector3 p1 = ray.ReferencePoint;
            Vector3 p1p2 = ray.Direction;

            Vector3 n = Normal;

            Double p1p0n = n.DotProduct(ReferencePoint - p1);
            Double p1p2n = n.DotProduct(ray.Direction);

            if (System.Math.Abs(p1p2n) >= 1e-5)
            {
                Double t = p1p0n / p1p2n;
                if (((t + 1e-9) > 0))
                {
                    intersectionPt = p1 + t * p1p2;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same test as the ray overload, with d = Point2 - Point1 and t kept within about [0, 1].
        /// E.g. for a plane through (0,0,0) with normal (0,0,1) and the segment (0,0,-1) to
        /// (0,0,3): n·(P0 − p1) = 1, n·d = 4, so t = 0.25 and the point is (0,0,0).
        /// </summary>
        public bool TryGetIntersectionPoint(LineSegment3D segment, out Vector3 intersectionPt)
        {
            intersectionPt = null;

            Vector3 p1 = segment.Point1;
            Vector3 p1p2 = segment.Point2 - p1;

            Vector3 n = Normal;
            Vector3 p = ReferencePoint;

            Double p1p0n = (n.DotProduct(p - p1));
            Double p1p2n = n.DotProduct(p1p2);

            if (System.Math.Abs(p1p2n) >= 1e-5)
            {
                Double t = (p1p0n / p1p2n);
                if (((t + 1e-9) > 0) && ((t - 1e-9) < 1))
                {
                    intersectionPt = p1 + t * p1p2;
                    return true;
                }
            }

            return false;
        }
        #endregion Methods

        #region ICloneable Members

        /// <summary>
        /// Builds the copy from clones of both vectors rather than from the same instances.
        /// </summary>
        public object Clone()
        {
            return new Plane((Vector3)_refpt.Clone(), (Vector3)_normal.Clone());
        }

        #endregion
    }
}
