using System;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using GalreTia.UBSM.General;

namespace GalreTia.UBSM.Analysis.Results
{
    /// <summary>
    /// Represents a mapping item in a <see cref="NodeMapping">mapping list</see>.
    /// </summary>
    [Serializable]
    public class NodeMappingItem : ICloneable, IEquatable<NodeMappingItem>, IHasheable
    {
        /// <summary>
        /// The ID of the node in the result or analysis model.
        /// </summary>
        [XmlAttribute]
        public int SourceID;

        /// <summary>
        /// The index of the record in the <see cref="ResultFile.FourceDisplacement">four1 file</see>.
        /// </summary>
        [XmlAttribute]
        public int RecordIndex;

        #region ICloneable Members

        /// <summary>
        /// Creates a .NET clone of the current object instance.
        /// </summary>
        /// <remarks>This method performs a deep copy of the object, 
        /// similar to invoking <see cref="IModel.CloneBlob"/>.</remarks>
        /// <returns>A new, separate instance of the object, where all properties have the same values.</returns>
        public object Clone()
        {
            // The class has only the implicit constructor, so both fields start at 0 until they
            // are set.
            var clone = new NodeMappingItem();
            // Both fields are ints and are copied by value; there is nothing nested to clone.
            clone.SourceID = this.SourceID;
            clone.RecordIndex = this.RecordIndex;
            return clone;
        }

        #endregion

        #region IEquatable<NodeMappingItem> Members

        /// <summary>
        /// Determines whether the current object instance is equal to the object parameter.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>True if all the properties of both objects are equal.</returns>
        public bool Equals(NodeMappingItem other)
        {
            // A null argument is never equal; SourceID is compared before RecordIndex.
            if (other == null) { return false; }
            if (this.SourceID != other.SourceID) { return false; }
            // Two items with the same source but different record indexes are not equal.
            if (this.RecordIndex != other.RecordIndex) { return false; }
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
            if (!(other is NodeMappingItem)) { return false; }
            return Equals((NodeMappingItem)other);
        }

        /// <summary>
        /// Calculates the <see cref="IHasheable.GetStaticHashCode">blob+ hash code</see> for this instance.
        /// </summary>
        /// <returns>The blob hash code.</returns>
        public int GetStaticHashCode()
        {
            // The seed is 89 and the multiplier 65929; SourceID is folded before RecordIndex, so
            // swapping the two values changes the hash.
            uint hash = 89;
            // The first step gives 65929 * 89 = 5867681 plus the SourceID hash.
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(SourceID, Hashfunction.CRC32);
            hash = 65929 * hash + (uint)ExternalTools.GetStaticHashCode(RecordIndex, Hashfunction.CRC32);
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
