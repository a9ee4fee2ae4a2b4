/*
 * Represents a set of holes sharing one diameter and hole type, given as 2D positions together
 * with a local coordinate system, a reference point and a coordinate-system kind. Clone copies
 * each part and Equals compares every field. GetStaticHashCode folds the fields with seed 163 and
 * multiplier 65447, hashing Positions element by element in order.
 */
namespace GalreTia.UBSM.Physical.Geometry
{
    using GalreTia.UBSM.General;
    using GalreTia.UBSM.Math;
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// Defines a number of holes that have the same diameter, 
    /// are along a line and can be bundled together. Optionally a 
    /// collection of KeyValues can be defined for each of the holes,
    /// but none of the bundled holes can differ with others in the the same hole group.
    /// </summary>
    [Serializable]
    public class HoleGroup : ICloneable, IEquatable<HoleGroup>, IHasheable
    {
        #region constructor
        /// <summary>
        /// Positions, LocalCS, ReferencePoint and Information are built here because Clone and
        /// Equals dereference them unguarded. HoleDiameter starts at 0 until set.
        /// </summary>
        public HoleGroup()
		{
            this.Positions = new List<Vector2>();
            this.LocalCS = new CoordinateSystem();
            this.ReferencePoint = new Vector3();
            this.Information = new KeyValues();
            Initialize();
		}
        #endregion

        #region KeyVal class
        /// <summary>
        /// String constants whose values match their own names.
        /// </summary>
        public static class KeyVal
        {
            public const string BlindHoleDepth = "BlindHoleDepth";
            public const string SlottedHoleXTol = "SlottedHoleXTol";
            public const string SlottedHoleZTol = "SlottedHoleZTol";
        }
        #endregion

        #region Properties
        public int ID;
        /// <summary>
        /// Set to Cartesian by Initialize.
        /// </summary>
        public CoordinateSystemType CoordinateSystemType;
        /// <summary>
        /// Order matters for the hash, since each position is folded in sequence.
        /// </summary>
        public List<Vector2> Positions;
        public CoordinateSystem LocalCS;
        /// <summary>
        /// property in case reference point in local cs is defined
        /// </summary>
        public Vector3 ReferencePoint;
        public HoleType HoleType;
        /// <summary>
        /// Compared with a 1e-09 tolerance and hashed from its invariant-culture "G" string.
        /// </summary>
        public double HoleDiameter;
        public KeyValues Information;
        #endregion

        #region Public methods
        /// <summary>
        /// LocalCS and ReferencePoint go through their own Clone, and Positions goes through
        /// InternalTools.CloneList.
        /// </summary>
        public object Clone()
        {
            HoleGroup result = new HoleGroup();
            result.ID = this.ID;
            result.CoordinateSystemType = this.CoordinateSystemType;
            result.Positions = InternalTools.CloneList<Vector2>(Positions);
            result.LocalCS = (CoordinateSystem)this.LocalCS.Clone();
            result.ReferencePoint = (Vector3)this.ReferencePoint.Clone();
            result.HoleType = this.HoleType;
            result.HoleDiameter = this.HoleDiameter;
            result.Information = (KeyValues)this.Information.Clone();
            return result;
        }

        /// <summary>
        /// Stops at the first mismatch. HoleDiameter is the only field compared with a tolerance.
        /// </summary>
        public bool Equals(HoleGroup other)
        {
            if (other == null) { return false; }
            if (ID != other.ID) { return false; }
            if (CoordinateSystemType != other.CoordinateSystemType) { return false; }
            if (!InternalTools.AreEqual(Positions, other.Positions, true)) { return false; }
            if (!LocalCS.Equals(other.LocalCS)) { return false; }
            if (!ReferencePoint.Equals(other.ReferencePoint)) { return false; }
            if (this.HoleType != other.HoleType) { return false; }
            if (!InternalTools.CompareDouble(HoleDiameter, other.HoleDiameter, 1e-09)) { return false; }
            if (!Information.Equals(other.Information)) { return false; }
            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is HoleGroup)) { return false; }
            return Equals((HoleGroup)other);
        }

        public int GetStaticHashCode()
        {
            uint hash = 163u;
            hash = 65447u * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
            hash = 65447u * hash + (uint)ExternalTools.GetStaticHashCode(CoordinateSystemType, Hashfunction.CRC32);
            // An empty or null Positions list leaves this at 47. A single position p gives 66359 *
            // 47 + h(p) = 3118873 + h(p).
            uint fieldHash = 47u;
            if (Positions != null)
            {
                for (int i = 0; i < Positions.Count; i++)
                {
                    fieldHash = 66359u * fieldHash + (uint)ExternalTools.GetStaticHashCode(Positions[i], Hashfunction.CRC32);
                }
            }
            hash = 65447u * hash + fieldHash;
            hash = 65447u * hash + (uint)ExternalTools.GetStaticHashCode(LocalCS, Hashfunction.CRC32);
            hash = 65447u * hash + (uint)ExternalTools.GetStaticHashCode(ReferencePoint, Hashfunction.CRC32);
            hash = 65447u * hash + (uint)ExternalTools.GetStaticHashCode(HoleType, Hashfunction.CRC32);
            hash = 65447u * hash + (uint)ExternalTools.GetStaticHashCode(HoleDiameter.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
            hash = 65447u * hash + (uint)ExternalTools.GetStaticHashCode(Information, Hashfunction.CRC32);
            return (int)hash;
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// HoleType starts as NormalHole.
        /// </summary>
        private void Initialize()
        {
            this.CoordinateSystemType = CoordinateSystemType.Cartesian;
            this.HoleType = HoleType.NormalHole;
        }
        #endregion
    }
}
