/*
 * Groups one anchor bolt with ordered lists of nut and washer IDs, split by base plate or anchor
 * plate and by before or behind, plus key-values and material override entries. Components are
 * held only as Guids, and the class itself never resolves them. Clone copies each list through
 * InternalTools.CloneList and clones Name and Information, and Equals compares every field, using
 * InternalTools.AreEqual for the lists. GetStaticHashCode folds all fields, hashing each list
 * element by element in order, and GetHashCode forwards to it. Unlike AnchorBolt, no content or
 * critical-content comparison is defined.
 */
using GalreTia.UBSM.General;
using System;
using System.Collections.Generic;

namespace GalreTia.UBSM.Physical.Connections
{
    /// <summary>
    /// A assembly including an anchor bolt, nut(s) and washer(s).
    /// 
    /// Can specify differing geometry and material for each nut and washer.
    /// </summary>
    [Serializable]
    public class AnchorBoltAssembly : ICloneable, IEquatable<AnchorBoltAssembly>, IHasheable
    {
        #region constructor
        /// <summary>
        /// Every list, Name and Information start non-null and empty. Clone and Equals rely on this
        /// because they dereference Name and Information directly.
        /// </summary>
        public AnchorBoltAssembly()
        {
            this.Name = new AliasedString();
            this.NutIDsBasePlateBefore = new List<Guid>();
            this.NutIDsBasePlateBehind = new List<Guid>();
            this.NutIDsAnchorPlateBefore = new List<Guid>();
            this.NutIDsAnchorPlateBehind = new List<Guid>();
            this.WasherIDsBasePlateBefore = new List<Guid>();
            this.WasherIDsBasePlateBehind = new List<Guid>();
            this.WasherIDsAnchorPlateBefore = new List<Guid>();
            this.WasherIDsAnchorPlateBehind = new List<Guid>();
            this.Information = new KeyValues();
            this.MaterialOverrides = new List<GuidMapItem>();
        }
        #endregion

        #region properties
        /// <summary>
        /// Compared and hashed like every other field, since this class excludes no field from
        /// Equals or the hash.
        /// </summary>
        public int ID;
        public AliasedString Name;
        public Guid AnchorBoltID;
        /// <summary>
        /// Each of these eight lists holds component IDs. Order counts in the hash, and nothing
        /// here stops the same ID from appearing twice.
        /// </summary>
        public List<Guid> NutIDsBasePlateBefore;
        public List<Guid> NutIDsBasePlateBehind;
        public List<Guid> NutIDsAnchorPlateBefore;
        public List<Guid> NutIDsAnchorPlateBehind;
        public List<Guid> WasherIDsBasePlateBefore;
        public List<Guid> WasherIDsBasePlateBehind;
        public List<Guid> WasherIDsAnchorPlateBefore;
        public List<Guid> WasherIDsAnchorPlateBehind;
        public KeyValues Information;
        /// <summary>
        /// Copied with CloneList, compared with AreEqual and folded element by element, just like
        /// the ID lists.
        /// </summary>
        public List<GuidMapItem> MaterialOverrides;
        #endregion

        #region public methods
        /// <summary>
        /// The constructor's empty lists are replaced by what InternalTools.CloneList returns for
        /// each source list. Name and Information are cloned, cast back and must be non-null.
        /// </summary>
        public object Clone()
        {
            AnchorBoltAssembly result = new AnchorBoltAssembly();
            result.ID = this.ID;
            result.Name = (AliasedString)this.Name.Clone();
            result.AnchorBoltID = this.AnchorBoltID;
            result.NutIDsBasePlateBefore = InternalTools.CloneList<Guid>(NutIDsBasePlateBefore);
            result.NutIDsBasePlateBehind = InternalTools.CloneList<Guid>(NutIDsBasePlateBehind);
            result.NutIDsAnchorPlateBefore = InternalTools.CloneList<Guid>(NutIDsAnchorPlateBefore);
            result.NutIDsAnchorPlateBehind = InternalTools.CloneList<Guid>(NutIDsAnchorPlateBehind);
            result.WasherIDsBasePlateBefore = InternalTools.CloneList<Guid>(WasherIDsBasePlateBefore);
            result.WasherIDsBasePlateBehind = InternalTools.CloneList<Guid>(WasherIDsBasePlateBehind);
            result.WasherIDsAnchorPlateBefore = InternalTools.CloneList<Guid>(WasherIDsAnchorPlateBefore);
            result.WasherIDsAnchorPlateBehind = InternalTools.CloneList<Guid>(WasherIDsAnchorPlateBehind);
            result.Information = (KeyValues)this.Information.Clone();
            result.MaterialOverrides = InternalTools.CloneList<GuidMapItem>(MaterialOverrides);
            return result;
        }

        /// <summary>
        /// Returns false at the first differing field. Every list comparison passes true as the
        /// third argument to InternalTools.AreEqual, and Name and Information must be non-null on
        /// this instance.
        /// </summary>
        public bool Equals(AnchorBoltAssembly other)
        {
            if (other == null) { return false; }
            if (ID != other.ID) { return false; }
            if (!Name.Equals(other.Name)) { return false; }
            if (AnchorBoltID != other.AnchorBoltID) { return false; }
            if (!InternalTools.AreEqual(NutIDsBasePlateBefore, other.NutIDsBasePlateBefore, true)) { return false; }
            if (!InternalTools.AreEqual(NutIDsBasePlateBehind, other.NutIDsBasePlateBehind, true)) { return false; }
            if (!InternalTools.AreEqual(NutIDsAnchorPlateBefore, other.NutIDsAnchorPlateBefore, true)) { return false; }
            if (!InternalTools.AreEqual(NutIDsAnchorPlateBehind, other.NutIDsAnchorPlateBehind, true)) { return false; }
            if (!InternalTools.AreEqual(WasherIDsBasePlateBefore, other.WasherIDsBasePlateBefore, true)) { return false; }
            if (!InternalTools.AreEqual(WasherIDsBasePlateBehind, other.WasherIDsBasePlateBehind, true)) { return false; }
            if (!InternalTools.AreEqual(WasherIDsAnchorPlateBefore, other.WasherIDsAnchorPlateBefore, true)) { return false; }
            if (!InternalTools.AreEqual(WasherIDsAnchorPlateBehind, other.WasherIDsAnchorPlateBehind, true)) { return false; }
            if (!Information.Equals(other.Information)) { return false; }
            if (!InternalTools.AreEqual(MaterialOverrides, other.MaterialOverrides, true)) { return false; }
            return true;
        }

        /// <summary>
        /// Null and unrelated types fail the is test and return false, while derived instances
        /// reach the typed comparison.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is AnchorBoltAssembly)) { return false; }
            return Equals((AnchorBoltAssembly)other);
        }

        /// <summary>
        /// The outer fold uses seed 167 and multiplier 65609, so the first step is 65609 * 167 =
        /// 10956703 plus the ID hash. Each list is folded separately into fieldHash, and that
        /// single value then enters the outer fold.
        /// </summary>
        public int GetStaticHashCode()
        {
            uint hash = 167u;
            hash = 65609u * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
            hash = 65609u * hash + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
            hash = 65609u * hash + (uint)ExternalTools.GetStaticHashCode(AnchorBoltID, Hashfunction.CRC32);
            // A null list and an empty list both leave fieldHash at 47, so they hash the same. A
            // list [a, b] gives 66359 * (66359 * 47 + h(a)) + h(b), which changes if a and b swap.
            uint fieldHash = 47u;
            if (NutIDsBasePlateBefore != null)
            {
                for (int i = 0; i < NutIDsBasePlateBefore.Count; i++)
                {
                    fieldHash = 66359u * fieldHash + (uint)ExternalTools.GetStaticHashCode(NutIDsBasePlateBefore[i], Hashfunction.CRC32);
                }
            }
            hash = 65609u * hash + fieldHash;
            // Resetting to 47 before each list keeps one list's elements from carrying over into
            // the next list's value.
            fieldHash = 47u;
            if (NutIDsBasePlateBehind != null)
            {
                for (int i = 0; i < NutIDsBasePlateBehind.Count; i++)
                {
                    fieldHash = 66359u * fieldHash + (uint)ExternalTools.GetStaticHashCode(NutIDsBasePlateBehind[i], Hashfunction.CRC32);
                }
            }
            hash = 65609u * hash + fieldHash;
            fieldHash = 47u;
            if (NutIDsAnchorPlateBefore != null)
            {
                for (int i = 0; i < NutIDsAnchorPlateBefore.Count; i++)
                {
                    fieldHash = 66359u * fieldHash + (uint)ExternalTools.GetStaticHashCode(NutIDsAnchorPlateBefore[i], Hashfunction.CRC32);
                }
            }
            hash = 65609u * hash + fieldHash;
            fieldHash = 47u;
            if (NutIDsAnchorPlateBehind != null)
            {
                for (int i = 0; i < NutIDsAnchorPlateBehind.Count; i++)
                {
                    fieldHash = 66359u * fieldHash + (uint)ExternalTools.GetStaticHashCode(NutIDsAnchorPlateBehind[i], Hashfunction.CRC32);
                }
            }
            hash = 65609u * hash + fieldHash;
            fieldHash = 47u;
            if (WasherIDsBasePlateBefore != null)
            {
                for (int i = 0; i < WasherIDsBasePlateBefore.Count; i++)
                {
                    fieldHash = 66359u * fieldHash + (uint)ExternalTools.GetStaticHashCode(WasherIDsBasePlateBefore[i], Hashfunction.CRC32);
                }
            }
            hash = 65609u * hash + fieldHash;
            fieldHash = 47u;
            if (WasherIDsBasePlateBehind != null)
            {
                for (int i = 0; i < WasherIDsBasePlateBehind.Count; i++)
                {
                    fieldHash = 66359u * fieldHash + (uint)ExternalTools.GetStaticHashCode(WasherIDsBasePlateBehind[i], Hashfunction.CRC32);
                }
            }
            hash = 65609u * hash + fieldHash;
            fieldHash = 47u;
            if (WasherIDsAnchorPlateBefore != null)
            {
                for (int i = 0; i < WasherIDsAnchorPlateBefore.Count; i++)
                {
                    fieldHash = 66359u * fieldHash + (uint)ExternalTools.GetStaticHashCode(WasherIDsAnchorPlateBefore[i], Hashfunction.CRC32);
                }
            }
            hash = 65609u * hash + fieldHash;
            fieldHash = 47u;
            if (WasherIDsAnchorPlateBehind != null)
            {
                for (int i = 0; i < WasherIDsAnchorPlateBehind.Count; i++)
                {
                    fieldHash = 66359u * fieldHash + (uint)ExternalTools.GetStaticHashCode(WasherIDsAnchorPlateBehind[i], Hashfunction.CRC32);
                }
            }
            hash = 65609u * hash + fieldHash;
            // Information is hashed as a whole in the outer fold, between the washer lists and
            // MaterialOverrides.
            hash = 65609u * hash + (uint)ExternalTools.GetStaticHashCode(Information, Hashfunction.CRC32);
            fieldHash = 47u;
            if (MaterialOverrides != null)
            {
                for (int i = 0; i < MaterialOverrides.Count; i++)
                {
                    fieldHash = 66359u * fieldHash + (uint)ExternalTools.GetStaticHashCode(MaterialOverrides[i], Hashfunction.CRC32);
                }
            }
            hash = 65609u * hash + fieldHash;
            // The cast keeps the 32-bit pattern of the wrapped unsigned total.
            return (int)hash;
        }

        /// <summary>
        /// Forwards to GetStaticHashCode, which covers the same fields that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
        #endregion
    }
}
