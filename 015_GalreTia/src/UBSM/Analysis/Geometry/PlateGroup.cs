/*
 * Holds a named group of plates as a list of integer plate IDs with a group type, and supports
 * copying, equality and a hash over those fields. It follows the same pattern as the bar group,
 * with PlateGroupType instead of BarGroupType. The constructor sets up Name and PlateIDs before
 * Initialize defaults the type to Custom. Clone, Equals and GetStaticHashCode each handle ID,
 * Name, GroupType and PlateIDs, and GetHashCode delegates to GetStaticHashCode.
 */
using GalreTia.UBSM.General;
using System;
using System.Collections.Generic;

namespace GalreTia.UBSM.Analysis.Geometry
{
    [Serializable]
    public class PlateGroup : ICloneable, IEquatable<PlateGroup>, IHasheable
    {
        public int ID;
        public AliasedString Name;
        public PlateGroupType GroupType;
        /// <summary>
        /// Member plate IDs; the hash is order-sensitive over this list.
        /// </summary>
        public List<int> PlateIDs;

        void Initialize()
        {
            GroupType = PlateGroupType.Custom;
        }

        /// <summary>
        /// Constructs a new instance of the PlateGroup class.
        /// Initializes all values to the default settings.
        /// </summary>
        public PlateGroup()
        {
            Name = new AliasedString();
            PlateIDs = new List<int>();
            Initialize();
        }

        /// <summary>
        /// Constructs a copy of this instance of the PlateGroup class
        /// </summary>
        /// <returns>A copy of the current PlateGroup</returns>
        public object Clone()
        {
            // Every field of the default instance is overwritten, with Name and PlateIDs replaced
            // through their own clone routines.
            var p = new PlateGroup();
            p.ID = this.ID;
            p.Name = (AliasedString)this.Name.Clone();
            p.GroupType = this.GroupType;
            p.PlateIDs = InternalTools.CloneList(PlateIDs);
            return p;
        }

        public bool Equals(PlateGroup other)
        {
            if (other == null)
                return false;
            if (this.ID != other.ID)
                return false;
            if (!this.Name.Equals(other.Name))
                return false;
            if (this.GroupType != other.GroupType)
                return false;
            // List comparison goes through InternalTools.AreEqual; any mismatch there makes the
            // groups unequal even when ID, Name and type match.
            if (!InternalTools.AreEqual(PlateIDs, other.PlateIDs, true))
                return false;
            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is PlateGroup))
                return false;
            return Equals((PlateGroup)other);
        }

        public int GetStaticHashCode()
        {
            uint hash = 173;
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(GroupType, Hashfunction.CRC32);
            // Plate IDs accumulate separately from seed 47 with multiplier 66359 and are then
            // folded in as one term; a null or empty list contributes exactly 47.
            uint hash0 = 47;
            if (PlateIDs != null)
            {
                for (int i = 0; i < PlateIDs.Count; i++)
                {
                    hash0 = 66359 * hash0 + (uint)ExternalTools.GetStaticHashCode(PlateIDs[i], Hashfunction.CRC32);
                }
            }
            hash = 65929 * hash + hash0;
            return (int)hash;
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
    }
}
