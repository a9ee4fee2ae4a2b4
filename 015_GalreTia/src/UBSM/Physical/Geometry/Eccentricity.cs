/*
 * Defines four serializable geometry value holders: a two-part offset, a bar position built from a
 * location plus such an offset, and 3D and 2D vertex types that each carry a Chamfer. Every type
 * follows the same pattern. Public fields are filled with fresh instances by the constructor.
 * Clone builds a new object from each field's own Clone. Equals compares the fields one by one in
 * declaration order. GetHashCode defers to GetStaticHashCode, which folds each field's
 * ExternalTools CRC32 hash into a uint seeded and multiplied by a per-type constant.
 */
using System;
using GalreTia.UBSM.Math;
namespace GalreTia.UBSM.Physical.Geometry {
    /// <summary>
    /// Pairs a global-frame offset with a local-frame offset; BarPosition uses one of these as its
    /// Eccentricity.
    /// </summary>
    [Serializable()]
    public class Eccentricity : ICloneable, IEquatable<Eccentricity>, IHasheable {
        public Vector3 GlobalOffset;
        public Vector3 LocalOffset;
        /// <summary>
        /// Both offsets start as new Vector3 instances because Clone, Equals and GetStaticHashCode
        /// all call members on them without checking for null.
        /// </summary>
        public Eccentricity() {
            this.GlobalOffset = new Vector3();
            this.LocalOffset = new Vector3();
        }
        /// <summary>
        /// Builds a fresh Eccentricity and replaces its default vectors with clones of this
        /// instance's vectors, so the result does not hold this instance's Vector3 references.
        /// </summary>
        public object Clone() {
            Eccentricity clone = new Eccentricity();
            clone.GlobalOffset = (Vector3)this.GlobalOffset.Clone();
            clone.LocalOffset = (Vector3)this.LocalOffset.Clone();
            return clone;
        }
        /// <summary>
        /// Returns false at the first differing field, GlobalOffset before LocalOffset; a null
        /// argument is unequal rather than an exception.
        /// </summary>
        public bool Equals(Eccentricity other) {
            if (other is null) {
                return false;
            }

            if (this.GlobalOffset.Equals(other.GlobalOffset) == false) {
                return false;
            }
            if (this.LocalOffset.Equals(other.LocalOffset) == false) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The is-test also rejects null, so a null argument returns false before the cast.
        /// </summary>
        public override bool Equals(object other) {
            if (!(other is Eccentricity)) {
                return false;
            }
            return Equals((Eccentricity)other);
        }
        /// <summary>
        /// Each step multiplies the running uint by 65269 and adds one field's hash, letting
        /// overflow wrap; the first step gives 83 × 65269 = 5,417,327 plus the GlobalOffset hash.
        /// Because each earlier total is multiplied again, swapping the two offsets generally
        /// changes the result.
        /// </summary>
        public int GetStaticHashCode() {
            uint hash = (uint)83;
            hash = hash * 65269 + (uint)ExternalTools.GetStaticHashCode(this.GlobalOffset, Hashfunction.CRC32);
            hash = hash * 65269 + (uint)ExternalTools.GetStaticHashCode(this.LocalOffset, Hashfunction.CRC32);
            return (int)hash;
        }
        /// <summary>
        /// Hashes the same two fields that Equals compares.
        /// </summary>
        public override int GetHashCode() {
            return GetStaticHashCode();
        }
    }
    /// <summary>
    /// Holds a point together with its Eccentricity; equality and hashing cover both and reach into
    /// the offset's two vectors through Eccentricity's own methods.
    /// </summary>
    [Serializable()]
    public class BarPosition : ICloneable, IEquatable<BarPosition>, IHasheable {
        public Vector3 Location;
        public Eccentricity Eccentricity;
        public BarPosition() {
            this.Location = new Vector3();
            this.Eccentricity = new Eccentricity();
        }
        public object Clone() {
            BarPosition clone = new BarPosition();
            clone.Location = (Vector3)this.Location.Clone();
            // The nested Eccentricity is cloned through its own Clone, which in turn clones both
            // of its vectors.
            clone.Eccentricity = (Eccentricity)this.Eccentricity.Clone();
            return clone;
        }
        public bool Equals(BarPosition other) {
            if (other is null) {
                return false;
            }

            if (this.Location.Equals(other.Location) == false) {
                return false;
            }
            // Delegates to Eccentricity.Equals, so both of its offsets must also match.
            if (this.Eccentricity.Equals(other.Eccentricity) == false) {
                return false;
            }
            return true;
        }
        public override bool Equals(object other) {
            if (!(other is BarPosition)) {
                return false;
            }
            return Equals((BarPosition)other);
        }
        public int GetStaticHashCode() {
            // Seed 89 and multiplier 65447; the first step gives 89 × 65447 = 5,824,783 plus the
            // Location hash. The Eccentricity field is handed to ExternalTools as a whole object,
            // not through its own GetStaticHashCode.
            uint hash = (uint)89;
            hash = hash * 65447 + (uint)ExternalTools.GetStaticHashCode(this.Location, Hashfunction.CRC32);
            hash = hash * 65447 + (uint)ExternalTools.GetStaticHashCode(this.Eccentricity, Hashfunction.CRC32);
            return (int)hash;
        }
        public override int GetHashCode() {
            return GetStaticHashCode();
        }
    }
    /// <summary>
    /// A 3D vertex with its own global offset and a Chamfer; all three fields take part in Clone,
    /// Equals and the hash.
    /// </summary>
    [Serializable()]
    public class PolylineVertex : ICloneable, IEquatable<PolylineVertex>, IHasheable {
        public Vector3 Location;
        public Vector3 GlobalOffset;
        public Chamfer Chamfer;
        public PolylineVertex() {
            this.Location = new Vector3();
            this.GlobalOffset = new Vector3();
            // Chamfer is created here as well because Clone and Equals call members on it.
            this.Chamfer = new Chamfer();
        }
        public object Clone() {
            PolylineVertex clone = new PolylineVertex();
            clone.Location = (Vector3)this.Location.Clone();
            clone.GlobalOffset = (Vector3)this.GlobalOffset.Clone();
            clone.Chamfer = (Chamfer)this.Chamfer.Clone();
            return clone;
        }
        public bool Equals(PolylineVertex other) {
            if (other is null) {
                return false;
            }

            if (this.Location.Equals(other.Location) == false) {
                return false;
            }
            if (this.GlobalOffset.Equals(other.GlobalOffset) == false) {
                return false;
            }
            if (this.Chamfer.Equals(other.Chamfer) == false) {
                return false;
            }
            return true;
        }
        public override bool Equals(object other) {
            if (!(other is PolylineVertex)) {
                return false;
            }
            return Equals((PolylineVertex)other);
        }
        public int GetStaticHashCode() {
            // Seed 101 and multiplier 65731; after Location the value is 101 × 65731 = 6,638,831
            // plus that hash, then GlobalOffset and Chamfer are folded in the same way, in that
            // order.
            uint hash = (uint)101;
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.Location, Hashfunction.CRC32);
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.GlobalOffset, Hashfunction.CRC32);
            hash = hash * 65731 + (uint)ExternalTools.GetStaticHashCode(this.Chamfer, Hashfunction.CRC32);
            return (int)hash;
        }
        public override int GetHashCode() {
            return GetStaticHashCode();
        }
    }
    /// <summary>
    /// A 2D counterpart of PolylineVertex: a Vector2 location and a Chamfer, with no offset.
    /// </summary>
    [Serializable()]
    public class PolygonVertex : ICloneable, IEquatable<PolygonVertex>, IHasheable {
        public Vector2 Location;
        public Chamfer Chamfer;
        public PolygonVertex() {
            this.Location = new Vector2();
            this.Chamfer = new Chamfer();
        }
        public object Clone() {
            PolygonVertex clone = new PolygonVertex();
            clone.Location = (Vector2)this.Location.Clone();
            clone.Chamfer = (Chamfer)this.Chamfer.Clone();
            return clone;
        }
        public bool Equals(PolygonVertex other) {
            if (other is null) {
                return false;
            }

            if (this.Location.Equals(other.Location) == false) {
                return false;
            }
            if (this.Chamfer.Equals(other.Chamfer) == false) {
                return false;
            }
            return true;
        }
        public override bool Equals(object other) {
            if (!(other is PolygonVertex)) {
                return false;
            }
            return Equals((PolygonVertex)other);
        }
        public int GetStaticHashCode() {
            // Seed 103 and multiplier 65929; the first step gives 103 × 65929 = 6,790,687 plus the
            // Location hash, and the Chamfer hash is folded in next.
            uint hash = (uint)103;
            hash = hash * 65929 + (uint)ExternalTools.GetStaticHashCode(this.Location, Hashfunction.CRC32);
            hash = hash * 65929 + (uint)ExternalTools.GetStaticHashCode(this.Chamfer, Hashfunction.CRC32);
            return (int)hash;
        }
        public override int GetHashCode() {
            return GetStaticHashCode();
        }
    }
}
