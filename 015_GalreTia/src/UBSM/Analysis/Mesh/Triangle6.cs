using System;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;

namespace GalreTia.UBSM.Analysis.Mesh
{
    /// <summary>
    /// Represents a triangle of 6 nodes.
    /// </summary>
    [Serializable]
    public class Triangle6 : ICloneable, IEquatable<Triangle6>, IHasheable
    {
        /// <summary>
        /// The mesh ID of this triangle.
        /// </summary>
        [XmlAttribute]
        public int ID;

        /// <summary>
        /// The first node
        /// </summary>
        [XmlAttribute]
        public int Node1;

        /// <summary>
        /// The second node
        /// </summary>
        [XmlAttribute]
        public int Node2;

        /// <summary>
        /// The third node
        /// </summary>
        [XmlAttribute]
        public int Node3;

        /// <summary>
        /// The fourth node (on the 1-2 edge)
        /// </summary>
        [XmlAttribute]
        public int Node12;

        /// <summary>
        /// The fifth node (on the 2-3 edge)
        /// </summary>
        [XmlAttribute]
        public int Node23;

        /// <summary>
        /// The sixth node (on the 3-1 edge)
        /// </summary>
        [XmlAttribute]
        public int Node31;

        /// <summary>
        /// The local axis of this triangle (only 3D local orientation, no offsets).
        /// </summary>
        public CoordinateSystem LocalCS;

        /// <summary>
        /// Initializes a new instance of the <see cref="Triangle6"/> class.
        /// </summary>
        public Triangle6()
        {
            // LocalCS starts non-null; all ID and node fields start at 0.
            LocalCS = new CoordinateSystem();
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a .NET clone of the current object instance.
        /// </summary>
        /// <remarks>This method performs a deep copy of the object, 
        /// similar to invoking <see cref="IModel.CloneBlob"/>.</remarks>
        /// <returns>A new, separate instance of the object, where all properties have the same values.</returns>
        public object Clone()
        {
            var clone = new Triangle6();
            // All seven int fields are copied by value; they hold node IDs, not Node objects.
            clone.ID = this.ID;
            clone.Node1 = this.Node1;
            clone.Node2 = this.Node2;
            clone.Node3 = this.Node3;
            // The edge nodes are copied in the order 1-2, 2-3, 3-1, matching the field order.
            clone.Node12 = this.Node12;
            clone.Node23 = this.Node23;
            clone.Node31 = this.Node31;
            // LocalCS is cloned so the clone can be reoriented independently.
            clone.LocalCS = (CoordinateSystem)this.LocalCS.Clone();
            return clone;
        }

        #endregion

        #region IEquatable<Triangle6> Members

        /// <summary>
        /// Determines whether the current object instance is equal to the object parameter.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>True if all the properties of both objects are equal.</returns>
        public bool Equals(Triangle6 other)
        {
            // A null argument is never equal; the corner nodes are compared before the edge nodes
            // and the coordinate system.
            if (other == null) { return false; }
            if (this.ID != other.ID) { return false; }
            if (this.Node1 != other.Node1) { return false; }
            if (this.Node2 != other.Node2) { return false; }
            if (this.Node3 != other.Node3) { return false; }
            // Each edge node is compared at its own edge, so the same nodes on other edges do not
            // make equal triangles.
            if (this.Node12 != other.Node12) { return false; }
            if (this.Node23 != other.Node23) { return false; }
            if (this.Node31 != other.Node31) { return false; }
            if (!this.LocalCS.Equals(other.LocalCS)) { return false; }
            return true;
        }

        /// <summary>
        /// Determines whether the current object instance is equal to the object parameter.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>True if all the properties of both objects are equal and the other object is of the same type as this one.</returns>
        public override bool Equals(object other)
        {
            // The is test rejects null and every other type, including Triangle3.
            if (!(other is Triangle6)) { return false; }
            return Equals((Triangle6)other);
        }

        /// <summary>
        /// Calculates the <see cref="IHasheable.GetStaticHashCode">blob+ hash code</see> for this instance.
        /// </summary>
        /// <returns>The blob hash code.</returns>
        public int GetStaticHashCode()
        {
            // The seed is 67 and the multiplier 65111; the fold order is ID, the corner nodes, the
            // edge nodes 12, 23, 31, then LocalCS.
            uint hash = 67;
            // The first step gives 65111 * 67 = 4362437 plus the ID hash, wrapped to 32 bits.
            hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
            hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(Node1, Hashfunction.CRC32);
            hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(Node2, Hashfunction.CRC32);
            hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(Node3, Hashfunction.CRC32);
            // The edge nodes are folded after the corners, so swapping a corner with an edge node
            // changes the hash.
            hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(Node12, Hashfunction.CRC32);
            hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(Node23, Hashfunction.CRC32);
            hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(Node31, Hashfunction.CRC32);
            hash = 65111 * hash + (uint)ExternalTools.GetStaticHashCode(LocalCS, Hashfunction.CRC32);
            // The cast keeps all 32 wrapped bits of the uint result.
            return unchecked((int)hash);
        }

        /// <summary>
        /// Calculates the <see cref="IHasheable.GetStaticHashCode">blob+ hash code</see> for this instance.
        /// </summary>
        /// <returns>The blob hash code.</returns>
        public override int GetHashCode()
        {
            return GetStaticHashCode();
        }

        #endregion
    }
}
