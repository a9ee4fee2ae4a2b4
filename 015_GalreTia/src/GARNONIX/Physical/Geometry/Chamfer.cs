/*
 * Describes a chamfer by its kind and two dimensions, and supports copying, equality and two hash
 * codes. Equals requires the same ChamferType and passes both dimensions to CompareDouble with a
 * tolerance argument of 1e-9. GetHashCode uses only the kind, which keeps it consistent with that
 * tolerant equality. GetStaticHashCode folds all three fields into a CRC32-based value, with the
 * dimensions first turned into culture-invariant strings.
 */
using System;
using System.Globalization;

namespace GalreTia.UBSM.Physical.Geometry
{
    [Serializable()]
    public class Chamfer : ICloneable, IEquatable<Chamfer>, IHasheable
    {
        public ChamferType ChamferType;
        public Double MainDimension;
        public Double SecondaryDimension;

        /// <summary>
        /// A new chamfer starts as ChamferType.None with both dimensions at 0, as set by
        /// initialize.
        /// </summary>
        public Chamfer()
        {
            initialize();
        }

        public object Clone()
        {
            Chamfer newChamfer = new Chamfer();
            newChamfer.ChamferType = ChamferType;
            newChamfer.MainDimension = MainDimension;
            newChamfer.SecondaryDimension = SecondaryDimension;
            return newChamfer;
        }

        /// <summary>
        /// Checks run in the order kind, main dimension, secondary dimension, and stop at the first
        /// mismatch; a null other returns false.
        /// </summary>
        public bool Equals(Chamfer other)
        {
            if (other == null)
            {   return false;   }

            else
            {
                if (this.ChamferType != other.ChamferType)
                {   return false;   }
                if (!GalreTia.UBSM.InternalTools.CompareDouble(MainDimension, other.MainDimension, 0.000000001))
                {   return false;   }
                if (!GalreTia.UBSM.InternalTools.CompareDouble(SecondaryDimension, other.SecondaryDimension, 0.000000001))
                {   return false;   }

                return true;
            }
        }

        public override bool Equals(Object other)
        {
            // A null argument fails the is test and returns false.
            if (other is Chamfer)
            {   return Equals((Chamfer)other);    }
            else
            {   return false;   }
        }

        public Int32 GetStaticHashCode()
        {
            UInt32 hashCode = 0x61;
            unchecked
            {
                // Starting from the seed, the running value is multiplied by the constant before
                // each field's hash is added, so the order of the fields changes the result.
                // Unchecked arithmetic wraps modulo 2^32.
                hashCode = hashCode * 0x10049 + (UInt32)GalreTia.UBSM.ExternalTools.GetStaticHashCode(ChamferType,  GalreTia.UBSM.Hashfunction.CRC32);
                hashCode = hashCode * 0x10049 + (UInt32)GalreTia.UBSM.ExternalTools.GetStaticHashCode(MainDimension.ToString("G", CultureInfo.InvariantCulture),  GalreTia.UBSM.Hashfunction.CRC32);
                hashCode = hashCode * 0x10049 + (UInt32)GalreTia.UBSM.ExternalTools.GetStaticHashCode(SecondaryDimension.ToString("G", CultureInfo.InvariantCulture),  GalreTia.UBSM.Hashfunction.CRC32);
            }
            return (Int32)hashCode;
        }

        public override int GetHashCode()
        {
            // Equality tolerates small differences in the dimensions, so only the kind is hashed.
            return ChamferType.GetHashCode();
        }

        private void initialize()
        {
            ChamferType = ChamferType.None;
            MainDimension = 0;
            SecondaryDimension = 0;
        }
    }
}
