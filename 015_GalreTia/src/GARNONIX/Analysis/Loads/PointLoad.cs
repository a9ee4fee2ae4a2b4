namespace GalreTia.UBSM.Analysis.Loads {
    using System;
    using GalreTia.UBSM.General;
    using GalreTia.UBSM.Math;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// Represents a <see cref="Loading"/> on a <see cref="Geometry.IMember"/> or <see cref="Geometry.IPoint"/> which have point loads defined on it locally.
    /// </summary>
    [Serializable]
    public class PointLoad : ICloneable, IEquatable<PointLoad>, IHasheable {
        /// <summary>
        /// ReferenceID starts at Int32.MinValue as the unset marker. A new load refers to a point
        /// with Distance 0 and IsAlignedWithLocalCS false.
        /// </summary>
        private void Initialize() {
            this.ReferenceID = Int32.MinValue;
            this.ReferenceType = GeometryReferenceType.Point;
            this.IsAlignedWithLocalCS = false;
            this.Distance = 0D;
        }

        /// <summary>
        /// Represents a <see cref="PointLoad"/> on a <see cref="Geometry.IMember"/> or <see cref="Geometry.IPoint"/> which have point loads defined on it locally.
        /// </summary>
        public PointLoad() {
            this.ParticipatingMembers = new List<Int32>();
            this.F = new Vector3();
            this.M = new Vector3();
            this.Initialize();
        }

        public GeometryReferenceType ReferenceType;
        public Int32 ReferenceID;
        public List<Int32> ParticipatingMembers;
        public Vector3 F;
        public Vector3 M;
        public Boolean IsAlignedWithLocalCS;
        public Double Distance;

        /// <summary>
        /// Gets a copy of the point load.
        /// </summary>
        /// <returns>A copy of the point load.</returns>
        public Object Clone() {
            // Every field is copied explicitly. A field added to the class also has to go into
            // Equals and GetStaticHashCode.
            PointLoad clone = new PointLoad();
            clone.ReferenceType = ReferenceType;
            clone.ReferenceID = ReferenceID;
            clone.ParticipatingMembers = InternalTools.CloneList<Int32>(ParticipatingMembers);
            clone.F = (Vector3)F.Clone();
            clone.M = (Vector3)M.Clone();
            clone.Distance = Distance;
            clone.IsAlignedWithLocalCS = IsAlignedWithLocalCS;
            return clone;
        }
        /// <summary>
        /// Returns a value indicating whether the provided <see cref="PointLoad"/> has the same value as the current one.
        /// </summary>
        /// <param name="other">A <see cref="PointLoad"/>.</param>
        /// <returns>A value indicating wether the provided object has the same value as the current one.</returns>
        public Boolean Equals(PointLoad other) {
            if (other == null) { return false; }
            if (ReferenceType != other.ReferenceType) { return false; }
            if (ReferenceID != other.ReferenceID) { return false; }
            if (!InternalTools.AreEqual(ParticipatingMembers, other.ParticipatingMembers, true)) { return false; }
            if (!F.Equals(other.F)) { return false; }
            if (!M.Equals(other.M)) { return false; }
            // Distances match within 1e-09 rather than exactly.
            if (!InternalTools.CompareDouble(Distance, other.Distance, 1e-09)) { return false; }
            if (IsAlignedWithLocalCS != other.IsAlignedWithLocalCS) { return false; }
            return true;
        }
        /// <summary>
        /// Returns a value indicating whether the specified object has the same value as the current one.
        /// </summary>
        /// <param name="other">A <see cref="System.Object"/>.</param>
        /// <returns>A value indicating whether an object is of the type <sse cref="PointLoad"/> and has the same value as the current one.</returns>
        override public Boolean Equals(Object other) {
            if (!(other is PointLoad)) { return false; }
            return Equals((PointLoad)other);
        }

        public Int32 GetStaticHashCode() {
            UInt32 hash = 181;
            unchecked {
                hash = hash * 65111 + (UInt32)ExternalTools.GetStaticHashCode(this.ReferenceType, Hashfunction.CRC32);
                hash = hash * 65111 + (UInt32)ExternalTools.GetStaticHashCode(this.ReferenceID, Hashfunction.CRC32);
                // IDs are folded in list order, so reordering them changes the hash. A null list
                // and an empty list both contribute 47.
                UInt32 ParticipatingMembers_hash = 47; if (this.ParticipatingMembers != null) for (Int32 i = 0; i < this.ParticipatingMembers.Count; i++) { ParticipatingMembers_hash = ParticipatingMembers_hash * 66359 + (UInt32)ExternalTools.GetStaticHashCode(this.ParticipatingMembers[i], Hashfunction.CRC32); }
                hash = hash * 65111 + ParticipatingMembers_hash;
                hash = hash * 65111 + (UInt32)ExternalTools.GetStaticHashCode(this.F, Hashfunction.CRC32);
                hash = hash * 65111 + (UInt32)ExternalTools.GetStaticHashCode(this.M, Hashfunction.CRC32);
                // Uses the invariant-culture "G" text so the hash doesn't depend on the current
                // culture.
                hash = hash * 65111 + (UInt32)ExternalTools.GetStaticHashCode(this.Distance.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = hash * 65111 + (UInt32)ExternalTools.GetStaticHashCode(this.IsAlignedWithLocalCS, Hashfunction.CRC32);
            }
            return unchecked((Int32)hash);
        }

        /// <summary>
        /// Mutable fields feed the hash, so don't change a load while it is a key in a dictionary
        /// or set.
        /// </summary>
        public override Int32 GetHashCode() {
            return this.GetStaticHashCode();
        }
    }
}
