using System;
using System.Collections.Generic;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    /// <summary>
    /// A closed path: the last point is joined back to the first, which is not repeated.
    /// </summary>
    [Serializable]
    public abstract class Polygon<T> : Path<T>, IShell
        where T : Vector, new()
    {
        protected Polygon()
        {
        }

        protected Polygon(Polygon<T> polygon) : base(polygon)
        {
        }

        protected Polygon(IList<T> pointList) : base(pointList)
        {
        }

        protected override bool IsClosedPath { get { return true; } }

        /// <summary>
        /// The enclosed area, never negative.
        /// </summary>
        public double Area { get { return GetArea(); } }

        /// <summary>
        /// The length of the closed outline through all points.
        /// </summary>
        public double Perimeter
        {
            get
            {
                double sum = 0;
                for (int i = 0; i < PointsCount; i++)
                    sum += Point(i).Distance(Point((i + 1) % PointsCount));
                return sum;
            }
        }

        protected abstract double GetArea();

        public override object Clone()
        {
            return GetClone();
        }

        protected abstract Polygon<T> GetClone();
    }
}
