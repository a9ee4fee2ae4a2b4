/*
 * Holds the mesh as lists of nodes, lines and triangles and makes deep copies of it. Clone copies
 * the nodes first and maps each original node to its copy. It then copies the lines and triangles
 * and points their node references through that map, so the copy shares no node with the original.
 * The back-references from a node's support and a line's info are set to the copies.
 */
using System;
using System.Collections.Generic;
using DiamondsLibrary.FEM.Elements;

namespace DiamondsLibrary.FEM
{
    /// <summary>
    /// The finite element mesh: node IDs run 1..Nodes.Count, a node's DOFs start at 6*(ID-1).
    /// </summary>
    [Serializable]
    public class MeshModel : ICloneable
    {
        public List<Node> Nodes = new List<Node>();
        public List<Line> Lines = new List<Line>();
        public List<Triangle> Triangles = new List<Triangle>();

        /// <summary>
        /// Deep copy: the cloned lines and triangles refer to the cloned nodes.
        /// </summary>
        public object Clone()
        {
            MeshModel mm = new MeshModel();
            // Keyed by the original node. A line or triangle whose node is not in Nodes makes the
            // lookup throw KeyNotFoundException.
            Dictionary<Node, Node> map = new Dictionary<Node, Node>();
            foreach (Node n in Nodes)
            {
                Node c = (Node)n.Clone();
                // Without this, the support of the copied node would still point back to the
                // original node.
                if (c.Support != null) c.Support.Node = c;
                map[n] = c;
                mm.Nodes.Add(c);
            }
            foreach (Line l in Lines)
            {
                Line c = (Line)l.Clone();
                c.Node1 = map[l.Node1];
                c.Node2 = map[l.Node2];
                c.IsRigidLink = l.IsRigidLink;
                c.IsConnectedToTriangle = l.IsConnectedToTriangle;
                // The same back-reference repair as for supports: the info must name the copied
                // line.
                if (c.Info != null) c.Info.Line = c;
                mm.Lines.Add(c);
            }
            foreach (Triangle t in Triangles)
            {
                Triangle c = (Triangle)t.Clone();
                c.Node1 = map[t.Node1];
                c.Node2 = map[t.Node2];
                c.Node3 = map[t.Node3];
                mm.Triangles.Add(c);
            }
            return mm;
        }
    }
}
