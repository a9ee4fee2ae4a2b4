/*
 * Describes a named group of load combinations tied to a standard and a category, and supports
 * copying, equality and a hash over those fields. A new group starts with an empty Combinations
 * list, Category set to Custom and Standard set to NotSpecified. Clone, Equals and
 * GetStaticHashCode all cover ID, Name, Standard, Category and the Combinations list. GetHashCode
 * returns GetStaticHashCode, so the two stay consistent.
 */
using GalreTia.UBSM.General;
using System;
using System.Collections.Generic;

namespace GalreTia.UBSM.Analysis.Loads
{
    [Serializable]
    public class CombinationGroup : ICloneable, IEquatable<CombinationGroup>, IHasheable
    {
        public int ID;
        public AliasedString Name;
        public Standards Standard;
        public CombinationCategory Category;
        public List<Combination> Combinations;

        void Initialize()
        {
            Category = CombinationCategory.Custom;
            // Defaults mean a fresh group is tied to no particular standard.
            Standard = Standards.NotSpecified;
        }

        /// <summary>
        /// Constructs a new instance of the CombinationGroup class.
        /// Initializes all values to the default settings.
        /// </summary>
        public CombinationGroup()
        {
            Name = new AliasedString();
            Combinations = new List<Combination>();
            Initialize();
        }

        /// <summary>
        /// Constructs a copy of this instance of the CombinationGroup class
        /// </summary>
        /// <returns>A copy of the current CombinationGroup</returns>
        public object Clone()
        {
            var lc = new CombinationGroup();
            lc.ID = this.ID;
            lc.Name = (AliasedString)this.Name.Clone();
            lc.Standard = this.Standard;
            lc.Category = this.Category;
            // The list is copied through InternalTools.CloneList, so the group gets its own list
            // object.
            lc.Combinations = InternalTools.CloneList(Combinations);
            return lc;
        }

        public bool Equals(CombinationGroup other)
        {
            if (other == null)
                return false;
            if (this.ID != other.ID)
                return false;
            if (!this.Name.Equals(other.Name))
                return false;
            if (this.Standard != other.Standard)
                return false;
            if (this.Category != other.Category)
                return false;
            // Combinations are compared last, after the cheaper scalar and enum checks have
            // passed.
            if (!InternalTools.AreEqual(Combinations, other.Combinations, true))
                return false;
            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is CombinationGroup))
                return false;
            return Equals((CombinationGroup)other);
        }

        public int GetStaticHashCode()
        {
            uint hash = 179;
            hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
            hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
            hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(Standard, Hashfunction.CRC32);
            hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(Category, Hashfunction.CRC32);
            // Each combination's static hash is folded into an accumulator seeded with 47, and
            // that accumulator is then mixed in as a single term; with no combinations it
            // contributes 47.
            uint hash0 = 47;
            if (Combinations != null)
            {
                for (int i = 0; i < Combinations.Count; i++)
                {
                    hash0 = 66359 * hash0 + (uint)ExternalTools.GetStaticHashCode(Combinations[i], Hashfunction.CRC32);
                }
            }
            hash = 65111 * hash + hash0;
            return (int)hash;
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
    }
}
