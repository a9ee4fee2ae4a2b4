/*
 * A 3D vector of doubles, reachable by field or by index 0 to 2. Clone copies the three
 * coordinates, Equals accepts each within 1e-9, and the stable hash folds the invariant text of X,
 * Y and Z in that order from seed 61; GetHashCode returns it.
 */
using System;
using System.Globalization;

namespace GalreTia.UBSM.Math
{
    /// <summary>
    /// A point or direction in 3D space; index 0, 1 and 2 are X, Y and Z.
    /// </summary>
    [Serializable]
    public class Vector3 : ICloneable, IEquatable<Vector3>, IHasheable
    {
        public double X;
        public double Y;
        public double Z;

        /// <summary>
        /// Lets loops run over the axes: v[1] reads and writes the same field as v.Y.
        /// </summary>
        public double this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return X;
                    case 1: return Y;
                    case 2: return Z;
                    // Any index but 0, 1 or 2, such as -1 or 3, throws instead of falling back to
                    // an axis.
                    default: throw new IndexOutOfRangeException();
                }
            }
            set
            {
                switch (index)
                {
                    case 0: X = value; break;
                    case 1: Y = value; break;
                    case 2: Z = value; break;
                    // The setter keeps the same bounds, so a bad index changes no field.
                    default: throw new IndexOutOfRangeException();
                }
            }
        }

        public object Clone()
        {
            return new Vector3 { X = this.X, Y = this.Y, Z = this.Z };
        }

        /// <summary>
        /// Each coordinate may differ by up to 1e-9; null is never equal.
        /// </summary>
        public bool Equals(Vector3 other)
        {
            if (other == null) return false;
            return InternalTools.CompareDouble(this.X, other.X, 1e-9) && InternalTools.CompareDouble(this.Y, other.Y, 1e-9)
                && InternalTools.CompareDouble(this.Z, other.Z, 1e-9);
        }

        public override bool Equals(object other)
        {
            if (!(other is Vector3)) return false;
            return this.Equals((Vector3)other);
        }

        /// <summary>
        /// Repeatable key from the CRC32 of the invariant text of each coordinate.
        /// </summary>
        public int GetStaticHashCode()
        {
            uint hashkey = 61;
            // Each round multiplies by 65731 and adds the coordinate's CRC32 key, so order counts:
            // (1, 2, 0) and (2, 1, 0) fold the same texts in a different order.
            hashkey = 65731 * hashkey + (uint)ExternalTools.GetStaticHashCode(this.X.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hashkey = 65731 * hashkey + (uint)ExternalTools.GetStaticHashCode(this.Y.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hashkey = 65731 * hashkey + (uint)ExternalTools.GetStaticHashCode(this.Z.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            return (int)hashkey;
        }

        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
    }
}
