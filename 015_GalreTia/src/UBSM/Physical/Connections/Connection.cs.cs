/*
 * Groups everything that makes up one joint. Existing members are referenced by integer ID in the
 * bar, poly-bar, plate and pad-footing lists. Fasteners, grout, welds, extra bars and plates,
 * haunches, part items and contact surfaces are held as whole objects. Clone, Equals and
 * GetStaticHashCode each cover all fields in declaration order. Lists are copied through
 * InternalTools.CloneList and compared through InternalTools.AreEqual. For hashing, each list is
 * first reduced to one value in element order and then folded into the outer hash. A new field has
 * to be added to the constructor, Clone, Equals and GetStaticHashCode together, or copies and
 * comparisons will ignore it.
 */
using System;
using System.Collections.Generic;
using BSPG = GalreTia.UBSM.Physical.Geometry;

namespace GalreTia.UBSM.Physical.Connections
{
    /// <summary>
    /// Unlike Bolt, this class has no content-only comparison, so ID and Name always take part in
    /// equality and hashing.
    /// </summary>
    [Serializable]
    public class Connection : ICloneable, IEquatable<Connection>, IHasheable
    {
        public int ID;
        public General.AliasedString Name;
        /// <summary>
        /// These four lists hold only integer IDs of parts stored elsewhere. Cloning or comparing
        /// them copies or compares numbers, not the parts.
        /// </summary>
        public List<int> BarIDs;
        public List<int> PolyBarIDs;
        public List<int> PlateIDs;
        public List<int> PadFootingIDs;
        public List<FastenerGroup> FastenerGroups;
        public List<Grout> GroutFillings;
        public List<Weld> Welds;
        /// <summary>
        /// These lists hold geometry objects owned by the connection. They are copied, compared and
        /// hashed element by element, not by ID.
        /// </summary>
        public List<BSPG.Bar> ConnectionBars;
        public List<BSPG.SimplePlate> ConnectionPlates;
        public List<Haunch> Haunches;
        public List<ConnectionPartItem> ConnectionPartItems;
        public List<ContactSurface> ContactSurfaces;
        public General.KeyValues Information;

        /// <summary>
        /// Key names for entries stored in Information. ConnectionGuid is a key string, not a field
        /// of the class.
        /// </summary>
        public static class KeyVal
        {
            public const string ConnectionGuid = "ConnectionGuid";
        }

        /// <summary>
        /// Every collection is created here, so all twelve lists, Name and Information start empty
        /// and non-null.
        /// </summary>
        public Connection()
        {
            Name = new General.AliasedString();
            BarIDs = new List<int>();
            PolyBarIDs = new List<int>();
            PlateIDs = new List<int>();
            PadFootingIDs = new List<int>();
            FastenerGroups = new List<FastenerGroup>();
            GroutFillings = new List<Grout>();
            Welds = new List<Weld>();
            ConnectionBars = new List<BSPG.Bar>();
            ConnectionPlates = new List<BSPG.SimplePlate>();
            Haunches = new List<Haunch>();
            ConnectionPartItems = new List<ConnectionPartItem>();
            ContactSurfaces = new List<ContactSurface>();
            Information = new General.KeyValues();
        }

        /// <summary>
        /// Each list gets a new instance from InternalTools.CloneList, and Name and Information are
        /// copied through their Clone methods, so adding to a list on the copy leaves the source
        /// unchanged.
        /// </summary>
        public object Clone()
        {
            Connection newConnection = new Connection();
            newConnection.ID = ID;
            newConnection.Name = (General.AliasedString)Name.Clone();
            newConnection.BarIDs = InternalTools.CloneList(BarIDs);
            newConnection.PolyBarIDs = InternalTools.CloneList(PolyBarIDs);
            newConnection.PlateIDs = InternalTools.CloneList(PlateIDs);
            newConnection.PadFootingIDs = InternalTools.CloneList(PadFootingIDs);
            newConnection.FastenerGroups = InternalTools.CloneList(FastenerGroups);
            newConnection.GroutFillings = InternalTools.CloneList(GroutFillings);
            newConnection.Welds = InternalTools.CloneList(Welds);
            newConnection.ConnectionBars = InternalTools.CloneList(ConnectionBars);
            newConnection.ConnectionPlates = InternalTools.CloneList(ConnectionPlates);
            newConnection.Haunches = InternalTools.CloneList(Haunches);
            newConnection.ConnectionPartItems = InternalTools.CloneList(ConnectionPartItems);
            newConnection.ContactSurfaces = InternalTools.CloneList(ContactSurfaces);
            newConnection.Information = (General.KeyValues)Information.Clone();
            return newConnection;
        }

        /// <summary>
        /// Returns false at the first differing field, checking in declaration order: ID, Name, the
        /// four ID lists, the eight object lists and Information.
        /// </summary>
        public bool Equals(Connection other)
        {
            if (other == null)
                return false;

            if (ID != other.ID)
                return false;
            if (Name.Equals(other.Name) == false)
                return false;
            // Every list comparison passes true as the third argument to InternalTools.AreEqual,
            // the same flag used throughout these classes.
            if (InternalTools.AreEqual(BarIDs, other.BarIDs, true) == false)
                return false;
            if (InternalTools.AreEqual(PolyBarIDs, other.PolyBarIDs, true) == false)
                return false;
            if (InternalTools.AreEqual(PlateIDs, other.PlateIDs, true) == false)
                return false;
            if (InternalTools.AreEqual(PadFootingIDs, other.PadFootingIDs, true) == false)
                return false;
            if (InternalTools.AreEqual(FastenerGroups, other.FastenerGroups, true) == false)
                return false;
            if (InternalTools.AreEqual(GroutFillings, other.GroutFillings, true) == false)
                return false;
            if (InternalTools.AreEqual(Welds, other.Welds, true) == false)
                return false;
            if (InternalTools.AreEqual(ConnectionBars, other.ConnectionBars, true) == false)
                return false;
            if (InternalTools.AreEqual(ConnectionPlates, other.ConnectionPlates, true) == false)
                return false;
            if (InternalTools.AreEqual(Haunches, other.Haunches, true) == false)
                return false;
            if (InternalTools.AreEqual(ConnectionPartItems, other.ConnectionPartItems, true) == false)
                return false;
            if (InternalTools.AreEqual(ContactSurfaces, other.ContactSurfaces, true) == false)
                return false;
            if (Information.Equals(other.Information) == false)
                return false;

            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is Connection))
                return false;

            return this.Equals((Connection)other);
        }

        /// <summary>
        /// The outer fold starts at 179 and uses 65929 as its multiplier. Each list contributes one
        /// inner hash and each scalar contributes its own CRC32-based hash, all wrapping in
        /// unchecked uint arithmetic.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint stat = 179;
                stat = stat * 65929 + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
                stat = stat * 65929 + (uint)ExternalTools.GetStaticHashCode(Name, Hashfunction.CRC32);
                // Every list restarts the inner hash at 47 and multiplies by 66359. An empty list
                // and a null list both contribute exactly 47, so they hash the same.
                uint uintnut = 47;
                // Each element is hashed through ExternalTools.GetStaticHashCode, so the list's
                // hash depends on what those element types return and on their order. For example,
                // [3, 5] and [5, 3] give different values.
                if (BarIDs != null)
                    for (int i = 0; i < BarIDs.Count; i++)
                    {
                        uintnut = uintnut * 66359 + (uint)ExternalTools.GetStaticHashCode(BarIDs[i], Hashfunction.CRC32);
                    }
                // The inner hash is folded in right after its list, so moving a list to another
                // position in this sequence changes every resulting hash.
                stat = stat * 65929 + uintnut;
                uintnut = 47;
                if (PolyBarIDs != null)
                    for (int i = 0; i < PolyBarIDs.Count; i++)
                    {
                        uintnut = uintnut * 66359 + (uint)ExternalTools.GetStaticHashCode(PolyBarIDs[i], Hashfunction.CRC32);
                    }
                stat = stat * 65929 + uintnut;
                uintnut = 47;
                if (PlateIDs != null)
                    for (int i = 0; i < PlateIDs.Count; i++)
                    {
                        uintnut = uintnut * 66359 + (uint)ExternalTools.GetStaticHashCode(PlateIDs[i], Hashfunction.CRC32);
                    }
                stat = stat * 65929 + uintnut;
                uintnut = 47;
                if (PadFootingIDs != null)
                    for (int i = 0; i < PadFootingIDs.Count; i++)
                    {
                        uintnut = uintnut * 66359 + (uint)ExternalTools.GetStaticHashCode(PadFootingIDs[i], Hashfunction.CRC32);
                    }
                stat = stat * 65929 + uintnut;
                uintnut = 47;
                if (FastenerGroups != null)
                    for (int i = 0; i < FastenerGroups.Count; i++)
                    {
                        uintnut = uintnut * 66359 + (uint)ExternalTools.GetStaticHashCode(FastenerGroups[i], Hashfunction.CRC32);
                    }
                stat = stat * 65929 + uintnut;
                uintnut = 47;
                if (GroutFillings != null)
                    for (int i = 0; i < GroutFillings.Count; i++)
                    {
                        uintnut = uintnut * 66359 + (uint)ExternalTools.GetStaticHashCode(GroutFillings[i], Hashfunction.CRC32);
                    }
                stat = stat * 65929 + uintnut;
                uintnut = 47;
                if (Welds != null)
                    for (int i = 0; i < Welds.Count; i++)
                    {
                        uintnut = uintnut * 66359 + (uint)ExternalTools.GetStaticHashCode(Welds[i], Hashfunction.CRC32);
                    }
                stat = stat * 65929 + uintnut;
                uintnut = 47;
                if (ConnectionBars != null)
                    for (int i = 0; i < ConnectionBars.Count; i++)
                    {
                        uintnut = uintnut * 66359 + (uint)ExternalTools.GetStaticHashCode(ConnectionBars[i], Hashfunction.CRC32);
                    }
                stat = stat * 65929 + uintnut;
                uintnut = 47;
                if (ConnectionPlates != null)
                    for (int i = 0; i < ConnectionPlates.Count; i++)
                    {
                        uintnut = uintnut * 66359 + (uint)ExternalTools.GetStaticHashCode(ConnectionPlates[i], Hashfunction.CRC32);
                    }
                stat = stat * 65929 + uintnut;
                uintnut = 47;
                if (Haunches != null)
                    for (int i = 0; i < Haunches.Count; i++)
                    {
                        uintnut = uintnut * 66359 + (uint)ExternalTools.GetStaticHashCode(Haunches[i], Hashfunction.CRC32);
                    }
                stat = stat * 65929 + uintnut;
                uintnut = 47;
                if (ConnectionPartItems != null)
                    for (int i = 0; i < ConnectionPartItems.Count; i++)
                    {
                        uintnut = uintnut * 66359 + (uint)ExternalTools.GetStaticHashCode(ConnectionPartItems[i], Hashfunction.CRC32);
                    }
                stat = stat * 65929 + uintnut;
                uintnut = 47;
                if (ContactSurfaces != null)
                    for (int i = 0; i < ContactSurfaces.Count; i++)
                    {
                        uintnut = uintnut * 66359 + (uint)ExternalTools.GetStaticHashCode(ContactSurfaces[i], Hashfunction.CRC32);
                    }
                stat = stat * 65929 + uintnut;
                // Information is folded in last, as one value and not as a list.
                stat = stat * 65929 + (uint)ExternalTools.GetStaticHashCode(Information, Hashfunction.CRC32);
                return (int)stat;
            }
        }

        /// <summary>
        /// The hash covers mutable public lists, so editing any of them after the connection is
        /// stored as a key changes its hash.
        /// </summary>
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
    }
}
