/*
 * Axis-aligned bounding box over vectors of one fixed dimension, grown point by point or merged
 * from other boxes. The minimum and maximum corners start at opposite extremes, so the first added
 * point sets both of them. Center and Size are computed from those corners only when first read,
 * then cached until AddPoint clears the flags. Translate shifts the bounds and keeps a cached
 * center in step, and Clone copies both caches.
 */
using System;
using System.Collections.Generic;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
	[Serializable]
	public class BoundingBox<TVec> : ICloneable
		where TVec : Vector, new()
	{
		private TVec _center;
        private bool _centerCalculated;
		private TVec _size;
        private bool _sizeCalculated;

        public TVec MinValues { get; private set; }
        public TVec MaxValues { get; private set; }

		public TVec Center
		{
			get 
            {
                if(_centerCalculated)
                    return _center;

                // The dimension comes from TVec's parameterless constructor, the same source the
                // bounds were created from.
                _center = new TVec();

                if (MinValues.Rows != MaxValues.Rows)
                    throw new Exception("Mismatching dimensions in BoundingBox");

                // Example: min (1,2) and max (3,5) give center (2,3.5).
                for (int i = 0; i < MinValues.Rows; i++)
                    _center[i] = 0.5*(MinValues[i] + MaxValues[i]);

                _centerCalculated = true;

                return _center;
            }
		}

		public TVec Size
		{
			get
            {
                if (!_sizeCalculated)
                {
                    _size = new TVec();

                    if (MinValues.Rows != MaxValues.Rows)
                        throw new Exception(
                            "Mismatching dimensions in BoundingBox");

                    // The same bounds give size (2,3). On an empty box, MinValue minus MaxValue
                    // overflows to negative infinity in each component.
                    for (int i = 0; i < MinValues.Rows; i++)
                        _size[i] = MaxValues[i] - MinValues[i];

                    _sizeCalculated = true;
                }

                return _size;
            }
		}

		public BoundingBox() 
        {
            // Min starts at double.MaxValue and max at double.MinValue (the most negative double),
            // so any finite coordinate replaces both on the first AddPoint.
            MinValues = Initialize(true);
            MaxValues = Initialize(false);
            _centerCalculated = false;
            _sizeCalculated = false;
        }

        public BoundingBox(IEnumerable<TVec> points)
            : this()
        {
            // A null sequence leaves the box empty instead of throwing.
            if (points == null)
                return;

            foreach (TVec p in points)
            {
                AddPoint(p);
            }
        }

        public BoundingBox(List<BoundingBox<TVec>> bbList)
            : this()
        {
            // Keeps the smallest minimum and the largest maximum on each axis, which gives the
            // union of all boxes. An empty list leaves the sentinel bounds.
            foreach (BoundingBox<TVec> bb in bbList)
            {
                for (int i = 0; i < MinValues.Rows; i++)
                {
                    if (MinValues[i] > bb.MinValues[i])
                        MinValues[i] = bb.MinValues[i];
                }

                for (int i = 0; i < MaxValues.Rows; i++)
                {
                    if (MaxValues[i] < bb.MaxValues[i])
                        MaxValues[i] = bb.MaxValues[i];
                }
            }
        }

        private static TVec Initialize(bool minOrMax)
        {
            TVec point = new TVec();
            double value = minOrMax ?
                    double.MaxValue : double.MinValue;

            for (int i = 0; i < point.Rows; i++)
                point[i] = value;

            return point;
        }
        
        public void AddPoint(TVec point)
        {
            // Each axis is checked on its own. The two tests are not exclusive, so the first point
            // added to an empty box sets both min and max.
            for (int i = 0; i < point.Rows; i++)
            {
                if (MinValues[i] > point[i])
                    MinValues[i] = point[i];

                if (MaxValues[i] < point[i])
                    MaxValues[i] = point[i];
            }
            // The bounds may have changed, so the cached center and size are rebuilt on their next
            // read.
            _centerCalculated = false;
            _sizeCalculated = false;
        }

        public void Translate(TVec displacement)
        {
            MinValues.Translate(displacement);
            MaxValues.Translate(displacement);

            // Size does not depend on position, so only a cached center is shifted. An uncached
            // center will be computed later from the moved bounds.
            if(_centerCalculated)
                _center.Translate(displacement);
        }

        public object Clone()
        {
            BoundingBox<TVec> aClone = new BoundingBox<TVec>()
                                    {
                                        MinValues =
                                            (TVec) MinValues.Clone(),
                                        MaxValues =
                                            (TVec) MaxValues.Clone()
                                    };
            // The cache flags and cached vectors are copied, so the clone returns Center and Size
            // without computing them again.
            aClone._centerCalculated = _centerCalculated;
            if (_centerCalculated)
                aClone._center = (TVec) _center.Clone();

            aClone._sizeCalculated = _sizeCalculated;
            if(_sizeCalculated)
                aClone._size = (TVec)_size.Clone();

            return aClone;
        }
	}
}
