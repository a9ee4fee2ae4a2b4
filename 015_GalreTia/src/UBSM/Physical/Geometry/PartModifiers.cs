/*
 * Bundles three ordered lists of edits to a part: plane modifiers, contour cuts given as
 * SimplePlate instances, and hole groups. Clone and Equals handle each list through InternalTools
 * helpers, and GetStaticHashCode folds each list element by element. GetHashCode forwards to the
 * static hash.
 */
namespace GalreTia.UBSM.Physical.Geometry
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class PartModifiers : ICloneable, IEquatable<PartModifiers>, IHasheable
    {
        #region constructor
        /// <summary>
        /// All three lists start empty and non-null.
        /// </summary>
        public PartModifiers()
		{
            PlaneModifiers = new List<PlaneModifier>();
            ContourCuts = new List<SimplePlate>();
            HoleGroups = new List<HoleGroup>();
		}
        #endregion

        #region properties
        public List<PlaneModifier> PlaneModifiers;
        public List<SimplePlate> ContourCuts;
        public List<HoleGroup> HoleGroups;
        #endregion

        #region public methods
        /// <summary>
        /// Each list is replaced with what InternalTools.CloneList returns for the source, so how
        /// deeply elements are copied depends on that helper.
        /// </summary>
        public object Clone()
        {
            PartModifiers result = new PartModifiers();
            result.PlaneModifiers = InternalTools.CloneList<PlaneModifier>(PlaneModifiers);
            result.ContourCuts = InternalTools.CloneList<SimplePlate>(ContourCuts);
            result.HoleGroups = InternalTools.CloneList<HoleGroup>(HoleGroups);
            return result;
        }

        /// <summary>
        /// Returns false at the first list that differs, passing true as the third argument to each
        /// AreEqual call.
        /// </summary>
        public bool Equals(PartModifiers other)
        {
            if (other == null) { return false; }
            if (!InternalTools.AreEqual(PlaneModifiers, other.PlaneModifiers, true)) { return false; }
            if (!InternalTools.AreEqual(ContourCuts, other.ContourCuts, true)) { return false; }
            if (!InternalTools.AreEqual(HoleGroups, other.HoleGroups, true)) { return false; }
            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is PartModifiers)) { return false; }
            return Equals((PartModifiers)other);
        }

        /// <summary>
        /// Uses seed 157 and multiplier 65269, and each list is folded into fieldHash from 47 with
        /// multiplier 66359. With an empty PlaneModifiers list the first step is 65269 * 157 + 47 =
        /// 10247280, and a null list gives the same value as an empty one.
        /// </summary>
        public int GetStaticHashCode()
        {
            uint hash = 157u;
            uint fieldHash = 47u;
            if (PlaneModifiers != null)
            {
                for (int i = 0; i < PlaneModifiers.Count; i++)
                {
                    fieldHash = 66359u * fieldHash + (uint)ExternalTools.GetStaticHashCode(PlaneModifiers[i], Hashfunction.CRC32);
                }
            }
            hash = 65269u * hash + fieldHash;
            fieldHash = 47u;
            if (ContourCuts != null)
            {
                for (int i = 0; i < ContourCuts.Count; i++)
                {
                    fieldHash = 66359u * fieldHash + (uint)ExternalTools.GetStaticHashCode(ContourCuts[i], Hashfunction.CRC32);
                }
            }
            hash = 65269u * hash + fieldHash;
            fieldHash = 47u;
            if (HoleGroups != null)
            {
                for (int i = 0; i < HoleGroups.Count; i++)
                {
                    fieldHash = 66359u * fieldHash + (uint)ExternalTools.GetStaticHashCode(HoleGroups[i], Hashfunction.CRC32);
                }
            }
            hash = 65269u * hash + fieldHash;
            return (int)hash;
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
        #endregion
    }
}
