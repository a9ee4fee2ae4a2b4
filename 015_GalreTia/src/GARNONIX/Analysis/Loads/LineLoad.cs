namespace GalreTia.UBSM.Analysis.Loads {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using GalreTia.UBSM.General;
    using GalreTia.UBSM.Math;

    /// <summary>
    /// Represents a <see cref="Loading"/> on a <see cref="Geometry.IMember"/>, that have loads that vary in a linear way.
    /// </summary>
    [Serializable]
    public class LineLoad : ICloneable, IEquatable<LineLoad>, IHasheable {
        /// <summary>
        /// ReferenceID starts at Int32.MinValue as the unset marker. A new load refers to a bar and
        /// uses the global coordinate system.
        /// </summary>
        private void Initialize() {
            this.ReferenceID = Int32.MinValue;
            this.ReferenceType = GeometryReferenceType.Bar;
            this.LoadType = LineLoadType.GlobalCS;
            this.Distance1 = 0D;
            this.Distance2 = 0D;
        }

        /// <summary>
        /// Creates a new instance of a <see cref="LineLoad"/>.
        /// </summary>
        public LineLoad() {
            this.ParticipatingMembers = new List<Int32>();
            this.F1 = new Vector3();
            this.M1 = new Vector3();
            this.F2 = new Vector3();
            this.M2 = new Vector3();
            this.Initialize();
        }

        public GeometryReferenceType ReferenceType;
        public Int32 ReferenceID;
        public List<Int32> ParticipatingMembers;
        public Vector3 F1;
        public Vector3 M1;
        public Double Distance1;
        public Vector3 F2;
        public Vector3 M2;
        public Double Distance2;
        public LineLoadType LoadType;

        /// <summary>
        /// Gets a copy of the line load.
        /// </summary>
        /// <returns>A copy of the line load.</returns>
        public Object Clone() {
            // Fields are copied one by one. A field added to the class has to be added here, in
            // Equals and in GetStaticHashCode.
            LineLoad clone = new LineLoad();
            clone.ReferenceType = ReferenceType;
            clone.ReferenceID = ReferenceID;
            clone.ParticipatingMembers = InternalTools.CloneList<Int32>(ParticipatingMembers);
            clone.F1 = (Vector3)F1.Clone();
            clone.M1 = (Vector3)M1.Clone();
            clone.Distance1 = Distance1;
            clone.F2 = (Vector3)F2.Clone();
            clone.M2 = (Vector3)M2.Clone();
            clone.Distance2 = Distance2;
            clone.LoadType = this.LoadType;
            return clone;
        }
        /// <summary>
        /// Returns a value indicating whether the provided <see cref="LineLoad"/> has the same value as the current one.
        /// </summary>
        /// <param name="other">A <see cref="LineLoad"/>.</param>
        /// <returns>A value indicating wether the provided object has the same value as the current one.</returns>
        public Boolean Equals(LineLoad other) {
            if (other == null) { return false; }
            if (ReferenceType != other.ReferenceType) { return false; }
            if (ReferenceID != other.ReferenceID) { return false; }
            // Member IDs are compared as lists, and in the hash they are folded in list order. The
            // same IDs in another order give a different hash, and a null list and an empty list
            // both contribute 47.
            if (!InternalTools.AreEqual(ParticipatingMembers, other.ParticipatingMembers, true)) { return false; }
            if (!F1.Equals(other.F1)) { return false; }
            if (!M1.Equals(other.M1)) { return false; }
            // Distances match within 1e-09 rather than exactly, while the force and moment vectors
            // go through Vector3.Equals.
            if (!InternalTools.CompareDouble(Distance1, other.Distance1, 1e-09)) { return false; }
            if (!F2.Equals(other.F2)) { return false; }
            if (!M2.Equals(other.M2)) { return false; }
            if (!InternalTools.CompareDouble(Distance2, other.Distance2, 1e-09)) { return false; }
            if (LoadType != other.LoadType) { return false; }
            return true;
        }
        /// <summary>
        /// Returns a value indicating whether the specified object has the same value as the current one.
        /// </summary>
        /// <param name="other">A <see cref="System.Object"/>.</param>
        /// <returns>A value indicating whether an object is of the type <sse cref="LineLoad"/> and has the same value as the current one.</returns>
        override public Boolean Equals(Object other) {
            if (!(other is LineLoad)) { return false; }
            return Equals((LineLoad)other);
        }

        public Int32 GetStaticHashCode() {
            // Seed 191 and multiplier 65269, with the field order fixed, so that a hash stays the
            // same across runs.
            UInt32 hash = 191;
            unchecked {
                hash = hash * 65269 + (UInt32)ExternalTools.GetStaticHashCode(this.ReferenceType, Hashfunction.CRC32);
                hash = hash * 65269 + (UInt32)ExternalTools.GetStaticHashCode(this.ReferenceID, Hashfunction.CRC32);
                UInt32 ParticipatingMembers_hash = 47; if (this.ParticipatingMembers != null) for (Int32 i = 0; i < this.ParticipatingMembers.Count; i++) { ParticipatingMembers_hash = ParticipatingMembers_hash * 66359 + (UInt32)ExternalTools.GetStaticHashCode(this.ParticipatingMembers[i], Hashfunction.CRC32); }
                hash = hash * 65269 + ParticipatingMembers_hash;
                hash = hash * 65269 + (UInt32)ExternalTools.GetStaticHashCode(this.F1, Hashfunction.CRC32);
                hash = hash * 65269 + (UInt32)ExternalTools.GetStaticHashCode(this.M1, Hashfunction.CRC32);
                // Hashes the invariant-culture "G" text of the distance, so the result doesn't
                // depend on the current culture's decimal separator (0.5 rather than 0,5).
                hash = hash * 65269 + (UInt32)ExternalTools.GetStaticHashCode(this.Distance1.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = hash * 65269 + (UInt32)ExternalTools.GetStaticHashCode(this.F2, Hashfunction.CRC32);
                hash = hash * 65269 + (UInt32)ExternalTools.GetStaticHashCode(this.M2, Hashfunction.CRC32);
                hash = hash * 65269 + (UInt32)ExternalTools.GetStaticHashCode(this.Distance2.ToString("G", CultureInfo.InvariantCulture), Hashfunction.CRC32);
                hash = hash * 65269 + (UInt32)ExternalTools.GetStaticHashCode(this.LoadType, Hashfunction.CRC32);
            }
            return unchecked((Int32)hash);
        }

        /// <summary>
        /// Mutable fields feed the hash, so don't change a load while it is used as a dictionary or
        /// set key.
        /// </summary>
        public override Int32 GetHashCode() {
            return this.GetStaticHashCode();
        }
    }
}
