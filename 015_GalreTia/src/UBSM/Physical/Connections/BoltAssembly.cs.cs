/*
 * Describes a bolt set: one bolt, its nuts, washers on the bolt side and washers on the nut side,
 * all referenced by Guid, plus per-item material overrides and extra key/value information. Clone,
 * Equals and GetStaticHashCode each go through every field. Lists are copied with
 * InternalTools.CloneList and compared with InternalTools.AreEqual. For hashing, each list is
 * reduced to one value by an inner fold and then folded into the outer hash, so elements count in
 * list order.
 */
using System;
using System.Collections.Generic;

namespace GalreTia.UBSM.Physical.Connections
{
    [Serializable]
    public class BoltAssembly : ICloneable, IEquatable<BoltAssembly>, IHasheable
    {
        public int ID;
        public General.AliasedString Name;
        public Guid BoltID;
        public List<Guid> NutIDs;
        public List<Guid> WasherIDsBolt;
        public List<Guid> WasherIDsNut;
        public General.KeyValues Information;
        public List<General.GuidMapItem> MaterialOverrides;

        /// <summary>
        /// Every list, Name and Information are created here, so a new assembly has empty
        /// collections, never null ones.
        /// </summary>
        public BoltAssembly()
        {
            Name = new General.AliasedString();
            NutIDs = new List<Guid>();
            WasherIDsBolt = new List<Guid>();
            WasherIDsNut = new List<Guid>();
            Information = new General.KeyValues();
            MaterialOverrides = new List<General.GuidMapItem>();
        }

        /// <summary>
        /// Name and Information are copied through their Clone methods, and each list through
        /// InternalTools.CloneList, so the copy gets new list instances.
        /// </summary>
        public object Clone()
        {
            BoltAssembly newBoltAssembly = new BoltAssembly();
            newBoltAssembly.ID = ID;
            newBoltAssembly.Name = (General.AliasedString)Name.Clone();
            newBoltAssembly.BoltID = BoltID;
            newBoltAssembly.NutIDs = InternalTools.CloneList(NutIDs);
            newBoltAssembly.WasherIDsBolt = InternalTools.CloneList(WasherIDsBolt);
            newBoltAssembly.WasherIDsNut = InternalTools.CloneList(WasherIDsNut);
            newBoltAssembly.Information = (General.KeyValues)Information.Clone();
            newBoltAssembly.MaterialOverrides = InternalTools.CloneList(MaterialOverrides);
            return newBoltAssembly;
        }

        /// <summary>
        /// Compares ID, Name, BoltID, the three Guid lists, Information and MaterialOverrides, in
        /// that order, and returns false at the first mismatch.
        /// </summary>
        public bool Equals(BoltAssembly other)
        {
            if (other == null)
                return false;

            if (ID != other.ID)
                return false;
            if (Name.Equals(other.Name) == false)
                return false;
            if (BoltID != other.BoltID)
                return false;
            if (InternalTools.AreEqual(NutIDs, other.NutIDs, true) == false)
                return false;
            if (InternalTools.AreEqual(WasherIDsBolt, other.WasherIDsBolt, true) == false)
                return false;
            if (InternalTools.AreEqual(WasherIDsNut, other.WasherIDsNut, true) == false)
                return false;
            if (Information.Equals(other.Information) == false)
                return false;
            if (InternalTools.AreEqual(MaterialOverrides, other.MaterialOverrides, true) == false)
                return false;

            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is BoltAssembly))
                return false;

            return this.Equals((BoltAssembly)other);
        }

        /// <summary>
        /// The outer fold starts at 173 and multiplies by 65731. Scalars are folded in directly,
        /// while each list first gets its own hash, which is then folded in.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint stat = 173;
                stat = stat * 65731 + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
                stat = stat * 65731 + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
                stat = stat * 65731 + (uint)ExternalTools.GetStaticHashCode(BoltID, Hashfunction.CRC32);
                // The per-list hash starts at 47 and multiplies by 66359. For a list [a, b] it is
                // (47 * 66359 + h(a)) * 66359 + h(b), so reordering elements changes it.
                uint uintnut = 47;
                // A null list is skipped, so it contributes 47, the same as an empty list.
                if (NutIDs != null)
                    for (int i = 0; i < NutIDs.Count; i++)
                    {
                        uintnut = uintnut * 66359 + (uint)ExternalTools.GetStaticHashCode(NutIDs[i], Hashfunction.CRC32);
                    }
                // The list hash is added as a uint without a cast, and wraps along with the outer
                // value under unchecked arithmetic.
                stat = stat * 65731 + uintnut;
                uintnut = 47;
                if (WasherIDsBolt != null)
                    for (int i = 0; i < WasherIDsBolt.Count; i++)
                    {
                        uintnut = uintnut * 66359 + (uint)ExternalTools.GetStaticHashCode(WasherIDsBolt[i], Hashfunction.CRC32);
                    }
                stat = stat * 65731 + uintnut;
                uintnut = 47;
                if (WasherIDsNut != null)
                    for (int i = 0; i < WasherIDsNut.Count; i++)
                    {
                        uintnut = uintnut * 66359 + (uint)ExternalTools.GetStaticHashCode(WasherIDsNut[i], Hashfunction.CRC32);
                    }
                stat = stat * 65731 + uintnut;
                stat = stat * 65731 + (uint)ExternalTools.GetStaticHashCode(Information, Hashfunction.CRC32);
                uintnut = 47;
                if (MaterialOverrides != null)
                    for (int i = 0; i < MaterialOverrides.Count; i++)
                    {
                        uintnut = uintnut * 66359 + (uint)ExternalTools.GetStaticHashCode(MaterialOverrides[i], Hashfunction.CRC32);
                    }
                stat = stat * 65731 + uintnut;
                return (int)stat;
            }
        }

        /// <summary>
        /// The hash is built from mutable public fields and lists, so changing any of them changes
        /// GetHashCode.
        /// </summary>
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
    }
}
