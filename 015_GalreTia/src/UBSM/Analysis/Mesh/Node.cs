using System;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;

namespace GalreTia.UBSM.Analysis.Mesh
{
    /// <summary>
    /// Represents a <see cref="Node">node</see>.
    /// </summary>
    [Serializable]
    public class Node : ICloneable, IEquatable<Node>, IHasheable
    {
        /// <summary>
        /// The mesh ID of this node.
        /// </summary>
        [XmlAttribute]
        public int ID;

        /// <summary>
        /// The location of this node.
        /// </summary>
        public Vector3 Location;

        /// <summary>
        /// Initializes a new instance of the <see cref="Node"/> class.
        /// </summary>
        public Node()
        {
            // Location starts non-null so that Clone and Equals can call its members; ID starts at
            // 0.
            Location = new Vector3();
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
            var clone = new Node();
            clone.ID = this.ID;
            // Location is cloned, not shared, so moving the clone's node leaves this node's
            // position unchanged.
            clone.Location = (Vector3)this.Location.Clone();
            return clone;
        }

        #endregion

        #region IEquatable<Node> Members

        /// <summary>
        /// Determines whether the current object instance is equal to the object parameter.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>True if all the properties of both objects are equal.</returns>
        public bool Equals(Node other)
        {
            // A null argument is never equal; ID is compared before Location.
            if (other == null) { return false; }
            if (this.ID != other.ID) { return false; }
            // Nodes are equal only when both ID and Location match; the same position under
            // another ID is a different node.
            if (!this.Location.Equals(other.Location)) { return false; }
            return true;
        }

        /// <summary>
        /// Determines whether the current object instance is equal to the object parameter.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>True if all the properties of both objects are equal and the other object is of the same type as this one.</returns>
        public override bool Equals(object other)
        {
            // The is test rejects null and every other type.
            if (!(other is Node)) { return false; }
            return Equals((Node)other);
        }

        /// <summary>
        /// Calculates the <see cref="IHasheable.GetStaticHashCode">blob+ hash code</see> for this instance.
        /// </summary>
        /// <returns>The blob hash code.</returns>
        public int GetStaticHashCode()
        {
            // The seed is 47 and the multiplier 65609; ID is folded before Location. For example,
            // the first step gives 65609 * 47 = 3083623 plus the ID hash.
            uint hash = 47;
            hash = 65609 * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
            hash = 65609 * hash + (uint)ExternalTools.GetStaticHashCode(Location, Hashfunction.CRC32);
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
