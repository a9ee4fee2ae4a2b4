/*
 * Builds the base class for open polylines over a vector type. It fixes IsClosedPath to false, and
 * it routes Length and Clone to abstract GetLength and GetClone, which each concrete subclass
 * supplies.
 */
using System;
using System.Collections.Generic;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    /// <summary>
    /// An open path: the last vertex is not joined back to the first.
    /// </summary>
    [Serializable]
    public abstract class PolyLine<T> : Path<T>, ICurve
        where T : Vector, new()
    {
        protected PolyLine()
        {
        }

        protected PolyLine(PolyLine<T> polyline) : base(polyline)
        {
        }

        protected PolyLine(IList<T> pointList) : base(pointList)
        {
        }

        protected override bool IsClosedPath { get { return false; } }

        public double Length { get { return GetLength(); } }

        protected abstract double GetLength();

        public override object Clone()
        {
            // Clone must return object to match the base contract, and GetClone lets each subclass
            // produce a copy of its own type.
            return GetClone();
        }

        protected abstract PolyLine<T> GetClone();
    }
}
