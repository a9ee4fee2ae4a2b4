using System;
using System.Collections;
using System.Collections.Generic;
using GalreTia.Math.LinAlg;

namespace GalreTia.Math.Geometry
{
    /// <summary>
    /// A sequence of vertices, each optionally carrying a VertexModifier (such as a fillet). The
    /// points of the path are the vertices with every modifier applied: a filleted vertex gives
    /// its arc points in its place. Enumerating a path gives its points.
    /// </summary>
    [Serializable]
    public abstract class Path<T> : IEnumerable<T>, ICloneable
        where T : Vector, new()
    {
        private readonly List<T> _vertices = new List<T>();
        private readonly List<VertexModifier> _modifiers = new List<VertexModifier>();
        [NonSerialized]
        private List<T> _points;

        protected Path()
        {
        }

        /// <summary>
        /// Deep copy of the other path's vertices; modifiers are shared, as they hold no state.
        /// </summary>
        protected Path(Path<T> path)
        {
            for (int i = 0; i < path._vertices.Count; i++)
            {
                _vertices.Add((T)path._vertices[i].Clone());
                _modifiers.Add(path._modifiers[i]);
            }
        }

        protected Path(IList<T> pointList)
        {
            foreach (T p in pointList)
                AddVertex(p);
        }

        /// <summary>
        /// Whether the last vertex joins back to the first.
        /// </summary>
        protected abstract bool IsClosedPath { get; }

        public int VerticesCount { get { return _vertices.Count; } }

        public int PointsCount { get { return Points.Count; } }

        public BoundingBox<T> BoundingBox { get { return new BoundingBox<T>(this); } }

        private List<T> Points
        {
            get
            {
                if (!_modifiers.Exists(m => m != null))
                    return _vertices;
                if (_points == null)
                {
                    List<T> points = new List<T>();
                    FuncGetLastPointOrDefault last = () => points.Count > 0 ? points[points.Count - 1] : null;
                    for (int i = 0; i < _vertices.Count; i++)
                    {
                        if (_modifiers[i] == null)
                            points.Add(_vertices[i]);
                        else
                            ApplyVertexModifier(i, _vertices.Count, IsClosedPath, _modifiers[i], last, points.Add);
                    }
                    _points = points;
                }
                return _points;
            }
        }

        public void AddVertex(T vertex)
        {
            AddVertex(vertex, null);
        }

        /// <summary>
        /// A copy of the vertex is kept, so paths never share vertices with each other or with
        /// the caller.
        /// </summary>
        public void AddVertex(T vertex, VertexModifier vertexModifier)
        {
            _vertices.Add((T)vertex.Clone());
            _modifiers.Add(vertexModifier);
            VerticesChanged();
        }

        public void SetVertexModifier(int index, VertexModifier vertexModifier)
        {
            _modifiers[index] = vertexModifier;
            VerticesChanged();
        }

        /// <summary>
        /// Adds a vertex rounded by an arc of the given radius made of nPoints points.
        /// </summary>
        public void AddFilletedVertex(T vertex, double radius, int nPoints)
        {
            AddVertex(vertex, new VertexModifier(radius, nPoints));
        }

        public void SetFilletedVertex(int index, double radius, int nPoints)
        {
            SetVertexModifier(index, new VertexModifier(radius, nPoints));
        }

        public void SetFilletedToAllVertices(double radius, int nPoints)
        {
            for (int i = 0; i < _vertices.Count; i++)
                _modifiers[i] = new VertexModifier(radius, nPoints);
            VerticesChanged();
        }

        public T VertexLocation(int index)
        {
            return _vertices[index];
        }

        public T GetVertexLocation(int index)
        {
            return VertexLocation(index);
        }

        public T Point(int index)
        {
            return Points[index];
        }

        public T GetPoint(int index)
        {
            return Point(index);
        }

        /// <summary>
        /// Moves every vertex in place by the displacement.
        /// </summary>
        public void Translate(T displacement)
        {
            // The displacement may be one of this path's own vertices.
            T d = (T)displacement.Clone();
            foreach (T v in _vertices)
                v.Translate(d);
            VerticesChanged();
        }

        /// <summary>
        /// Reverses the vertex order, with each vertex keeping its modifier.
        /// </summary>
        public void Reverse()
        {
            _vertices.Reverse();
            _modifiers.Reverse();
            VerticesChanged();
        }

        /// <summary>
        /// Equal when both have the same points, in the same order, each within tolerance.
        /// </summary>
        public bool Equals(Path<T> other, double tolerance)
        {
            if (other == null || other.PointsCount != PointsCount)
                return false;
            for (int i = 0; i < PointsCount; i++)
                if (!Point(i).Equals(other.Point(i), tolerance))
                    return false;
            return true;
        }

        /// <summary>
        /// To be called after the vertices were changed in place.
        /// </summary>
        protected void VerticesChanged()
        {
            _points = null;
            DoOnVerticesChanged();
        }

        protected virtual void DoOnVerticesChanged()
        {
        }

        protected abstract void ApplyVertexModifier(
            int vertexIndex,
            int verticesCount,
            bool isClosedPath,
            VertexModifier vertexModifier,
            FuncGetLastPointOrDefault funcGetLastPointOrDefault,
            Action<T> funcAddPoint);

        public abstract object Clone();

        public IEnumerator<T> GetEnumerator()
        {
            return Points.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
