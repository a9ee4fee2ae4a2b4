/*
 * Holds a bar's directrix kind and radius of curvature as public fields, and supports copying,
 * tolerant equality and two hash codes. Equals matches the type exactly and passes the radius to
 * CompareDouble with a tolerance argument of 1e-9. GetHashCode follows only the type, while
 * GetStaticHashCode mixes both fields into a culture-independent value.
 */
using System;
using System.Globalization;

namespace GalreTia.UBSM.Physical.Geometry
{
    [Serializable()]
    public class BarDirectrix : ICloneable, IEquatable<BarDirectrix>, IHasheable
    {
        public BarDirectrixType DirectrixType;
        public Double RadiusOfCurvature;

        /// <summary>
        /// Defaults come from initialize: a Straight directrix with RadiusOfCurvature set to
        /// Double.MinValue.
        /// </summary>
        public BarDirectrix()
        {
            initialize();
        }

        public object Clone()
        {
            BarDirectrix newBarDirectrix = new BarDirectrix();
            newBarDirectrix.DirectrixType = DirectrixType;
            newBarDirectrix.RadiusOfCurvature = RadiusOfCurvature;
            return newBarDirectrix;
        }

        public bool Equals(BarDirectrix other)
        {
            if (other == null)
            {   return false;   }

            else
            {
                if (this.DirectrixType != other.DirectrixType)
                {   return false;   }
                // Radii are not compared with ==; they go through CompareDouble with a tolerance
                // argument of 0.000000001.
                if (!GalreTia.UBSM.InternalTools.CompareDouble(RadiusOfCurvature, other.RadiusOfCurvature, 0.000000001))
                {   return false;   }

                return true;
            }
        }

        public override bool Equals(Object other)
        {
            // A null argument fails the is test, so this returns false without reaching the typed
            // overload.
            if (other is BarDirectrix)
            {   return Equals((BarDirectrix)other);    }
            else
            {   return false;   }
        }

        public Int32 GetStaticHashCode()
        {
            UInt32 hashCode = 0x6B;
            unchecked
            {
                // Each step multiplies the running value by the constant and adds the field's
                // CRC32-based hash; unchecked lets the UInt32 wrap instead of throwing.
                hashCode = hashCode * 0x1023B + (UInt32)GalreTia.UBSM.ExternalTools.GetStaticHashCode(DirectrixType,  GalreTia.UBSM.Hashfunction.CRC32);
                // The radius is hashed through its invariant G-format string, so the result does
                // not change with the current culture.
                hashCode = hashCode * 0x1023B + (UInt32)GalreTia.UBSM.ExternalTools.GetStaticHashCode(RadiusOfCurvature.ToString("G", CultureInfo.InvariantCulture),  GalreTia.UBSM.Hashfunction.CRC32);
            }
            return (Int32)hashCode;
        }

        public override int GetHashCode()
        {
            // Equality on the radius is tolerant, so only the directrix type takes part here.
            return DirectrixType.GetHashCode();
        }

        private void initialize()
        {
            DirectrixType = BarDirectrixType.Straight;
            RadiusOfCurvature = Double.MinValue;
        }
    }
}
