/*
 * Builds a constrained Delaunay triangulation over the vertices and segments of a PlanarGraph and
 * sorts the result into domain and hole triangles. GenerateCDT runs the steps in order:
 * CollectPoints merges points into _points, Triangulate inserts them one by one into a super
 * triangle, InsertConstraint forces each segment in by edge flips, RestoreDelaunay re-flips the
 * new edges, and Classify turns the live triangles into Triangle objects. Internal triangles hold
 * indices into _points. _edges maps each directed edge to its owning triangle, so the neighbour
 * across an edge is found by looking up the reversed edge. Classify releases the triangle store at
 * the end.
 */
using System;
using System.Collections.Generic;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Components;
using GalreTia.Math.Mesh.Entities;

namespace GalreTia.Math.Mesh
{
    /// <summary>
    /// Constrained Delaunay triangulation of a PlanarGraph: the graph's vertices are triangulated
    /// (Bowyer-Watson), every segment is then forced into the mesh as an edge by edge flips and
    /// the Delaunay property is restored around it (Sloan's method). Vertices are not moved and
    /// none are added.
    /// </summary>
    public class Mesher
    {
        public PlanarGraph PlanarGraph { get; set; }

        /// <summary>
        /// The triangles of the meshed domain, counterclockwise, over the graph's own vertices.
        /// </summary>
        public List<Triangle> Triangulation { get; private set; }

        /// <summary>
        /// The triangles that lie in regions marked empty (holes).
        /// </summary>
        public List<Triangle> EmptyTriangulation { get; private set; }

        /// <summary>
        /// Merged input points, with the three super-triangle corners appended last by Triangulate;
        /// Tri, the edge keys and _constrained all use indices into this list.
        /// </summary>
        private List<Vertex> _points;
        /// <summary>
        /// Every triangle ever created; removed ones stay in the list marked Dead, so each loop
        /// over it skips Dead entries.
        /// </summary>
        private List<Tri> _triangles;
        /// <summary>
        /// Directed edge key (see Key) to the live triangle that has that edge in its
        /// counterclockwise order; the reversed key gives the triangle on the other side.
        /// </summary>
        private Dictionary<long, Tri> _edges;
        /// <summary>
        /// Undirected keys (smaller index first) of segments already forced into the mesh;
        /// RestoreDelaunay never flips them, and a segment crossing one is not inserted.
        /// </summary>
        private HashSet<long> _constrained;
        /// <summary>
        /// Orientation tolerance scaled by the square of the bounding size, to match the units of a
        /// cross product; size 10 gives 1e-10.
        /// </summary>
        private double _eps;

        /// <summary>
        /// V stays counterclockwise, so edge k runs from V[k] to V[(k+1)%3].
        /// </summary>
        private class Tri
        {
            public int[] V;
            public bool Dead;
            public Tri(int a, int b, int c) { V = new[] { a, b, c }; }
        }

        public Mesher()
        {
            PlanarGraph = new PlanarGraph();
            Triangulation = new List<Triangle>();
            EmptyTriangulation = new List<Triangle>();
        }

        /// <summary>
        /// Meshes the graph. With removeExternalTriangles, triangles outside the domain are
        /// dropped: the domain is the union of the graph's regions or, for a graph without regions,
        /// what its segments enclose (even-odd rule, so nested loops make holes).
        /// </summary>
        public void GenerateCDT(bool removeExternalTriangles)
        {
            // New lists on each call, so a repeated run does not append to an earlier result.
            Triangulation = new List<Triangle>();
            EmptyTriangulation = new List<Triangle>();
            // Maps each graph Vertex object to its merged point index, so segment ends can be
            // looked up after points at the same spot are collapsed.
            Dictionary<Vertex, int> ids = CollectPoints();
            // With fewer than three distinct points no triangle can be formed, and both lists stay
            // empty.
            if (_points.Count < 3)
                return;
            Triangulate();
            // Segments are inserted only after every point is triangulated, because InsertPoint
            // does not respect _constrained.
            foreach (Segment s in PlanarGraph.Segments)
                InsertConstraint(ids[s.VertexA], ids[s.VertexB], 0);
            Classify(removeExternalTriangles);
        }

        /// <summary>
        /// Points at the same location (the same vertex listed twice, for instance) are meshed
        /// once.
        /// </summary>
        private Dictionary<Vertex, int> CollectPoints()
        {
            // Graph vertices are collected first, then segment ends, so a segment end missing from
            // the vertex list still gets an index.
            _points = new List<Vertex>();
            var ids = new Dictionary<Vertex, int>();
            var byLocation = new Dictionary<Tuple<double, double>, int>();
            foreach (Vertex v in PlanarGraph.Vertices)
                Collect(v, ids, byLocation);
            foreach (Segment s in PlanarGraph.Segments)
            {
                Collect(s.VertexA, ids, byLocation);
                Collect(s.VertexB, ids, byLocation);
            }
            return ids;
        }

        private void Collect(Vertex v, Dictionary<Vertex, int> ids, Dictionary<Tuple<double, double>, int> byLocation)
        {
            if (ids.ContainsKey(v))
                return;
            // The location key uses exact double equality; points that differ only by rounding
            // stay separate.
            var key = Tuple.Create(v.X, v.Y);
            int id;
            if (!byLocation.TryGetValue(key, out id))
            {
                id = _points.Count;
                _points.Add(v);
                byLocation.Add(key, id);
            }
            // A second vertex object at an already known location takes the first one's index.
            ids.Add(v, id);
        }

        #region Delaunay triangulation

        private void Triangulate()
        {
            int n = _points.Count;
            double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
            foreach (Vertex p in _points)
            {
                minX = System.Math.Min(minX, p.X); maxX = System.Math.Max(maxX, p.X);
                minY = System.Math.Min(minY, p.Y); maxY = System.Math.Max(maxY, p.Y);
            }
            // The floor keeps size and _eps positive even when the points span no width.
            double size = System.Math.Max(System.Math.Max(maxX - minX, maxY - minY), 1e-9);
            double cx = 0.5 * (minX + maxX), cy = 0.5 * (minY + maxY);
            _eps = 1e-12 * size * size;
            // A super triangle holds every point; it is removed when the mesh is classified.
            _points.Add(new Vertex(-1, cx - 40 * size, cy - 20 * size));
            _points.Add(new Vertex(-1, cx + 40 * size, cy - 20 * size));
            _points.Add(new Vertex(-1, cx, cy + 40 * size));
            _triangles = new List<Tri>();
            _edges = new Dictionary<long, Tri>();
            _constrained = new HashSet<long>();
            // The super triangle gets indices n..n+2, after every real point; Classify and
            // VertexOnSegment skip those indices. Its corners (left, right, top) are
            // counterclockwise: around a center of (0,0) with size 1 they are (-40,-20), (40,-20)
            // and (0,40).
            AddTriangle(n, n + 1, n + 2);
            for (int i = 0; i < n; i++)
                InsertPoint(i);
        }

        private void InsertPoint(int p)
        {
            // The cavity: the triangle holding p and, through their neighbours, all triangles
            // whose circumcircle holds p.
            Tri start = Locate(_points[p]);
            var bad = new HashSet<Tri> { start };
            var stack = new Stack<Tri>();
            stack.Push(start);
            while (stack.Count > 0)
            {
                Tri t = stack.Pop();
                for (int k = 0; k < 3; k++)
                {
                    Tri nb = Neighbour(t, k);
                    // The flood fill grows only through neighbours, so the cavity stays connected.
                    // A neighbour joins only when p is inside its circumcircle by more than the
                    // tolerance.
                    if (nb != null && !bad.Contains(nb) && InCircle(nb, _points[p]) > _eps * _eps)
                    {
                        bad.Add(nb);
                        stack.Push(nb);
                    }
                }
            }
            // Boundary edges keep the direction they had in their cavity triangle, so each new
            // triangle (e0, e1, p) is counterclockwise.
            var boundary = new List<int[]>();
            foreach (Tri t in bad)
                for (int k = 0; k < 3; k++)
                {
                    Tri nb = Neighbour(t, k);
                    if (nb == null || !bad.Contains(nb))
                        boundary.Add(new[] { t.V[k], t.V[(k + 1) % 3] });
                }
            // Dead triangles drop only the edge keys they still own; the fan from p then takes
            // over the boundary keys.
            foreach (Tri t in bad)
                RemoveTriangle(t);
            foreach (int[] e in boundary)
                AddTriangle(e[0], e[1], p);
        }

        /// <summary>
        /// Linear scan returning the first live triangle with p on or left of all three edges; a
        /// point on a shared edge goes to whichever triangle comes first. If rounding leaves no
        /// such triangle, it returns the one whose most negative edge test is closest to zero.
        /// </summary>
        private Tri Locate(Vector2 p)
        {
            Tri best = null;
            double bestValue = double.MinValue;
            foreach (Tri t in _triangles)
            {
                if (t.Dead)
                    continue;
                double value = double.MaxValue;
                for (int k = 0; k < 3; k++)
                    value = System.Math.Min(value, Orient(_points[t.V[k]], _points[t.V[(k + 1) % 3]], p));
                if (value >= 0)
                    return t;
                if (value > bestValue)
                {
                    bestValue = value;
                    best = t;
                }
            }
            return best;
        }

        #endregion

        #region Constraints

        private void InsertConstraint(int a, int b, int depth)
        {
            // An edge from a point to itself, or a segment that is already constrained, needs no
            // work.
            if (a == b || _constrained.Contains(Key(System.Math.Min(a, b), System.Math.Max(a, b))))
                return;
            // If the edge already exists in either direction, it only has to be marked.
            if (_edges.ContainsKey(Key(a, b)) || _edges.ContainsKey(Key(b, a)))
            {
                _constrained.Add(Key(System.Math.Min(a, b), System.Math.Max(a, b)));
                return;
            }
            // A vertex lying on the segment splits it into two constraints.
            int onSegment = VertexOnSegment(a, b);
            // A point on the segment splits it. For example, a segment 0→5 with point 3 on it
            // becomes 0→3 and 3→5, and each half is inserted recursively. Depth below the point
            // count bounds the recursion.
            if (onSegment >= 0 && depth < _points.Count)
            {
                InsertConstraint(a, onSegment, depth + 1);
                InsertConstraint(onSegment, b, depth + 1);
                return;
            }
            // Each undirected edge appears in both directions across triangles; u < v queues it
            // once.
            var crossing = new Queue<int[]>();
            foreach (Tri t in _triangles)
            {
                if (t.Dead)
                    continue;
                for (int k = 0; k < 3; k++)
                {
                    int u = t.V[k], v = t.V[(k + 1) % 3];
                    if (u < v && Crosses(u, v, a, b))
                    {
                        // Segments that cross each other cannot both be edges.
                        if (_constrained.Contains(Key(u, v)))
                            return;
                        crossing.Enqueue(new[] { u, v });
                    }
                }
            }
            var created = new List<int[]>();
            // A cap on dequeues so that a queue of edges that never become flippable throws
            // instead of looping forever.
            int guard = 0;
            while (crossing.Count > 0)
            {
                if (++guard > 100000 + 100 * _triangles.Count)
                    throw new InvalidOperationException("Constraint recovery did not converge");
                int[] e = crossing.Dequeue();
                int[] diagonal;
                // A flip fails when the quadrilateral is not strictly convex; the edge goes to the
                // back of the queue to be retried after other flips have changed its neighbours.
                if (TryFlip(e[0], e[1], out diagonal))
                {
                    // A new diagonal that still crosses a-b is queued again; otherwise it is kept
                    // for the Delaunay pass.
                    if (Crosses(diagonal[0], diagonal[1], a, b))
                        crossing.Enqueue(diagonal);
                    else
                        created.Add(diagonal);
                }
                else
                {
                    crossing.Enqueue(e);
                }
            }
            // a-b is marked before the Delaunay pass so that RestoreDelaunay never flips it.
            _constrained.Add(Key(System.Math.Min(a, b), System.Math.Max(a, b)));
            RestoreDelaunay(created);
        }

        /// <summary>
        /// Finds the real point nearest a that lies strictly between a and b within tolerance. For
        /// a=(0,0), b=(10,0), c=(4,0): d=(10,0), len2=100, w=(4,0), t=0.4, cross product 0, so c is
        /// found.
        /// </summary>
        private int VertexOnSegment(int a, int b)
        {
            Vector2 pa = _points[a], d = _points[b] - pa;
            double len2 = d * d;
            int found = -1;
            double foundT = 1;
            for (int c = 0; c < _points.Count - 3; c++)
            {
                if (c == a || c == b)
                    continue;
                Vector2 w = _points[c] - pa;
                double t = (w * d) / len2;
                if (t > 0 && t < foundT && System.Math.Abs(Vector2.CrossProduct(d, w)) <= 1e-10 * len2)
                {
                    found = c;
                    foundT = t;
                }
            }
            return found;
        }

        /// <summary>
        /// Lawson flips over the recorded edges only. Passes repeat until one makes no flip, or
        /// until 1000 passes.
        /// </summary>
        private void RestoreDelaunay(List<int[]> edges)
        {
            bool swapped = true;
            int guard = 0;
            while (swapped && ++guard < 1000)
            {
                swapped = false;
                for (int i = 0; i < edges.Count; i++)
                {
                    int u = edges[i][0], v = edges[i][1];
                    Tri t1, t2;
                    // Constrained edges are skipped, as are edges that no longer exist in both
                    // directions because they were flipped away or lie on the hull.
                    if (_constrained.Contains(Key(System.Math.Min(u, v), System.Math.Max(u, v)))
                        || !_edges.TryGetValue(Key(u, v), out t1) || !_edges.TryGetValue(Key(v, u), out t2))
                        continue;
                    int q = Third(t2, v, u);
                    int[] diagonal;
                    // The edge is flipped when q, the apex across it, lies inside the circumcircle
                    // of t1.
                    if (InCircle(t1, _points[q]) > _eps * _eps && TryFlip(u, v, out diagonal))
                    {
                        // The new diagonal takes the old edge's slot, so the next pass checks it.
                        edges[i] = diagonal;
                        swapped = true;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the edge u-v, shared by triangles (u, v, p) and (v, u, q), by p-q when the
        /// quadrilateral u, q, v, p is strictly convex.
        /// </summary>
        private bool TryFlip(int u, int v, out int[] diagonal)
        {
            diagonal = null;
            Tri t1, t2;
            if (!_edges.TryGetValue(Key(u, v), out t1) || !_edges.TryGetValue(Key(v, u), out t2))
                return false;
            int p = Third(t1, u, v), q = Third(t2, v, u);
            // Strict convexity: u must lie right of p→q and v left of it, each by more than the
            // tolerance.
            if (!(Orient(_points[p], _points[q], _points[u]) < -_eps && Orient(_points[p], _points[q], _points[v]) > _eps))
                return false;
            RemoveTriangle(t1);
            RemoveTriangle(t2);
            // Both new triangles stay counterclockwise, since p lies left of u→v and q lies right
            // of it.
            AddTriangle(u, q, p);
            AddTriangle(q, v, p);
            diagonal = new[] { p, q };
            return true;
        }

        /// <summary>
        /// True when u-v and a-b cross at a point inside both.
        /// </summary>
        private bool Crosses(int u, int v, int a, int b)
        {
            // Sharing an endpoint never counts as a crossing, and neither does touching within the
            // tolerance.
            if (u == a || u == b || v == a || v == b)
                return false;
            Vector2 pa = _points[a], pb = _points[b], pu = _points[u], pv = _points[v];
            double o1 = Orient(pa, pb, pu), o2 = Orient(pa, pb, pv);
            double o3 = Orient(pu, pv, pa), o4 = Orient(pu, pv, pb);
            return ((o1 > _eps && o2 < -_eps) || (o1 < -_eps && o2 > _eps))
                && ((o3 > _eps && o4 < -_eps) || (o3 < -_eps && o4 > _eps));
        }

        #endregion

        #region Classification

        private void Classify(bool removeExternalTriangles)
        {
            // Indices from n up are the super-triangle corners; triangles that use one are
            // dropped.
            int n = _points.Count - 3;
            foreach (Tri t in _triangles)
            {
                if (t.Dead || t.V[0] >= n || t.V[1] >= n || t.V[2] >= n)
                    continue;
                // The Triangle holds the graph's own Vertex objects (the first one collected at
                // each location).
                Triangle triangle = new Triangle(_points[t.V[0]], _points[t.V[1]], _points[t.V[2]]);
                // The barycenter is strictly inside the triangle, so it picks the region of the
                // whole triangle.
                Vector2 g = triangle.GetBarycenter();
                if (PlanarGraph.Regions.Count > 0)
                {
                    // The smallest region holding the triangle decides: a hole is a smaller empty
                    // region inside a larger one.
                    PlanarGraph.Region region = null;
                    foreach (PlanarGraph.Region r in PlanarGraph.Regions)
                        if ((region == null || r.Area < region.Area) && r.ContainsPoint(g))
                            region = r;
                    // A triangle in an empty region goes to EmptyTriangulation whatever the flag.
                    // A triangle in no region is kept only when removeExternalTriangles is false.
                    if (region != null && region.IsEmpty)
                        EmptyTriangulation.Add(triangle);
                    else if (region != null || !removeExternalTriangles)
                        Triangulation.Add(triangle);
                }
                else if (!removeExternalTriangles || IsEnclosed(g))
                {
                    Triangulation.Add(triangle);
                }
            }
            // The store is released; the next GenerateCDT rebuilds it.
            _triangles = null;
            _edges = null;
        }

        /// <summary>
        /// Even-odd rule: a ray from p towards +x crosses the segments an odd number of times.
        /// </summary>
        private bool IsEnclosed(Vector2 p)
        {
            bool inside = false;
            foreach (Segment s in PlanarGraph.Segments)
            {
                Vertex a = s.VertexA, b = s.VertexB;
                // The half-open Y test counts a segment once when p's height equals an end
                // point's, and it excludes horizontal segments, so the division never has b.Y
                // equal to a.Y. The right-hand side is the segment's x at height p.Y.
                if ((a.Y > p.Y) != (b.Y > p.Y) && p.X < (b.X - a.X) * (p.Y - a.Y) / (b.Y - a.Y) + a.X)
                    inside = !inside;
            }
            return inside;
        }

        #endregion

        #region Triangle store

        private long Key(int u, int v)
        {
            // The key is unique and directed while u and v are below Count. With Count 10,
            // Key(2,7)=27 and Key(7,2)=72. Keys stay valid only while Count does not change, which
            // holds because Triangulate adds the corners before the first triangle.
            return (long)u * _points.Count + v;
        }

        private void AddTriangle(int a, int b, int c)
        {
            Tri t = new Tri(a, b, c);
            _triangles.Add(t);
            for (int k = 0; k < 3; k++)
                _edges[Key(t.V[k], t.V[(k + 1) % 3])] = t;
        }

        private void RemoveTriangle(Tri t)
        {
            t.Dead = true;
            for (int k = 0; k < 3; k++)
            {
                long key = Key(t.V[k], t.V[(k + 1) % 3]);
                Tri owner;
                // Only keys still pointing at t are removed, so a key already taken by a newer
                // triangle survives.
                if (_edges.TryGetValue(key, out owner) && owner == t)
                    _edges.Remove(key);
            }
        }

        /// <summary>
        /// The triangle across edge k (from vertex k to k+1), or null.
        /// </summary>
        private Tri Neighbour(Tri t, int k)
        {
            Tri nb;
            // The neighbour owns the same edge in the reversed direction.
            return _edges.TryGetValue(Key(t.V[(k + 1) % 3], t.V[k]), out nb) ? nb : null;
        }

        private static int Third(Tri t, int u, int v)
        {
            for (int k = 0; k < 3; k++)
                if (t.V[k] != u && t.V[k] != v)
                    return t.V[k];
            // -1 when t has no vertex other than u and v.
            return -1;
        }

        private static double Orient(Vector2 a, Vector2 b, Vector2 c)
        {
            // Twice the signed area: positive when c lies left of a→b. With a(0,0), b(1,0), c(0,1)
            // the result is 1.
            return (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
        }

        /// <summary>
        /// Positive when d lies inside the circumcircle of the counterclockwise triangle t.
        /// </summary>
        private double InCircle(Tri t, Vector2 d)
        {
            Vector2 a = _points[t.V[0]], b = _points[t.V[1]], c = _points[t.V[2]];
            double adx = a.X - d.X, ady = a.Y - d.Y;
            double bdx = b.X - d.X, bdy = b.Y - d.Y;
            double cdx = c.X - d.X, cdy = c.Y - d.Y;
            double ad = adx * adx + ady * ady, bd = bdx * bdx + bdy * bdy, cd = cdx * cdx + cdy * cdy;
            // The sign reverses for a clockwise t.
            return adx * (bdy * cd - bd * cdy) - ady * (bdx * cd - bd * cdx) + ad * (bdx * cdy - bdy * cdx);
        }

        #endregion
    }
}
