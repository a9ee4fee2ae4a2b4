/*
 * Holds a named group of bars as a list of integer bar IDs with a group type, and supports
 * copying, field-by-field equality and a hash over the same fields. The constructor creates Name
 * and BarIDs before Initialize sets the type to Custom, so a new group has no null members. Clone,
 * Equals and GetStaticHashCode all visit ID, Name, GroupType and BarIDs, and GetHashCode returns
 * GetStaticHashCode, so equality and hashing cover the same data.
 */
using GalreTia.UBSM.General;
using System;
using System.Collections.Generic;

namespace GalreTia.UBSM.Analysis.Geometry
{
    [Serializable]
    public class BarGroup : ICloneable, IEquatable<BarGroup>, IHasheable
    {
        public int ID;
        public AliasedString Name;
        public BarGroupType GroupType;
        /// <summary>
        /// Member bar IDs; the hash folds them in list order, so reordering the list changes the
        /// hash.
        /// </summary>
        public List<int> BarIDs;

        void Initialize()
        {
            GroupType = BarGroupType.Custom;
        }

        /// <summary>
        /// Constructs a new instance of the BarGroup class.
        /// Initializes all values to the default settings.
        /// </summary>
        public BarGroup()
        {
            Name = new AliasedString();
            BarIDs = new List<int>();
            Initialize();
        }

        /// <summary>
        /// Constructs a copy of this instance of the BarGroup class
        /// </summary>
        /// <returns>A copy of the current BarGroup</returns>
        public object Clone()
        {
            // Starts from a default instance and then overwrites every field, Name and BarIDs
            // through their own clone routines, so the default type set by Initialize does not
            // survive.
            var p = new BarGroup();
            p.ID = this.ID;
            p.Name = (AliasedString)this.Name.Clone();
            p.GroupType = this.GroupType;
            p.BarIDs = InternalTools.CloneList(BarIDs);
            return p;
        }

        public bool Equals(BarGroup other)
        {
            if (other == null)
                return false;
            if (this.ID != other.ID)
                return false;
            if (!this.Name.Equals(other.Name))
                return false;
            if (this.GroupType != other.GroupType)
                return false;
            if (!InternalTools.AreEqual(BarIDs, other.BarIDs, true))
                return false;
            return true;
        }

        public override bool Equals(object other)
        {
            // The is test is false for null, so Equals(null) returns false before the typed
            // overload runs.
            if (!(other is BarGroup))
                return false;
            return Equals((BarGroup)other);
        }

        public int GetStaticHashCode()
        {
            uint hash = 167;
            hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
            hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
            hash = 65731 * hash + (uint)ExternalTools.GetStaticHashCode(GroupType, Hashfunction.CRC32);
            // Bar IDs go into a separate accumulator seeded with 47; a null or empty list leaves
            // it at 47, so the last step is 65731 times the running hash plus 47.
            uint hash0 = 47;
            if (BarIDs != null)
            {
                for (int i = 0; i < BarIDs.Count; i++)
                {
                    hash0 = 66359 * hash0 + (uint)ExternalTools.GetStaticHashCode(BarIDs[i], Hashfunction.CRC32);
                }
            }
            hash = 65731 * hash + hash0;
            return (int)hash;
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
    }
}
