/*
 * Stores a Distance and two Vector3 values, F and M, and supports copying, equality and a hash
 * over all three. Equals compares Distance with a 1e-9 tolerance and defers the vectors to their
 * own Equals. GetHashCode forwards to GetStaticHashCode.
 */
using GalreTia.UBSM.Math;
using System;

namespace GalreTia.UBSM.Analysis.Loads
{
    [Serializable]
    public class Axle : ICloneable, IEquatable<Axle>, IHasheable
    {
        public double Distance;
        public Vector3 F;
        public Vector3 M;

        void Initialize()
        {
            // Only Distance gets an explicit default here; the constructor creates F and M before
            // calling this.
            Distance = 0.0;
        }

        /// <summary>
        /// Constructs a new instance of the Axle class.
        /// Initializes all values to the default settings.
        /// </summary>
        public Axle()
        {
            F = new Vector3();
            M = new Vector3();
            Initialize();
        }

        /// <summary>
        /// Constructs a copy of this instance of the Axle class
        /// </summary>
        /// <returns>A copy of the current Axle</returns>
        public object Clone()
        {
            var a = new Axle();
            a.Distance = this.Distance;
            // F and M are cloned rather than assigned, so the copy holds its own Vector3 objects.
            a.F = (Vector3)this.F.Clone();
            a.M = (Vector3)this.M.Clone();
            return a;
        }

        public bool Equals(Axle other)
        {
            if (other == null)
                return false;
            // Distance goes through CompareDouble with tolerance 1e-9 instead of exact equality.
            if (!InternalTools.CompareDouble(this.Distance, other.Distance, 1e-9))
                return false;
            if (!this.F.Equals(other.F))
                return false;
            if (!this.M.Equals(other.M))
                return false;
            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is Axle))
                return false;
            return Equals((Axle)other);
        }

        public int GetStaticHashCode()
        {
            uint hash = 53;
            // Distance is hashed as its invariant-culture "G" text, so the result does not depend
            // on the current culture; for example, 2.5 formats as "2.5" and never as "2,5".
            hash = 65609 * hash + (uint)ExternalTools.GetStaticHashCode(Distance.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 65609 * hash + (uint)ExternalTools.GetStaticHashCode(F, Hashfunction.CRC32);
            hash = 65609 * hash + (uint)ExternalTools.GetStaticHashCode(M, Hashfunction.CRC32);
            return (int)hash;
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
    }
}
