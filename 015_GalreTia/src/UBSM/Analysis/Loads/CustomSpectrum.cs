/*
 * Defines a user-supplied spectrum: three scalar parameters, a spline flag and a list of Vector2
 * points. It supports copying, equality and a hash over all of these. Equals compares the three
 * doubles with a 1e-9 tolerance, the flag exactly and the points through InternalTools.AreEqual.
 * GetStaticHashCode hashes the doubles as invariant-culture text and folds the points into a
 * separate accumulator, and GetHashCode returns that value.
 */
using GalreTia.UBSM.Math;
using System;
using System.Collections.Generic;

namespace GalreTia.UBSM.Analysis.Loads
{
    [Serializable]
    public class CustomSpectrum : ICloneable, IEquatable<CustomSpectrum>, IHasheable
    {
        public double Acceleration;
        public double DisplacementFactor;
        public double ReferencePeriod;
        public bool IsSpline;
        /// <summary>
        /// Points of the spectrum; the hash processes them in list order.
        /// </summary>
        public List<Vector2> Points;

        void Initialize()
        {
            // All scalars start at zero and IsSpline starts false.
            Acceleration = 0;
            DisplacementFactor = 0;
            IsSpline = false;
            ReferencePeriod = 0;
        }

        /// <summary>
        /// Constructs a new instance of the CustomSpectrum class.
        /// Initializes all values to the default settings.
        /// </summary>
        public CustomSpectrum()
        {
            Points = new List<Vector2>();
            Initialize();
        }

        /// <summary>
        /// Constructs a copy of this instance of the CustomSpectrum class
        /// </summary>
        /// <returns>A copy of the current CustomSpectrum</returns>
        public object Clone()
        {
            var cmf = new CustomSpectrum();
            cmf.Acceleration = this.Acceleration;
            cmf.DisplacementFactor = this.DisplacementFactor;
            cmf.ReferencePeriod = this.ReferencePeriod;
            cmf.IsSpline = this.IsSpline;
            cmf.Points = InternalTools.CloneList(Points);
            return cmf;
        }

        public bool Equals(CustomSpectrum other)
        {
            if (other == null)
                return false;
            // Each double is checked through CompareDouble with tolerance 1e-9 rather than ==.
            if (!InternalTools.CompareDouble(this.Acceleration, other.Acceleration, 1e-9))
                return false;
            if (!InternalTools.CompareDouble(this.DisplacementFactor, other.DisplacementFactor, 1e-9))
                return false;
            if (!InternalTools.CompareDouble(this.ReferencePeriod, other.ReferencePeriod, 1e-9))
                return false;
            if (this.IsSpline != other.IsSpline)
                return false;
            if (!InternalTools.AreEqual(Points, other.Points, true))
                return false;
            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is CustomSpectrum))
                return false;
            return Equals((CustomSpectrum)other);
        }

        public int GetStaticHashCode()
        {
            uint hash = 139;
            // Formatting each double with "G" and the invariant culture keeps the hash independent
            // of locale; 0.25 becomes "0.25" under any current culture.
            hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(Acceleration.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(DisplacementFactor.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(ReferencePeriod.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(IsSpline, Hashfunction.CRC32);
            // Points go into an accumulator seeded with 47; for an empty list it stays 47, so the
            // final step is 65111 times the running hash plus 47.
            uint hash0 = 47;
            if (Points != null)
            {
                for (int i = 0; i < Points.Count; i++)
                {
                    hash0 = 66359 * hash0 + (uint)ExternalTools.GetStaticHashCode(Points[i], Hashfunction.CRC32);
                }
            }
            hash = 65111 * hash + hash0;
            return (int)hash;
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
    }
}
