/*
 * Describes a soil support: which soil profile it uses, a reference height, the phreatic depth
 * measured from that height, and whether it resists tension. Initialize sets defaults, Clone
 * copies every field, and Equals compares the two doubles within a tolerance and the other fields
 * exactly. GetStaticHashCode builds a CRC32-based hash from all four fields, and GetHashCode
 * returns that same value.
 */
using System;
using System.Globalization;
namespace GalreTia.UBSM.Analysis.Geometry
{
    [Serializable()]
    public class SoilSupport : ICloneable, IEquatable<SoilSupport>, IHasheable
    {
        /// <summary>
        /// The ID of the soil profile.
        /// </summary>
        public Guid ProfileID;
        /// <summary>
        /// Height of the reference point, e.g. top of the soil.
        /// </summary>
        public double ReferenceHeight;
        /// <summary>
        /// Phreatic table relativ to ReferenceHeight
        /// </summary>
        public double FreaticDepth;
        /// <summary>
        /// Resits to tension yes/no
        /// </summary>
        public bool ResistsToTension;
        #region "Constructors and Type Builders"
        private void Initialize()
        {
            ReferenceHeight = 0;
            // ProfileID is not assigned here, so a new instance keeps the default Guid until a
            // caller sets it.
            FreaticDepth = 100d;
            ResistsToTension = false;
        }
        public SoilSupport()
        {
            Initialize();
        }
        #endregion
        #region "ICloneable"
        public object Clone()
        {
            // Guid and double are value types, so the copy shares no state with the source.
            SoilSupport newInstance = new SoilSupport();
            newInstance.ProfileID = this.ProfileID;
            newInstance.ReferenceHeight = this.ReferenceHeight;
            newInstance.FreaticDepth = this.FreaticDepth;
            newInstance.ResistsToTension = this.ResistsToTension;
            return newInstance;
        }
        #endregion
        #region "IEquatable"
        public bool Equals(SoilSupport other)
        {
            if (other == null) { return false; }
            if ((this.ProfileID) != (other.ProfileID)) { return false; }
            // Both heights use InternalTools.CompareDouble with 1e-9, while ProfileID and
            // ResistsToTension must match exactly.
            if (!InternalTools.CompareDouble(this.ReferenceHeight, other.ReferenceHeight, 1e-9)) { return false; }
            if (!InternalTools.CompareDouble(this.FreaticDepth, other.FreaticDepth, 1e-9)) { return false; }
            if ((this.ResistsToTension) != (other.ResistsToTension)) { return false; }
            return true;
        }
        public override bool Equals(object other)
        {
            if (!(other is SoilSupport)) { return false; }
            return Equals((SoilSupport)other);
        }
        #endregion
        #region "IHasheable"
        public int GetStaticHashCode()
        {
            unchecked // allow integer overflow
            {
                // The same multiply-and-add scheme as in BoundaryCondition, with its own prime and
                // seed. The first step gives 65447 * 113 = 7395511 before the ProfileID hash is
                // added.
                const uint prime = 65447;
                uint hash = 113;
                hash = prime * hash + (uint)ExternalTools.GetStaticHashCode(this.ProfileID, Hashfunction.CRC32);
                // Both doubles are hashed as invariant "G" strings, which keeps the value
                // independent of the current culture.
                hash = prime * hash + (uint)ExternalTools.GetStaticHashCode(this.ReferenceHeight.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = prime * hash + (uint)ExternalTools.GetStaticHashCode(this.FreaticDepth.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = prime * hash + (uint)ExternalTools.GetStaticHashCode(this.ResistsToTension, Hashfunction.CRC32);
                return (int)hash;
            }
        }
        public override int GetHashCode()
        {
            // Here the framework hash is the same CRC32-based value, so both doubles take part in
            // it.
            return this.GetStaticHashCode();
        }
        #endregion
    }
}
