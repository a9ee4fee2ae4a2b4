using System;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;
using GalreTia.UBSM.Analysis.Geometry;
using System.Collections.Generic;

namespace GalreTia.UBSM.Analysis.Mesh
{
    /// <summary>
    /// Represents a <see cref="GeometryMesh">geometry mesh</see>.
    /// </summary>
    [Serializable]
    public class GeometryMesh : ICloneable, IEquatable<GeometryMesh>, IHasheable
    {
        /// <summary>
        /// The mesh ID of this geometry.
        /// </summary>
        [XmlAttribute]
        public int ID;

        /// <summary>
        /// The list of <see cref="ElementMesh">element meshes</see> representing the nodes, edges and faces of this geometry.
        /// </summary>
        [XmlArrayItem(ElementName = "Mesh")]
        public List<ElementMesh> ElementMeshes;

        /// <summary>
        /// Initializes a new instance of the <see cref="GeometryMesh"/> class.
        /// </summary>
        public GeometryMesh()
        {
            // ElementMeshes starts as an empty list; ID starts at 0.
            ElementMeshes = new List<ElementMesh>();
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
            var clone = new GeometryMesh();
            // ID is an int and is copied by value.
            clone.ID = this.ID;
            // The element meshes are cloned, and with them their node and element lists, so no
            // mesh data is shared with this geometry.
            clone.ElementMeshes = InternalTools.CloneList<ElementMesh>(this.ElementMeshes);
            return clone;
        }

        #endregion

        #region IEquatable<GeometryMesh> Members

        /// <summary>
        /// Determines whether the current object instance is equal to the object parameter.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>True if all the properties of both objects are equal.</returns>
        public bool Equals(GeometryMesh other)
        {
            // A null argument is never equal; ID is compared before the element meshes.
            if (other == null) { return false; }
            if (this.ID != other.ID) { return false; }
            // Comparing the element meshes compares every node, line and triangle inside them, so
            // this check costs in proportion to the whole mesh.
            if (!InternalTools.AreEqual(this.ElementMeshes, other.ElementMeshes, true)) { return false; }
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
            if (!(other is GeometryMesh)) { return false; }
            return Equals((GeometryMesh)other);
        }

        /// <summary>
        /// Calculates the <see cref="IHasheable.GetStaticHashCode">blob+ hash code</see> for this instance.
        /// </summary>
        /// <returns>The blob hash code.</returns>
        public int GetStaticHashCode()
        {
            // The seed is 71 and the multiplier 65269; ID is folded before the element meshes.
            uint hash = 71;
            hash = 65269 * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
            // The element-mesh hash stays 47 for a null or empty list.
            uint ElementMeshes_hash = 47;
            if (ElementMeshes != null)
            {
                for (int i = 0; i < ElementMeshes.Count; i++)
                {
                    // Each element mesh's hash walks its whole contents, so hashing a geometry
                    // costs in proportion to its full mesh.
                    ElementMeshes_hash = 66359 * ElementMeshes_hash + (uint)ExternalTools.GetStaticHashCode(ElementMeshes[i], Hashfunction.CRC32);
                };
            };
            hash = 65269 * hash + ElementMeshes_hash;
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
