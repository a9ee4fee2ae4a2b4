using System;
using System.Globalization;

namespace GalreTia.UBSM.Math
{
    /// <summary>
    /// A point or direction in 2D space.
    /// </summary>
    [Serializable]
    public class Vector2 : ICloneable, IEquatable<Vector2>, IHasheable
    {
        public double X;
        public double Y;

        public object Clone()
        {
            return new Vector2 { X = this.X, Y = this.Y };
        }

        /// <summary>
        /// Each coordinate may differ by up to 1e-9; null is never equal.
        /// </summary>
        public bool Equals(Vector2 other)
        {
            if (other == null) return false;
            return InternalTools.CompareDouble(this.X, other.X, 1e-9) && InternalTools.CompareDouble(this.Y, other.Y, 1e-9);
        }

        public override bool Equals(object other)
        {
            if (!(other is Vector2)) return false;
            return this.Equals((Vector2)other);
        }

        /// <summary>
        /// Repeatable key from the CRC32 of the invariant text of each coordinate.
        /// </summary>
        public int GetStaticHashCode()
        {
            uint hashkey = 59;
            hashkey = 65731 * hashkey + (uint)ExternalTools.GetStaticHashCode(this.X.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hashkey = 65731 * hashkey + (uint)ExternalTools.GetStaticHashCode(this.Y.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            return (int)hashkey;
        }

        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
    }
}
