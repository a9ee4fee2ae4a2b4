/*
 * A 2x2 matrix of doubles whose cells start at the identity (1, 0, 0, 1); Equals accepts each cell
 * within 1e-9 of the other's, and the stable hash folds the invariant text of the cells in the
 * order 11, 12, 21, 22.
 */
using System;
using System.Globalization;

namespace GalreTia.UBSM.Math
{
    /// <summary>
    /// A 2x2 matrix that starts as the identity, on the pattern of Matrix3x3.
    /// </summary>
    [Serializable]
    public class Matrix2x2 : ICloneable, IEquatable<Matrix2x2>, IHasheable
    {
        public double Cell11 = 1;
        public double Cell12;
        public double Cell21;
        public double Cell22 = 1;

        public object Clone()
        {
            return new Matrix2x2 { Cell11 = this.Cell11, Cell12 = this.Cell12, Cell21 = this.Cell21, Cell22 = this.Cell22 };
        }

        public bool Equals(Matrix2x2 other)
        {
            if (other == null) return false;
            // All four cells must pass, and the && chain stops at the first cell that is off.
            return InternalTools.CompareDouble(this.Cell11, other.Cell11, 1e-9) && InternalTools.CompareDouble(this.Cell12, other.Cell12, 1e-9)
                && InternalTools.CompareDouble(this.Cell21, other.Cell21, 1e-9) && InternalTools.CompareDouble(this.Cell22, other.Cell22, 1e-9);
        }

        public override bool Equals(object other)
        {
            if (!(other is Matrix2x2)) return false;
            return this.Equals((Matrix2x2)other);
        }

        public int GetStaticHashCode()
        {
            uint hashkey = 67;
            // The array order sets the hash, so a matrix and its transpose, with Cell12 and Cell21
            // swapped, fold the same texts in a different order.
            foreach (double cell in new[] { Cell11, Cell12, Cell21, Cell22 })
                hashkey = 65731 * hashkey + (uint)ExternalTools.GetStaticHashCode(cell.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            return (int)hashkey;
        }

        public override int GetHashCode()
        {
            return this.GetStaticHashCode();
        }
    }
}
