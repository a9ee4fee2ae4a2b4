/*
 * Represents grout as plate geometry plus a key/value bag, with cloning, field-by-field equality
 * and a hash built from the same two fields in the same order.
 */
using System;
using System.Data.SqlTypes;

using GalreTia.UBSM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.UBSM.Physical.Connections
{
    [Serializable]
    public class Grout
        : ICloneable, IEquatable<Grout>, IHasheable
    {
        public SimplePlate Geometry;

        public KeyValues Information;

        #region Constructors, Initializers, Cloners

        /// <summary>
        /// Both members start as fresh instances, so Equals and GetStaticHashCode can call into
        /// them without null checks.
        /// </summary>
        public Grout()
        {
            Geometry = new SimplePlate();
            Information = new KeyValues();
        }

        /// <summary>
        /// Takes each member's own Clone rather than copying the reference into the new instance.
        /// </summary>
        public object Clone()
        {
            Grout result = new Grout();

            result.Geometry = (SimplePlate)Geometry.Clone();
            result.Information = (KeyValues)Information.Clone();

            return result;
        }

        #endregion Constructors, Initializers, Cloners

        #region Comparers

        /// <summary>
        /// Geometry is compared first and Information second; the first mismatch returns false.
        /// </summary>
        public bool Equals(Grout other)
        {
            if ((object)other == null)
                return false;
            if (!Geometry.Equals(other.Geometry))
                return false;
            if (!Information.Equals(other.Information))
                return false;

            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is Grout))
                return false;

            return Equals((Grout)other);
        }

        #endregion Comparers

        #region HashCode

        /// <summary>
        /// Seeds with 47 and folds each member in with the multiplier 65269, wrapping on overflow;
        /// after Geometry the value is 47 × 65269 = 3,067,643 plus the geometry's hash, and then
        /// Information is folded onto that.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hash = 47;
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(Geometry, Hashfunction.CRC32);
                hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(Information, Hashfunction.CRC32);
                return unchecked((int)hash);
            }
        }
        public override int GetHashCode() { return GetStaticHashCode(); }

        #endregion HashCode

        /// <summary>
        /// The constant's value is the same text as its name.
        /// </summary>
        public static class KeyVal
        {
            public const string CharacteristicCompressiveStrength = "CharacteristicCompressiveStrength";
        }
    }
}
