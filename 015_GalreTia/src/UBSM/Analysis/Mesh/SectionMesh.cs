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
    /// Represents a mesh of a <see cref="SectionMesh">section</see>.
    /// </summary>
    [Serializable]
    public class SectionMesh : ICloneable, IEquatable<SectionMesh>, IHasheable
    {
        /// <summary>
        /// The mesh ID of this section.
        /// </summary>
        [XmlAttribute]
        public int ID;

        /// <summary>
        /// The ID of the <see cref="Section">section</see> associated to this mesh.
        /// </summary>
        [XmlAttribute]
        public Guid SectionID;

        /// <summary>
        /// The <see cref="Node">nodes</see> of the triangle mesh of this section.
        /// </summary>
        [XmlArrayItem(ElementName = "Node")]
        public List<Node> Nodes;

        /// <summary>
        /// The linear <see cref="Line2">lines</see> of this section. Not used in the solver.
        /// </summary>
        [XmlArrayItem(ElementName = "Line")]
        public List<Line2> Lines;

        /// <summary>
        /// The quadratic <see cref="Line3">lines</see> of this section. Not used in the solver.
        /// </summary>
        [XmlArrayItem(ElementName = "QuadraticLine")]
        public List<Line3> QuadraticLines;

        /// <summary>
        /// The linear <see cref="Triangle3">triangles</see> of the triangle mesh of this section.
        /// </summary>
        [XmlArrayItem(ElementName = "Line")]
        public List<Triangle3> Triangles;

        /// <summary>
        /// The quadratic <see cref="Triangle6">triangles</see> of the triangle mesh of this section.
        /// </summary>
        [XmlArrayItem(ElementName = "QuadraticTriangles")]
        public List<Triangle6> QuadraticTriangles;

        /// <summary>
        /// Initializes a new instance of the <see cref="SectionMesh"/> class.
        /// </summary>
        public SectionMesh()
        {
            // All five lists start empty and non-null; ID starts at 0 and SectionID at Guid.Empty.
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
            var clone = new SectionMesh();
            // ID is an int and SectionID a Guid; both are copied by value.
            clone.ID = this.ID;
            clone.SectionID = this.SectionID;
            // Each list is cloned whole and keeps its order, so the clone shares no nodes or
            // elements with this section.
            clone.Nodes = InternalTools.CloneList<Node>(this.Nodes);
            clone.Lines = InternalTools.CloneList<Line2>(this.Lines);
            clone.QuadraticLines = InternalTools.CloneList<Line3>(this.QuadraticLines);
            clone.Triangles = InternalTools.CloneList<Triangle3>(this.Triangles);
            clone.QuadraticTriangles = InternalTools.CloneList<Triangle6>(this.QuadraticTriangles);
            return clone;
        }

        #endregion

        #region IEquatable<SectionMesh> Members

        /// <summary>
        /// Determines whether the current object instance is equal to the object parameter.
        /// </summary>
        /// <param name="other">An object to compare with this instance.</param>
        /// <returns>True if all the properties of both objects are equal.</returns>
        public bool Equals(SectionMesh other)
        {
            // A null argument is never equal; ID and SectionID are compared before any list.
            if (other == null) { return false; }
            if (this.ID != other.ID) { return false; }
            // SectionID is compared with the Guid inequality operator, which compares the value.
            if (this.SectionID != other.SectionID) { return false; }
            if (!InternalTools.AreEqual(this.Nodes, other.Nodes, true)) { return false; }
            // The lines take part in equality even though they are described as unused by the
            // solver.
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
            // The is test rejects null and every other type, including ElementMesh.
            if (!(other is SectionMesh)) { return false; }
            return Equals((SectionMesh)other);
        }

        /// <summary>
        /// Calculates the <see cref="IHasheable.GetStaticHashCode">blob+ hash code</see> for this instance.
        /// </summary>
        /// <returns>The blob hash code.</returns>
        public int GetStaticHashCode()
        {
            // The seed is 79 and the multiplier 65609; the fold order is ID, SectionID, nodes,
            // lines, quadratic lines, triangles, quadratic triangles.
            uint hash = 79;
            // The first step gives 65609 * 79 = 5183111 plus the ID hash, wrapped to 32 bits.
            hash = 65609 * hash + (uint)ExternalTools.GetStaticHashCode(ID, Hashfunction.CRC32);
            hash = 65609 * hash + (uint)ExternalTools.GetStaticHashCode(SectionID, Hashfunction.CRC32);
            // The node hash stays 47 for a null or empty list.
            uint Nodes_hash = 47;
            if (Nodes != null)
            {
                for (int i = 0; i < Nodes.Count; i++)
                {
                    // Nodes are folded in list order, so reordering them changes the hash.
                    Nodes_hash = 66359 * Nodes_hash + (uint)ExternalTools.GetStaticHashCode(Nodes[i], Hashfunction.CRC32);
                };
            };
            hash = 65609 * hash + Nodes_hash;
            uint Lines_hash = 47;
            if (Lines != null)
            {
                for (int i = 0; i < Lines.Count; i++)
                {
                    // The lines are folded into the hash like the solver lists, so changing them
                    // changes the hash.
                    Lines_hash = 66359 * Lines_hash + (uint)ExternalTools.GetStaticHashCode(Lines[i], Hashfunction.CRC32);
                };
            };
            hash = 65609 * hash + Lines_hash;
            uint QuadraticLines_hash = 47;
            if (QuadraticLines != null)
            {
                for (int i = 0; i < QuadraticLines.Count; i++)
                {
                    QuadraticLines_hash = 66359 * QuadraticLines_hash + (uint)ExternalTools.GetStaticHashCode(QuadraticLines[i], Hashfunction.CRC32);
                };
            };
            hash = 65609 * hash + QuadraticLines_hash;
            uint Triangles_hash = 47;
            if (Triangles != null)
            {
                for (int i = 0; i < Triangles.Count; i++)
                {
                    Triangles_hash = 66359 * Triangles_hash + (uint)ExternalTools.GetStaticHashCode(Triangles[i], Hashfunction.CRC32);
                };
            };
            hash = 65609 * hash + Triangles_hash;
            uint QuadraticTriangles_hash = 47;
            if (QuadraticTriangles != null)
            {
                for (int i = 0; i < QuadraticTriangles.Count; i++)
                {
                    QuadraticTriangles_hash = 66359 * QuadraticTriangles_hash + (uint)ExternalTools.GetStaticHashCode(QuadraticTriangles[i], Hashfunction.CRC32);
                };
            };
            hash = 65609 * hash + QuadraticTriangles_hash;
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
