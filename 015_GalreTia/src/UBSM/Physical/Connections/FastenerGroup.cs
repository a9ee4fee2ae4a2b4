/*
 * Holds one group of fasteners in a connection: the IDs of the hole groups it uses, a coordinate
 * system type, a list of 2D positions, a local coordinate system, a 3D reference point, the
 * fastener assembly it points to by type and ID, where it is assembled, whether it is preloaded,
 * and a free key/value bag. Clone copies every field into a new instance, and Equals checks the
 * fields in declaration order, stopping at the first difference. GetHashCode returns
 * GetStaticHashCode, which folds the same fields in the same order using wrapping unsigned
 * arithmetic, so objects that compare equal field by field feed the same inputs to the hash.
 */
using System;
using System.Data.SqlTypes;

using GalreTia.UBSM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;

namespace GalreTia.UBSM.Physical.Connections
{
    [Serializable]
    public class FastenerGroup
        : ICloneable, IEquatable<FastenerGroup>, IHasheable
    {
        public int ID;
        public System.Collections.Generic.List<int> HoleGroupIDs;
        public CoordinateSystemType CoordinateSystemType;
        public System.Collections.Generic.List<Vector2> Positions;
        public CoordinateSystem LocalCS;
        public Vector3 ReferencePoint;
        public FastenerAssemblyType FastenerAssemblyType;
        public int FastenerAssemblyID;
        public AssemblySite AssemblySite;
        public bool Preloaded;

        public KeyValues Information;

        #region Constructors, Initializers, Cloners

        /// <summary>
        /// Creates both lists and every reference member before Initialize runs, so no reference
        /// field starts null; Equals and the hash depend on that when they call into LocalCS,
        /// ReferencePoint and Information.
        /// </summary>
        public FastenerGroup()
        {
            HoleGroupIDs = new System.Collections.Generic.List<int>();
            Positions = new System.Collections.Generic.List<Vector2>();
            LocalCS = new CoordinateSystem();
            ReferencePoint = new Vector3();
            Information = new KeyValues();
            Initialize();
        }

        /// <summary>
        /// Starts from a new instance and overwrites every field, so the constructor's defaults
        /// never reach the copy; enums and numbers are copied directly, the lists go through
        /// InternalTools.CloneList, and the reference members go through their own Clone instead of
        /// sharing the reference.
        /// </summary>
        public object Clone()
        {
            FastenerGroup result = new FastenerGroup();

            result.ID = ID;
            result.HoleGroupIDs = InternalTools.CloneList(HoleGroupIDs);
            result.CoordinateSystemType = CoordinateSystemType;
            result.Positions = InternalTools.CloneList(Positions);
            result.LocalCS = (CoordinateSystem)LocalCS.Clone();
            result.ReferencePoint = (Vector3)ReferencePoint.Clone();
            result.FastenerAssemblyType = FastenerAssemblyType;
            result.FastenerAssemblyID = FastenerAssemblyID;
            result.AssemblySite = AssemblySite;
            result.Preloaded = Preloaded;
            result.Information = (KeyValues)Information.Clone();

            return result;
        }

        #endregion Constructors, Initializers, Cloners

        #region Comparers

        /// <summary>
        /// Expects non-null lists and members on both sides, as the constructor provides; a member
        /// set to null after construction makes the call on it throw rather than return false.
        /// </summary>
        public bool Equals(FastenerGroup other)
        {
            // The cast to object makes this a plain reference null check, even if an == operator
            // is defined for the type.
            if ((object)other == null)
                return false;
            if (ID != other.ID)
                return false;
            if (!InternalTools.AreEqual(HoleGroupIDs, other.HoleGroupIDs, true))
                return false;
            if (CoordinateSystemType != other.CoordinateSystemType)
                return false;
            if (!InternalTools.AreEqual(Positions, other.Positions, true))
                return false;
            if (!LocalCS.Equals(other.LocalCS))
                return false;
            if (!ReferencePoint.Equals(other.ReferencePoint))
                return false;
            if (FastenerAssemblyType != other.FastenerAssemblyType)
                return false;
            if (FastenerAssemblyID != other.FastenerAssemblyID)
                return false;
            if (AssemblySite != other.AssemblySite)
                return false;
            if (Preloaded != other.Preloaded)
                return false;
            if (!Information.Equals(other.Information))
                return false;

            return true;
        }

        /// <summary>
        /// Null or any object that is not a FastenerGroup returns false before the typed overload
        /// runs.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is FastenerGroup))
                return false;

            return Equals((FastenerGroup)other);
        }

        #endregion Comparers

        #region HashCode

        /// <summary>
        /// Begins at 191, then for each field multiplies by 65111 and adds that field's CRC32-based
        /// hash; in unchecked uint arithmetic, overflow wraps modulo 2^32 instead of throwing. The
        /// first step gives 65111 × 191 = 12,436,201 plus the hash of ID.
        /// </summary>
        public int GetStaticHashCode()
        {
            unchecked
            {
                uint hash = 191;
                hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
                {
                    // Each list has its own running sum, seeded with 47 and stepped by 66359, so
                    // reordering elements changes it; a null list and an empty list both leave the
                    // sum at 47 and therefore hash alike.
                    uint hashSum = 47;
                    if (HoleGroupIDs != null)
                        for (int i = 0; i < HoleGroupIDs.Count; i++)
                            hashSum = 66359 * hashSum + (uint)ExternalTools.GetStaticHashCode(HoleGroupIDs[i], Hashfunction.CRC32);
                    hash = 65111 * hash + hashSum;
                }
                hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(CoordinateSystemType, Hashfunction.CRC32);
                {
                    uint hashSum = 47;
                    if (Positions != null)
                        for (int i = 0; i < Positions.Count; i++)
                            hashSum = 66359 * hashSum + (uint)ExternalTools.GetStaticHashCode(Positions[i], Hashfunction.CRC32);
                    hash = 65111 * hash + hashSum;
                }
                hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(LocalCS, Hashfunction.CRC32);
                hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(ReferencePoint, Hashfunction.CRC32);
                hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(FastenerAssemblyType, Hashfunction.CRC32);
                hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(FastenerAssemblyID, Hashfunction.CRC32);
                hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(AssemblySite, Hashfunction.CRC32);
                hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(Preloaded, Hashfunction.CRC32);
                hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(Information, Hashfunction.CRC32);
                // The cast keeps all 32 bits, so sums above int.MaxValue come out as negative
                // ints.
                return unchecked((int)hash);
            }
        }
        /// <summary>
        /// GetStaticHashCode covers every field that Equals compares, so it can serve directly as
        /// the in-memory hash.
        /// </summary>
        public override int GetHashCode() { return GetStaticHashCode(); }

        #endregion HashCode

        #region Initializers

        /// <summary>
        /// Defaults that a freshly constructed group carries until callers set the fields; Clone
        /// overwrites them with the source's values.
        /// </summary>
        private void Initialize()
        {
            CoordinateSystemType = CoordinateSystemType.Cartesian;
            AssemblySite = AssemblySite.OnSite;
            Preloaded = false;
        }

        #endregion Initializers

        /// <summary>
        /// Each constant's value is the same text as its name.
        /// </summary>
        public static class KeyVal
        {
            public const string ReferenceEmbedmentDepth = "ReferenceEmbedmentDepth";
        }
    }
}
