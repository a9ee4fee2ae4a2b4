using System;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Mesh.Entities
{
    /// <summary>
    /// A straight constraint edge between two vertices, held by reference. Divisible marks a
    /// segment that may be split.
    /// </summary>
    [Serializable]
    public class Segment
    {
        public int Index { get; set; }
        public Vertex VertexA { get; set; }
        public Vertex VertexB { get; set; }
        public bool Divisible { get; set; }

        public Segment(int index, Vertex vertexA, Vertex vertexB)
        {
            Index = index;
            VertexA = vertexA;
            VertexB = vertexB;
            Divisible = true;
        }

        public double Length { get { return VertexA.Distance(VertexB); } }

        /// <summary>
        /// The unit vector from VertexA to VertexB.
        /// </summary>
        public Vector2 Direction
        {
            get
            {
                Vector2 d = VertexB - VertexA;
                d.Normalize();
                return d;
            }
        }

        /// <summary>
        /// True when p lies within the squared distance squareDistance of this segment. With
        /// includeEnds false, points that close to either end do not count.
        /// </summary>
        public bool Contains(Vector2 p, bool includeEnds, double squareDistance)
        {
            if (!includeEnds && (SquareDistance(p, VertexA) < squareDistance || SquareDistance(p, VertexB) < squareDistance))
                return false;
            Vector2 d = VertexB - VertexA;
            double len2 = d * d;
            double t = len2 > 0 ? ((p - VertexA) * d) / len2 : 0;
            if (t < 0 || t > 1)
                return false;
            return SquareDistance(p, VertexA + t * d) < squareDistance;
        }

        /// <summary>
        /// True when v lies on this segment, within radius of it but farther than radius from
        /// both ends, so that the segment is to be split at v.
        /// </summary>
        public bool SplitBy(Vector2 v, double radius)
        {
            return Contains(v, false, radius * radius);
        }

        /// <summary>
        /// True when the two segments cross at a point inside both, farther than tolerance (as a
        /// fraction of each length) from their ends; the crossing point is a new vertex with Index
        /// -1.
        /// </summary>
        public bool CrossesSegment(Segment other, out Vertex intersection, double tolerance)
        {
            intersection = null;
            Vector2 d = VertexB - VertexA, e = other.VertexB - other.VertexA;
            double den = Vector2.CrossProduct(d, e);
            if (System.Math.Abs(den) < 1e-15)
                return false;
            Vector2 w = other.VertexA - VertexA;
            double t = Vector2.CrossProduct(w, e) / den;
            double u = Vector2.CrossProduct(w, d) / den;
            if (t <= tolerance || t >= 1 - tolerance || u <= tolerance || u >= 1 - tolerance)
                return false;
            intersection = new Vertex(-1, VertexA.X + t * d.X, VertexA.Y + t * d.Y);
            return true;
        }

        private static double SquareDistance(Vector2 a, Vector2 b)
        {
            double dx = a.X - b.X, dy = a.Y - b.Y;
            return dx * dx + dy * dy;
        }
    }
}
