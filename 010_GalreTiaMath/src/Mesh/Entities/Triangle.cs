using System;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Mesh.Entities
{
    /// <summary>
    /// A mesh triangle over three graph vertices, held by reference, counterclockwise as the
    /// mesher creates them.
    /// </summary>
    [Serializable]
    public class Triangle
    {
        public Vertex VertexA { get; set; }
        public Vertex VertexB { get; set; }
        public Vertex VertexC { get; set; }

        public Triangle(Vertex vertexA, Vertex vertexB, Vertex vertexC)
        {
            VertexA = vertexA;
            VertexB = vertexB;
            VertexC = vertexC;
        }

        /// <summary>
        /// Signed area: positive for counterclockwise vertices.
        /// </summary>
        public double Area
        {
            get { return 0.5 * Vector2.CrossProduct(VertexB - VertexA, VertexC - VertexA); }
        }

        public Vector2 GetBarycenter()
        {
            return new Vector2((VertexA.X + VertexB.X + VertexC.X) / 3.0, (VertexA.Y + VertexB.Y + VertexC.Y) / 3.0);
        }

        /// <summary>
        /// True when p is inside or on the triangle; tolerance widens it, in barycentric
        /// coordinates.
        /// </summary>
        public bool Contains(Vector2 p, double tolerance = 0.0)
        {
            double area2 = Vector2.CrossProduct(VertexB - VertexA, VertexC - VertexA);
            if (area2 == 0)
                return false;
            double l1 = Vector2.CrossProduct(VertexB - p, VertexC - p) / area2;
            double l2 = Vector2.CrossProduct(VertexC - p, VertexA - p) / area2;
            double l3 = 1.0 - l1 - l2;
            return l1 >= -tolerance && l2 >= -tolerance && l3 >= -tolerance;
        }
    }
}
