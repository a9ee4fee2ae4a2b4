using System;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;

namespace GalreTia.UBSM.Analysis.Mesh
{
    /// <summary>
    /// Represents a triangle of 3 nodes.
    /// </summary>
    [Serializable]
    public class Triangle3 : ICloneable, IEquatable<Triangle3>, IHasheable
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
        /// The local axis of this triangle (only 3D local orientation, no offsets).
        /// </summary>
        public CoordinateSystem LocalCS;

        /// <summary>
        /// Initializes a new instance of the <see cref="Triangle3"/> class.
        /// </summary>
        public Triangle3()
        {
            // LocalCS starts non-null; the IDs and node references start at 0.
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
            var clone = new Triangle3();
            // The ID and node fields are ints and are copied by value; the node fields hold node
            // IDs, not Node objects.
            clone.ID = this.ID;
            clone.Node1 = this.Node1;
            clone.Node2 = this.Node2;
            clone.Node3 = this.Node3;
            // LocalCS is cloned so the clone can be reoriented without affecting this triangle.
            clone.LocalCS = (CoordinateSystem)this.LocalCS.Clone();
            return clone;
        }

        #endregion

        #region IEquatable<Triangle3> Members

        /// <summary>
        /// Determines whether the current object instance is equal to the object parameter.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>True if all the properties of both objects are equal.</returns>
        public bool Equals(Triangle3 other)
        {
            // A null argument is never equal; the int fields are compared before the coordinate
            // system.
            if (other == null) { return false; }
            if (this.ID != other.ID) { return false; }
            // Nodes are compared by position, so the same three nodes in rotated order do not make
            // equal triangles.
            if (this.Node1 != other.Node1) { return false; }
            if (this.Node2 != other.Node2) { return false; }
            if (this.Node3 != other.Node3) { return false; }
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
            // The is test rejects null and every other type, including Triangle6.
            if (!(other is Triangle3)) { return false; }
            return Equals((Triangle3)other);
        }

        /// <summary>
        /// Calculates the <see cref="IHasheable.GetStaticHashCode">blob+ hash code</see> for this instance.
        /// </summary>
        /// <returns>The blob hash code.</returns>
        public int GetStaticHashCode()
        {
            // The seed is 61 and the multiplier 66107; the fold order is ID, Node1, Node2, Node3,
            // LocalCS.
            uint hash = 61;
            hash = 66107 * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
            // The node order is part of the hash, matching the position-by-position comparison in
            // Equals.
            hash = 66107 * hash + (uint)ExternalTools.GetStaticHashCode(Node1, Hashfunction.CRC32);
            hash = 66107 * hash + (uint)ExternalTools.GetStaticHashCode(Node2, Hashfunction.CRC32);
            hash = 66107 * hash + (uint)ExternalTools.GetStaticHashCode(Node3, Hashfunction.CRC32);
            hash = 66107 * hash + (uint)ExternalTools.GetStaticHashCode(LocalCS, Hashfunction.CRC32);
            // The cast keeps all 32 wrapped bits, so the result may be negative.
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
