/*
 * Records a contact between two parts, each given by an ID and a part type, together with the
 * surface treatment, a friction coefficient and extra key/value information. Clone, Equals and
 * GetStaticHashCode each cover every field. The friction coefficient is compared with a tolerance
 * and hashed as invariant text.
 */
using System;
using System.Globalization;

namespace GalreTia.UBSM.Physical.Connections
{
    [Serializable]
    public class ContactSurface : ICloneable, IEquatable<ContactSurface>, IHasheable
    {
        public int ID;
        /// <summary>
        /// Part 1 and part 2 are matched by position. A surface with the two parts swapped is not
        /// equal to the original and hashes differently.
        /// </summary>
        public int Part1ID;
        public PartType Part1Type;
        public int Part2ID;
        public PartType Part2Type;
        public SurfaceType SurfaceType;
        public double FrictionCoefficient;
        public General.KeyValues Information;

        /// <summary>
        /// Information is created before Initialize sets the surface type and friction defaults, so
        /// it is never null on a new instance.
        /// </summary>
        public ContactSurface()
        {
            Information = new General.KeyValues();
            Initialize();
        }

        public object Clone()
        {
            ContactSurface newContactSurface = new ContactSurface();
            newContactSurface.ID = ID;
            newContactSurface.Part1ID = Part1ID;
            newContactSurface.Part1Type = Part1Type;
            newContactSurface.Part2ID = Part2ID;
            newContactSurface.Part2Type = Part2Type;
            newContactSurface.SurfaceType = SurfaceType;
            newContactSurface.FrictionCoefficient = FrictionCoefficient;
            newContactSurface.Information = (General.KeyValues)Information.Clone();

            return newContactSurface;
        }

        /// <summary>
        /// Compares the part IDs and types by position, the surface type, FrictionCoefficient
        /// within 1e-09 and Information, and returns false at the first mismatch.
        /// </summary>
        public bool Equals(ContactSurface other)
        {
            if (other == null)
                return false;

            if (ID != other.ID)
                return false;
            if (Part1ID != other.Part1ID)
                return false;
            if (Part1Type != other.Part1Type)
                return false;
            if (Part2ID != other.Part2ID)
                return false;
            if (Part2Type != other.Part2Type)
                return false;
            if (SurfaceType != other.SurfaceType)
                return false;
            if (InternalTools.CompareDouble(FrictionCoefficient, other.FrictionCoefficient, 1e-09) == false)
                return false;
            if (Information.Equals(other.Information) == false)
                return false;

            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is ContactSurface))
                return false;

            return this.Equals((ContactSurface)other);
        }

        /// <summary>
        /// Starts at 181 and folds each field in with multiplier 66107 in wrapping uint arithmetic,
        /// in the same order as Equals checks them.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint stat = 181;
                stat = stat * 66107 + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
                stat = stat * 66107 + (uint)ExternalTools.GetStaticHashCode(Part1ID, Hashfunction.CRC32);
                stat = stat * 66107 + (uint)ExternalTools.GetStaticHashCode(Part1Type, Hashfunction.CRC32);
                stat = stat * 66107 + (uint)ExternalTools.GetStaticHashCode(Part2ID, Hashfunction.CRC32);
                stat = stat * 66107 + (uint)ExternalTools.GetStaticHashCode(Part2Type, Hashfunction.CRC32);
                stat = stat * 66107 + (uint)ExternalTools.GetStaticHashCode(SurfaceType, Hashfunction.CRC32);
                // FrictionCoefficient is hashed as its invariant "G" text, so 0.3 hashes as "0.3"
                // regardless of the current culture.
                stat = stat * 66107 + (uint)ExternalTools.GetStaticHashCode(FrictionCoefficient.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                stat = stat * 66107 + (uint)ExternalTools.GetStaticHashCode(Information, Hashfunction.CRC32);

                return (int)stat;
            }
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }

        /// <summary>
        /// A new contact starts untreated with a friction coefficient of 0.
        /// </summary>
        private void Initialize()
        {
            SurfaceType = SurfaceType.NoSurfaceTreatment;
            FrictionCoefficient = 0;
        }
    }
}
