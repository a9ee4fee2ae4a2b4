/*
 * A mutable 3x3 matrix of doubles stored in nine public row-column fields, which starts as the
 * identity. Clone copies every cell into a new instance. Both Equals overloads compare the cells
 * pairwise within a tolerance of 1e-9. GetStaticHashCode folds a CRC32 of each cell's
 * invariant-culture text into one repeatable key, and GetHashCode returns that same key.
 */
using System;

using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Math
{
    [Serializable]
    public class Matrix3x3
        : ICloneable, IEquatable<Matrix3x3>, IHasheable
    {
        #region Values

        /// <summary>
        /// Matrix cell value in row 1 and column 1
        /// </summary>
        public double Cell11;
        /// <summary>
        /// Matrix cell value in row 1 and column 2
        /// </summary>
        public double Cell12;
        /// <summary>
        /// Matrix cell value in row 1 and column 3
        /// </summary>
        public double Cell13;

        /// <summary>
        /// Matrix cell value in row 2 and column 1
        /// </summary>
        public double Cell21;
        /// <summary>
        /// Matrix cell value in row 2 and column 2
        /// </summary>
        public double Cell22;
        /// <summary>
        /// Matrix cell value in row 2 and column 3
        /// </summary>
        public double Cell23;

        /// <summary>
        /// Matrix cell value in row 3 and column 1
        /// </summary>
        public double Cell31;
        /// <summary>
        /// Matrix cell value in row 3 and column 2
        /// </summary>
        public double Cell32;
        /// <summary>
        /// Matrix cell value in row 3 and column 3
        /// </summary>
        public double Cell33;

        #endregion

        #region Methods

        #region Constructor

        /// <summary>
        /// Base public constructor
        /// </summary>
        public Matrix3x3()
        {
            // Every new matrix starts as the identity, so code that only sets some cells gets ones
            // on the diagonal and zeros elsewhere.
            Initialize();
        }


        #endregion

        #region ICloneable

        public object Clone()
        {
            // The new instance starts as the identity, and the nine assignments below then
            // overwrite every cell. The cells are doubles, so they are copied by value and later
            // changes to either matrix do not reach the other.
            Matrix3x3 clone = new Matrix3x3();

            clone.Cell11 = this.Cell11;
            clone.Cell12 = this.Cell12;
            clone.Cell13 = this.Cell13;

            clone.Cell21 = this.Cell21;
            clone.Cell22 = this.Cell22;
            clone.Cell23 = this.Cell23;

            clone.Cell31 = this.Cell31;
            clone.Cell32 = this.Cell32;
            clone.Cell33 = this.Cell33;

            return clone;
        }

        #endregion

        #region IEquatable

        /// <summary>
        /// Cells are checked in row-major order, and the method returns false at the first pair
        /// that CompareDouble rejects at tolerance 1e-9. A null argument returns false before any
        /// cell is read.
        /// </summary>
        public bool Equals(Matrix3x3 other)
        {
            if (other == null)
                return false;

            if (!InternalTools.CompareDouble(this.Cell11, other.Cell11, 1e-9))
                return false;
            if (!InternalTools.CompareDouble(this.Cell12, other.Cell12, 1e-9))
                return false;
            if (!InternalTools.CompareDouble(this.Cell13, other.Cell13, 1e-9))
                return false;

            if (!InternalTools.CompareDouble(this.Cell21, other.Cell21, 1e-9))
                return false;
            if (!InternalTools.CompareDouble(this.Cell22, other.Cell22, 1e-9))
                return false;
            if (!InternalTools.CompareDouble(this.Cell23, other.Cell23, 1e-9))
                return false;

            if (!InternalTools.CompareDouble(this.Cell31, other.Cell31, 1e-9))
                return false;
            if (!InternalTools.CompareDouble(this.Cell32, other.Cell32, 1e-9))
                return false;
            if (!InternalTools.CompareDouble(this.Cell33, other.Cell33, 1e-9))
                return false;

            return true;
        } 

        #endregion

        #region Override

        public override bool Equals(object other)
        {
            // The is test fails for null and for any other type, so those cases return false
            // without reaching the typed overload.
            if (!(other is Matrix3x3))
                return false;
            else
                return this.Equals((Matrix3x3)other);
        }

        #endregion

        #region IHasheable

        /// <summary>
        /// Get a repetible Hashcode of the current object
        /// from the CRC32 value of the geometry properties.
        /// </summary>
        /// <returns>A repeatable integer key</returns>
        public int GetStaticHashCode()
        {
            // The key starts at the seed 67. Each step multiplies the running key by 65731 and
            // adds one cell's CRC32, in row-major order. For example, after the first step the key
            // is 65731 * 67 + c11 = 4403977 + c11. In an unchecked context the uint arithmetic
            // wraps modulo 2^32.
            uint Hashkey = 67;
            // The "G" format with the invariant culture gives each cell the same text whatever the
            // machine's locale, for example "1.5" rather than "1,5", so the key repeats from run
            // to run.
            Hashkey = 65731 * Hashkey + (uint)ExternalTools.GetStaticHashCode(this.Cell11.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            Hashkey = 65731 * Hashkey + (uint)ExternalTools.GetStaticHashCode(this.Cell12.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            Hashkey = 65731 * Hashkey + (uint)ExternalTools.GetStaticHashCode(this.Cell13.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            Hashkey = 65731 * Hashkey + (uint)ExternalTools.GetStaticHashCode(this.Cell21.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            Hashkey = 65731 * Hashkey + (uint)ExternalTools.GetStaticHashCode(this.Cell22.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            Hashkey = 65731 * Hashkey + (uint)ExternalTools.GetStaticHashCode(this.Cell23.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            Hashkey = 65731 * Hashkey + (uint)ExternalTools.GetStaticHashCode(this.Cell31.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            Hashkey = 65731 * Hashkey + (uint)ExternalTools.GetStaticHashCode(this.Cell32.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            Hashkey = 65731 * Hashkey + (uint)ExternalTools.GetStaticHashCode(this.Cell33.ToString("G", System.Globalization.CultureInfo.InvariantCulture), Hashfunction.CRC32);
            // In an unchecked context the cast keeps the uint's bits, so keys above int.MaxValue
            // come out negative.
            return (int)Hashkey;
        }

        public override int GetHashCode()
        {
            // Hash-based collections use this same repeatable key, built from the text of the
            // cells.
            return this.GetStaticHashCode();
        } 
        #endregion

        #region Tools

        /// <summary>
        /// Sets the identity matrix: the three diagonal cells are 1 and the six others are 0. The
        /// constructor calls this before any cell is read.
        /// </summary>
        private void Initialize()
        {
            Cell11 = 1;
            Cell12 = 0;
            Cell13 = 0;

            Cell21 = 0;
            Cell22 = 1;
            Cell23 = 0;

            Cell31 = 0;
            Cell32 = 0;
            Cell33 = 1;
        }

        #endregion

        #endregion
    }
}
