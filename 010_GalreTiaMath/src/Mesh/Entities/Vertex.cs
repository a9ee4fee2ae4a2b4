using System;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Mesh.Entities
{
    /// <summary>
    /// A mesh point; Index is its position in the owning graph's vertex list (-1 while unowned).
    /// </summary>
    [Serializable]
    public class Vertex : Vector2
    {
        public int Index { get; set; }

        public Vertex(int index, double x, double y) : base(x, y)
        {
            Index = index;
        }

        public Vertex(int index, Vector2 location) : this(index, location.X, location.Y)
        {
        }
    }
}
