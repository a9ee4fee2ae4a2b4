/*
 * Compares two lists of paths in order, element by element, passing a per-instance tolerance to
 * each path's Equals; derived comparers only fix the path and vector types and supply the
 * tolerance.
 */
using System.Collections.Generic;
using GalreTia.Math.LinAlg;
namespace GalreTia.Math.Geometry
{
    public abstract class PathListEqualityComparer<T, Tvec> : EqualityComparer<IList<T>> where T : Path<Tvec> where Tvec : Vector, new()
    {
        readonly double _tolerance;
        protected PathListEqualityComparer(double tolerance)
        { _tolerance = tolerance; }

        public override bool Equals(IList<T> x, IList<T> y)
        {
            // The same reference, including both null, is equal; after that, a single null list is
            // unequal.
            if (object.ReferenceEquals(x, y))
                return true;

            if (x == null || y == null)
                return false;

            //Both are not null
            int c = x.Count;
            if (c != y.Count)
                return false;

            for (int i = 0; i < c; ++i)
            {
                T a = x[i];
                T b = y[i];
                // Identical elements skip the tolerance check; a null on one side only makes the
                // lists unequal.
                if (!object.ReferenceEquals(a, b))
                {
                    if (a == null || b == null)
                        return false;
                    if (!a.Equals(b, _tolerance))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Hashes by count only, which stays consistent with Equals because lists it calls equal
        /// always have the same count.
        /// </summary>
        public override int GetHashCode(IList<T> obj)
        { return obj == null ? 0 : obj.Count; }
        
    }
}
