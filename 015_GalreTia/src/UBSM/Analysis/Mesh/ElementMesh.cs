using System;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Xml.Serialization;
using GalreTia.UBSM.Analysis.Geometry;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;

namespace GalreTia.UBSM.Analysis.Mesh
{
    /// <summary>
    /// Represents a mesh of an <see cref="IAnalysisElement">element</see>.
    /// </summary>
    [Serializable]
    public class ElementMesh : ICloneable, IEquatable<ElementMesh>, IHasheable
    {
        /// <summary>
        /// The <see cref="AnalysisElementType">type</see> of the element to represent.
        /// </summary>
        [XmlAttribute]
        public AnalysisElementType ElementType;

        /// <summary>
        /// The ID of the element associated with this mesh.
        /// </summary>
        [XmlAttribute]
        public int ElementID;

        /// <summary>
        /// The list of <see cref="GeometryMesh.ElementMeshes">nodes</see> of the element's mesh.
        /// </summary>
        [XmlArrayItem(ElementName = "Node")]
        public List<Node> Nodes;

        /// <summary>
        /// The list of <see cref="GeometryMesh.ElementMeshes">lines</see> (unbent or 2-node unbent) of the element's mesh.
        /// </summary>
        [XmlArrayItem(ElementName = "Line")]
        public List<Line2> Lines;

        /// <summary>
        /// The list of <see cref="GeometryMesh.ElementMeshes">lines</see> (bent or 3-node unbent) of the element's mesh.
        /// </summary>
        [XmlArrayItem(ElementName = "QuadraticLine")]
        public List<Line3> QuadraticLines;

        /// <summary>
        /// The list of <see cref="GeometryMesh.ElementMeshes">triangles</see> (unbent or 3-node unbent) of the element's mesh.
        /// </summary>
        [XmlArrayItem(ElementName = "Triangle")]
        public List<Triangle3> Triangles;

        /// <summary>
        /// The list of <see cref="GeometryMesh.ElementMeshes">triangles</see> (bent or 6-node unbent) of the element's mesh.
        /// </summary>
        [XmlArrayItem(ElementName = "QuadraticTriangle")]
        public List<Triangle6> QuadraticTriangles;    

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementMesh"/> class.
        /// </summary>
        public ElementMesh()
        {
            // All five lists start empty and non-null, so Clone, Equals and the hash can use them
            // directly.
            Nodes = new List<Node>();
            Lines = new List<Line2>();
            QuadraticLines = new List<Line3>();
            Triangles = new List<Triangle3>();
            QuadraticTriangles = new List<Triangle6>();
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
            var clone = new ElementMesh();
            // ElementType is an enum and ElementID an int; both are copied by value.
            clone.ElementType = this.ElementType;
            clone.ElementID = this.ElementID;
            // The nodes are cloned first; the lines and triangles that follow refer to node IDs
            // and keep the same values in the clone.
            clone.Nodes = InternalTools.CloneList<Node>(this.Nodes);
            clone.Lines = InternalTools.CloneList<Line2>(this.Lines);
            clone.QuadraticLines = InternalTools.CloneList<Line3>(this.QuadraticLines);
            clone.Triangles = InternalTools.CloneList<Triangle3>(this.Triangles);
            // The quadratic triangles are cloned last; each list keeps its own order.
            clone.QuadraticTriangles = InternalTools.CloneList<Triangle6>(this.QuadraticTriangles);
            return clone;
        }

        #endregion

        #region IEquatable<ElementMesh> Members

        /// <summary>
        /// Determines whether the current object instance is equal to the object parameter.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>True if all the properties of both objects are equal.</returns>
        public bool Equals(ElementMesh other)
        {
            // A null argument is never equal; the type and ID are compared before any list is
            // walked.
            if (other == null) { return false; }
            // Two meshes with the same ElementID but a different ElementType are not equal.
            if (this.ElementType != other.ElementType) { return false; }
            if (this.ElementID != other.ElementID) { return false; }
            // The lists are compared in the order nodes, lines, quadratic lines, triangles,
            // quadratic triangles; the first mismatch returns false.
            if (!InternalTools.AreEqual(this.Nodes, other.Nodes, true)) { return false; }
            if (!InternalTools.AreEqual(this.Lines, other.Lines, true)) { return false; }
            if (!InternalTools.AreEqual(this.QuadraticLines, other.QuadraticLines, true)) { return false; }
            if (!InternalTools.AreEqual(this.Triangles, other.Triangles, true)) { return false; }
            if (!InternalTools.AreEqual(this.QuadraticTriangles, other.QuadraticTriangles, true)) { return false; }
            return true;
        }

        /// <summary>
        /// Determines whether the current object instance is equal to the object parameter.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>True if all the properties of both objects are equal and the other object is of the same type as this one.</returns>
        public override bool Equals(object other)
        {
            // The is test rejects null and every other type, including SectionMesh with matching
            // lists.
            if (!(other is ElementMesh)) { return false; }
            return Equals((ElementMesh)other);
        }

        /// <summary>
        /// Calculates the <see cref="IHasheable.GetStaticHashCode">blob+ hash code</see> for this instance.
        /// </summary>
        /// <returns>The blob hash code.</returns>
        public int GetStaticHashCode()
        {
            // The seed is 73 and the multiplier 65447; ElementType and ElementID are folded before
            // the five lists.
            uint hash = 73;
            // ElementType is hashed by its enum value, so renumbering the enum changes stored
            // hashes.
            hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(ElementType, Hashfunction.CRC32);
            hash = 65447 * hash + (uint)ExternalTools.GetStaticHashCode(ElementID, Hashfunction.CRC32);
            // Each list hash starts at 47 and stays 47 when the list is null or empty; null and
            // empty lists are not told apart.
            uint Nodes_hash = 47;
            if (Nodes != null)
            {
                for (int i = 0; i < Nodes.Count; i++)
                {
                    // Nodes are folded in list order, so the same nodes in another order give a
                    // different hash.
                    Nodes_hash = 66359 * Nodes_hash + (uint)ExternalTools.GetStaticHashCode(Nodes[i], Hashfunction.CRC32);
                };
            };
            // The list hashes are folded in the same order the lists are compared in Equals.
            hash = 65447 * hash + Nodes_hash;
            uint Lines_hash = 47;
            if (Lines != null)
            {
                for (int i = 0; i < Lines.Count; i++)
                {
                    Lines_hash = 66359 * Lines_hash + (uint)ExternalTools.GetStaticHashCode(Lines[i], Hashfunction.CRC32);
                };
            };
            hash = 65447 * hash + Lines_hash;
            uint QuadraticLines_hash = 47;
            if (QuadraticLines != null)
            {
                for (int i = 0; i < QuadraticLines.Count; i++)
                {
                    QuadraticLines_hash = 66359 * QuadraticLines_hash + (uint)ExternalTools.GetStaticHashCode(QuadraticLines[i], Hashfunction.CRC32);
                };
            };
            hash = 65447 * hash + QuadraticLines_hash;
            uint Triangles_hash = 47;
            if (Triangles != null)
            {
                for (int i = 0; i < Triangles.Count; i++)
                {
                    Triangles_hash = 66359 * Triangles_hash + (uint)ExternalTools.GetStaticHashCode(Triangles[i], Hashfunction.CRC32);
                };
            };
            hash = 65447 * hash + Triangles_hash;
            uint QuadraticTriangles_hash = 47;
            if (QuadraticTriangles != null)
            {
                for (int i = 0; i < QuadraticTriangles.Count; i++)
                {
                    QuadraticTriangles_hash = 66359 * QuadraticTriangles_hash + (uint)ExternalTools.GetStaticHashCode(QuadraticTriangles[i], Hashfunction.CRC32);
                };
            };
            hash = 65447 * hash + QuadraticTriangles_hash;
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
