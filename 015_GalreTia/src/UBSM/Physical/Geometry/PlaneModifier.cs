/*
 * Describes one plane-based modification by its kind, a local coordinate system and a reference
 * point. Clone, Equals and GetStaticHashCode treat all three fields alike, and GetHashCode
 * forwards to the static hash.
 */
namespace GalreTia.UBSM.Physical.Geometry
{
    using GalreTia.UBSM.Math;
    using System;


    [Serializable]
    public class PlaneModifier : ICloneable, IEquatable<PlaneModifier>, IHasheable
    {
        #region constructor
        /// <summary>
        /// The fields are created before Initialize sets the type to PlaneFitting. Clone and Equals
        /// then dereference LocalCS and ReferencePoint without null checks.
        /// </summary>
        public PlaneModifier()
        {
            this.LocalCS = new CoordinateSystem();
            this.ReferencePoint = new Vector3();
            Initialize();
        }
        #endregion

        #region properties
        public PlaneModifierType PlaneModifierType;
        public CoordinateSystem LocalCS;
        public Vector3 ReferencePoint;
        #endregion

        #region public methods
        /// <summary>
        /// LocalCS and ReferencePoint are cloned through their own Clone methods instead of being
        /// shared with the source.
        /// </summary>
        public object Clone()
        {
            PlaneModifier result = new PlaneModifier();
            result.PlaneModifierType = this.PlaneModifierType;
            result.LocalCS = (CoordinateSystem)LocalCS.Clone();
            result.ReferencePoint = (Vector3)ReferencePoint.Clone();
            return result;
        }

        public bool Equals(PlaneModifier other)
        {
            if (other == null) { return false; }
            if (this.PlaneModifierType != other.PlaneModifierType) { return false; }
            if (!LocalCS.Equals(other.LocalCS)) { return false; }
            if (!ReferencePoint.Equals(other.ReferencePoint)) { return false; }
            return true;
        }

        public override bool Equals(object other)
        {
            if (!(other is PlaneModifier)) { return false; }
            return Equals((PlaneModifier)other);
        }

        /// <summary>
        /// Uses seed 151 and multiplier 65111, so the first step is 65111 * 151 = 9831761 plus the
        /// type hash.
        /// </summary>
        public int GetStaticHashCode()
        {
            uint hash = 151u;
            hash = 65111u * hash + (uint)ExternalTools.GetStaticHashCode(this.PlaneModifierType, Hashfunction.CRC32);
            hash = 65111u * hash + (uint)ExternalTools.GetStaticHashCode(LocalCS, Hashfunction.CRC32);
            hash = 65111u * hash + (uint)ExternalTools.GetStaticHashCode(ReferencePoint, Hashfunction.CRC32);
            return (int)hash;
        }

        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }
        #endregion

        #region private methods
        private void Initialize()
        {
            PlaneModifierType = PlaneModifierType.PlaneFitting;
        }
        #endregion
    }
}
