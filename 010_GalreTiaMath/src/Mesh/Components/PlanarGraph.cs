/*
 * Builds a two-dimensional planar graph of vertices, segments and closed polygonal regions,
 * snapping any point that lies within MergingRadius of an existing vertex onto that vertex.
 * AddSegment splits the segment set wherever segments touch or cross. The polygon, chain and
 * multi-segment helpers all feed into AddSegment. AddRegion takes a separate path: it inserts
 * self-intersection points, welds vertices and splits segments that pass near vertices before it
 * records a Region. Many lookups use Vertices[v.Index], so each vertex's Index must equal its list
 * position, which IndexateVertices restores. Each Region triangulates itself through its own
 * Mesher so that it can answer point and containment queries.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh.Entities;


namespace GalreTia.Math.Mesh.Components
{
    [Serializable]
    public class PlanarGraph : ICloneable
    {
        /// <summary>
        /// Edges of the graph. AddSegment keeps this list split at touching and crossing points,
        /// while AddRegion and AddRegionWithoutChecks append to it directly with Index -1.
        /// </summary>
        public List<Segment> Segments { get; set; }
        /// <summary>
        /// Each vertex's Index is expected to equal its position in this list, because AddSegment,
        /// AddRegion, RefineBoundary and Clone look vertices up by Index.
        /// </summary>
        public List<Vertex> Vertices { get; set; }
        /// <summary>
        /// simple polygonal closed regions
        /// </summary>
        public List<Region> Regions { get; set; }
        /// <summary>
        /// Shared tolerance used by Region.CheckIfEqual, both for the area difference and for the
        /// per-vertex comparison.
        /// </summary>
        private static double _tol = 0.0005;
        /// <summary>
        /// Distance below which two points count as the same vertex. Segments shorter than this are
        /// rejected. AddSegment also uses its square as the tolerance for touching and crossing.
        /// </summary>
        public double MergingRadius = 5.0;

        public PlanarGraph()
        {
            Segments = new List<Segment>();
            Vertices = new List<Vertex>();
            Regions = new List<Region>();
        }


        /// <summary>
        /// Appends with no snapping and no segment checks. Index is taken from the current count,
        /// so index-equals-position holds only as long as no vertex has been removed before.
        /// </summary>
        public void AddVertex(Vertex p)
        {
            p.Index = Vertices.Count;
            Vertices.Add(p);
        }

        /// <summary>
        /// Inserts the segment pa-pb, reusing any vertex within MergingRadius of either endpoint.
        /// It then cuts the new segment and the segments it meets wherever one touches or crosses
        /// the other. The divisible flag goes onto the new segment and onto every piece later cut
        /// from it.
        /// </summary>
        public void AddSegment(Vertex pa, Vertex pb, bool divisible = true)
        {
            // Example: with radius 5, the segment (0,0)-(3,0) returns here and nothing is added.
            if (pa.Distance(pb) < MergingRadius)
                return;
            // -1 means no nearby vertex has been found yet. The loop stops only once both
            // endpoints have a match, so until then a later nearby vertex can overwrite an earlier
            // match.
            int pia = -1, pib = -1;
            foreach (var v in Vertices)
            {
                if (v.Distance(pa) < MergingRadius)
                {
                    pia = v.Index;
                }
                if (v.Distance(pb) < MergingRadius)
                {
                    pib = v.Index;
                }
                if (pia > -1 && pib > -1)
                {
                    break;
                }
            }
            // The index is the list position this segment will take if it is added.
            Segment ns = new Segment(Segments.Count, null, null);
            ns.Divisible = divisible;
            // An unmatched endpoint is stored as the caller's own Vertex object, and its Index is
            // overwritten.
            if (pia < 0)
            {
                pa.Index = Vertices.Count;
                Vertices.Add(pa);
                ns.VertexA = pa;
            }
            else
            {
                ns.VertexA = Vertices[pia];
            }
            if (pib < 0)
            {
                pb.Index = Vertices.Count;
                Vertices.Add(pb);
                ns.VertexB = pb;
            }
            else
            {
                ns.VertexB = Vertices[pib];
            }

            bool segmentFound = false;

            // A duplicate can only exist when both endpoints snapped to existing vertices. An
            // existing segment joining that pair in either direction means the new one is not
            // added.
            if (pia >= 0 && pib >= 0)
            {
                foreach (var s in Segments)
                {
                    //segment exists
                    if ((s.VertexA.Index == pia && s.VertexB.Index == pib) || (s.VertexA.Index == pib && s.VertexB.Index == pia))
                    {
                        segmentFound = true;
                        break;
                    }
                }
            }
            if (!segmentFound)
            {
                Segments.Add(ns);

                // Pieces cut from the evaluating segment are queued here for a pass of their own.
                // Pieces cut from otherSegment are only appended to Segments, where the current
                // scan still reaches them because the loop bound is read again on each step.
                List<Segment> segmentsToEvaluate = new List<Segment>();
                segmentsToEvaluate.Add(ns);
                // The squared radius is what Contains receives below and what the crossing point
                // is snapped against.
                double squareDistance = MergingRadius * MergingRadius;

                while (segmentsToEvaluate.Count > 0)
                {
                    var evaluatingSegment = segmentsToEvaluate[0];
                    segmentsToEvaluate.RemoveAt(0);

                    // j advances only in some branches. After a cut, the same index is examined
                    // again against the shortened segments. After a removal, the next segment has
                    // shifted into position j.
                    for (int j = 0; j < Segments.Count;)
                    {
                        Segment otherSegment = Segments[j];
                        //segment exists
                        if ((evaluatingSegment.VertexA.Index == otherSegment.VertexA.Index
                            && evaluatingSegment.VertexB.Index == otherSegment.VertexB.Index)
                        || (evaluatingSegment.VertexA.Index == otherSegment.VertexB.Index
                            && evaluatingSegment.VertexB.Index == otherSegment.VertexA.Index))
                        {
                            // The evaluating segment is itself in the list and must be skipped
                            // here, not removed.
                            if (evaluatingSegment != otherSegment)
                            {
                                Segments.RemoveAt(j);
                            }
                            else
                            {
                                j++;
                            }
                        }
                        else
                        {
                            // otherSegment passes through the evaluating segment's start, so
                            // otherSegment is cut there. Its first half stays in place, and its
                            // second half is appended carrying otherSegment's divisible flag.
                            // Example: other is (0,0)-(10,0) and the evaluating segment starts at
                            // (4,0); other becomes (0,0)-(4,0) and (4,0)-(10,0) is added.
                            if (otherSegment.Contains(evaluatingSegment.VertexA, false, squareDistance))
                            {
                                Segment newSplittedSegment = new Segment(Segments.Count, evaluatingSegment.VertexA, otherSegment.VertexB);
                                newSplittedSegment.Divisible = otherSegment.Divisible;
                                Segments.Add(newSplittedSegment);
                                otherSegment.VertexB = evaluatingSegment.VertexA;
                            }
                            else if (otherSegment.Contains(evaluatingSegment.VertexB, false, squareDistance))
                            {
                                Segment newSplittedSegment = new Segment(Segments.Count, evaluatingSegment.VertexB, otherSegment.VertexB);
                                newSplittedSegment.Divisible = otherSegment.Divisible;
                                Segments.Add(newSplittedSegment);
                                otherSegment.VertexB = evaluatingSegment.VertexB;
                            }
                            else if (evaluatingSegment.Contains(otherSegment.VertexA, false, squareDistance))
                            {
                                Segment newSplittedSegment = new Segment(Segments.Count, otherSegment.VertexA, evaluatingSegment.VertexB);
                                newSplittedSegment.Divisible = evaluatingSegment.Divisible;
                                Segments.Add(newSplittedSegment);
                                segmentsToEvaluate.Add(newSplittedSegment);
                                evaluatingSegment.VertexB = otherSegment.VertexA;
                            }
                            else if (evaluatingSegment.Contains(otherSegment.VertexB, false, squareDistance))
                            {
                                Segment newSplittedSegment = new Segment(Segments.Count, otherSegment.VertexB, evaluatingSegment.VertexB);
                                newSplittedSegment.Divisible = evaluatingSegment.Divisible;
                                Segments.Add(newSplittedSegment);
                                segmentsToEvaluate.Add(newSplittedSegment);
                                evaluatingSegment.VertexB = otherSegment.VertexB;
                            }
                            else
                            {
                                // Segments sharing an endpoint are not tested for crossing,
                                // because they already meet at that vertex.
                                bool areConnected = evaluatingSegment.VertexA.Index == otherSegment.VertexA.Index
                                                        || evaluatingSegment.VertexB.Index == otherSegment.VertexB.Index
                                                        || evaluatingSegment.VertexA.Index == otherSegment.VertexB.Index
                                                        || evaluatingSegment.VertexB.Index == otherSegment.VertexA.Index;
                                Vertex intersection = null;
                                if (!areConnected && evaluatingSegment.CrossesSegment(otherSegment, out intersection, 1e-5))
                                {
                                    // The crossing point snaps to the first vertex within
                                    // MergingRadius. If there is none, it becomes a new vertex
                                    // with the next index.
                                    bool intersectionFound = false;
                                    foreach (var v in Vertices)
                                    {
                                        double dx = v.X - intersection.X;
                                        double dy = v.Y - intersection.Y;
                                        if (dx * dx + dy * dy < squareDistance)
                                        {
                                            intersectionFound = true;
                                            intersection = v;
                                            break;
                                        }
                                    }
                                    if (!intersectionFound)
                                    {
                                        intersection.Index = Vertices.Count;
                                        Vertices.Add(intersection);
                                    }
                                    //create segments, append the new to evaluate list
                                    Segment segmentEC = new Segment(Segments.Count, intersection, evaluatingSegment.VertexB);
                                    segmentEC.Divisible = evaluatingSegment.Divisible;
                                    segmentsToEvaluate.Add(segmentEC);
                                    Segments.Add(segmentEC);
                                    evaluatingSegment.VertexB = intersection;

                                    Segment segmentFB = new Segment(Segments.Count, intersection, otherSegment.VertexB);
                                    segmentFB.Divisible = otherSegment.Divisible;
                                    Segments.Add(segmentFB);
                                    otherSegment.VertexB = intersection;

                                    j++;

                                }
                                else
                                {
                                    j++;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits pa-pb into div equal pieces and adds each through AddSegment. Pieces shorter than
        /// MergingRadius are therefore dropped, and the shared points between pieces weld into one
        /// vertex. Example: pa (0,0), pb (100,0) and div 10 give ten 10-unit pieces. A div below 1
        /// adds nothing.
        /// </summary>
        public void AddMultipleSegments(Vertex pa, Vertex pb, int div = 10, bool divisible = true)
        {
            Vector2 dir = new Vector2(pb.X - pa.X, pb.Y - pa.Y);
            for (int i = 0; i < div; i++)
            {
                double tstart = (double)i / (double)div;
                double tend = (double)(i + 1) / (double)div;
                Vertex pia = new Vertex(-1, pa.X + tstart * dir.X, pa.Y + tstart * dir.Y);
                Vertex pib = new Vertex(-1, pa.X + tend * dir.X, pa.Y + tend * dir.Y);
                AddSegment(pia, pib, divisible);
            }
        }
        /// <summary>
        /// decides the division according to spacing
        /// </summary>
        public void AddMultipleSegments(Vertex pa, Vertex pb, bool divisible = true, double spacing = 10.0)
        {
            // The piece count is the length divided by spacing, truncated and at least 1. Pieces
            // are therefore at least spacing long, unless the whole segment is shorter. Example:
            // length 35 with spacing 10 gives 3 pieces of about 11.67, and length 5 gives one
            // piece.
            Vector2 dir = new Vector2(pb.X - pa.X, pb.Y - pa.Y);
            int div = (int)System.Math.Max(dir.Norm / spacing, 1);
            for (int i = 0; i < div; i++)
            {
                double tstart = (double)i / (double)div;
                double tend = (double)(i + 1) / (double)div;
                Vertex pia = new Vertex(-1, pa.X + tstart * dir.X, pa.Y + tstart * dir.Y);
                Vertex pib = new Vertex(-1, pa.X + tend * dir.X, pa.Y + tend * dir.Y);
                AddSegment(pia, pib, divisible);
            }
        }

        /// <summary>
        /// Adds each consecutive edge, then a closing edge running from polygon[0] toward the last
        /// vertex. Every edge is subdivided by maxSpacing as in AddMultipleSegments and passes
        /// through AddSegment's welding and splitting.
        /// </summary>
        public void AddPolygon(Vertex[] polygon, bool divisible = true, double maxSpacing = 100.0)
        {
            if (polygon.Length > 1)
            {
                for (int i = 0; i < polygon.Length - 1; i++)
                {
                    AddMultipleSegments(polygon[i], polygon[i + 1], divisible, maxSpacing);
                }
                AddMultipleSegments(polygon[0], polygon[polygon.Length - 1], divisible, maxSpacing);
            }
        }
        /// <summary>
        /// Adds polygon, use only if neither segments exist nor if region could exist.
        /// </summary>
        public void AddPolygon(List<Vertex> polygon, bool divisible = true, double maxSpacing = 100.0)
        {
            // Uses the same edge order and closing edge as the array overload.
            if (polygon.Count > 1)
            {
                for (int i = 0; i < polygon.Count - 1; i++)
                {
                    AddMultipleSegments(polygon[i], polygon[i + 1], divisible, maxSpacing);
                }
                AddMultipleSegments(polygon[0], polygon[polygon.Count - 1], divisible, maxSpacing);
            }
        }

        /// <summary>
        /// Adds an open chain: only the consecutive edges, with no edge back to the start.
        /// </summary>
        public void AddChain(List<Vertex> vertexChain, bool divisible = true, double maxSpacing = 100.0)
        {
            if (vertexChain.Count > 1)
            {
                for (int i = 0; i < vertexChain.Count - 1; i++)
                {
                    AddMultipleSegments(vertexChain[i], vertexChain[i + 1], divisible, maxSpacing);
                }
            }
        }
        /// <summary>
        /// Array form of AddChain. Note that maxSpacing comes before divisible in its parameter
        /// list.
        /// </summary>
        public void AddChain(Vertex[] vertexChain, double maxSpacing = 100.0, bool divisible = true)
        {
            if (vertexChain.Length > 1)
            {
                for (int i = 0; i < vertexChain.Length - 1; i++)
                {
                    AddMultipleSegments(vertexChain[i], vertexChain[i + 1], divisible, maxSpacing);
                }
            }
        }

        /// <summary>
        /// Appends the polygon as fresh vertices and segments, with no snapping, duplicate removal
        /// or splitting against the existing graph, then records it as a region. Fewer than three
        /// points adds nothing. The new segments carry Index -1.
        /// </summary>
        public void AddRegionWithoutChecks(List<Vertex> polygon, bool empty = false)
        {
            if (polygon.Count < 3)
                return;

            List<Vertex> newPolygonVertices = new List<Vertex>();
            Vertex last = null;
            // Position of the first new vertex, used to close the loop back from the last one.
            int firstIndex = Vertices.Count;
            for (int i = 0; i < polygon.Count; i++)
            {
                Vertex nv = new Vertex(Vertices.Count, polygon[i].X, polygon[i].Y);
                Vertices.Add(nv);
                newPolygonVertices.Add(nv);

                if (last != null)//create segment
                {
                    Segments.Add(new Segment(-1, last, nv));
                }
                last = nv;
            }
            Segments.Add(new Segment(-1, Vertices[firstIndex], last));

            Region nreg = new Region(newPolygonVertices);
            nreg.IsEmpty = empty;
            Regions.Add(nreg);
        }
        /// <summary>
        /// Array form: copies the array into a list and delegates.
        /// </summary>
        public void AddRegionWithoutChecks(Vertex[] polygon, bool empty = false)
        {
            List<Vertex> listPolygon = new List<Vertex>(polygon);
            AddRegionWithoutChecks(listPolygon, empty);
        }

        /// <summary>
        /// Adds a closed polygon as a region while keeping the graph consistent. Self-crossings
        /// become vertices, and points weld to existing vertices within MergingRadius. Segments
        /// that pass near any vertex are split there, and repeated segments are removed. The
        /// caller's list is modified in place when crossing points are inserted. Fewer than two
        /// points adds nothing.
        /// </summary>
        public void AddRegion(List<Vertex> polygon, bool empty = false)
        {
            if (polygon.Count < 2)
                return;
            // Maps an edge index to the crossing points found on that edge. InverseSort keeps the
            // keys in descending order, so inserts into polygon happen at higher positions first
            // and the lower edge indices stay valid.
            SortedDictionary<int, List<Vector2>> cvertices = new SortedDictionary<int, List<Vector2>>(new InverseSort());
            List<Vertex> cpolygon = new List<Vertex>(polygon);
            // cpolygon is closed by repeating the first point, unless the last point already lies
            // within MergingRadius of it.
            if (cpolygon[0].Distance(cpolygon[cpolygon.Count - 1]) > MergingRadius)
                cpolygon.Add(cpolygon[0]);//append first 
            for (int i = 0; i < cpolygon.Count - 1; i++)
            {
                Vector2 p11 = cpolygon[i];
                Vector2 p12 = cpolygon[i + 1];
                // Only non-adjacent edge pairs are tested: j starts two past i. The first edge
                // paired with the last edge is skipped, because those two meet at the start point.
                for (int j = i + 2; j < cpolygon.Count - 1; j++)
                {
                    if (i == 0 && j == cpolygon.Count - 2)
                        continue;
                    Vector2 p21 = cpolygon[j];
                    Vector2 p22 = cpolygon[j + 1];
                    Vector2 intersection = Vector2.Intersection(p11, p12, p21, p22);
                    if (intersection != null)
                    {
                        // A crossing is recorded on an edge only if it lies farther than
                        // MergingRadius from both endpoints of that edge. A crossing near an
                        // endpoint would weld onto that endpoint later anyway.
                        if (p11.Distance(intersection) > MergingRadius && p12.Distance(intersection) > MergingRadius)
                        {
                            if (cvertices.ContainsKey(i))
                            {
                                cvertices[i].Add(intersection);
                            }
                            else
                            {
                                cvertices.Add(i, new List<Vector2>() { intersection });
                            }
                        }
                        if (p21.Distance(intersection) > MergingRadius && p22.Distance(intersection) > MergingRadius)
                        {
                            if (cvertices.ContainsKey(j))
                            {
                                cvertices[j].Add(intersection);
                            }
                            else
                            {
                                cvertices.Add(j, new List<Vector2>() { intersection });
                            }
                        }
                    }
                }
            }
            // The crossings on each edge are sorted by distance from the edge's start and inserted
            // right after that start. A point is skipped when it lies within MergingRadius of the
            // previous point in the sorted list. Example: on edge 2 with crossings 30 and 10 units
            // from polygon[2], the 10-unit point goes to position 3 and the 30-unit point to
            // position 4.
            foreach (var entry in cvertices)
            {
                Comparison<Vector2> comparer = new Comparison<Vector2>(
                                                        (Vector2 a, Vector2 b) =>
                                                        {
                                                            Vector2 vitx = polygon[entry.Key];
                                                            double vdista = a.Distance(vitx);
                                                            double vdistb = b.Distance(vitx);
                                                            if (vdista < vdistb)
                                                                return -1;
                                                            if (vdista > vdistb)
                                                                return 1;
                                                            return 0;
                                                        });
                entry.Value.Sort(comparer);
                Vector2 last = polygon[entry.Key];
                int inserted = 0;
                foreach (var p in entry.Value)
                {
                    if (last.Distance(p) > MergingRadius)
                    {
                        // The index given here is not used. Every polygon point gets its graph
                        // vertex, and its index, in the welding loop below.
                        polygon.Insert(entry.Key + 1 + inserted, new Vertex(0, p));
                        inserted++;
                    }
                    last = p;
                }
            }

            // Welds each point to the first existing vertex within MergingRadius, or appends a new
            // vertex. polyVertices collects the outline and skips a reused vertex that equals the
            // previous entry.
            List<Vertex> polyVertices = new List<Vertex>();
            int firstIndex = -1;
            int currentIndex = -1;
            int vertexIndex = -1;
            for (int i = 0; i < polygon.Count; i++)
            {
                bool repeated = false;
                vertexIndex = Vertices.Count;
                for (int j = 0; j < Vertices.Count; j++)
                {
                    Vertex v = Vertices[j];
                    if (polygon[i].Distance(v) < MergingRadius)
                    {
                        repeated = true;
                        vertexIndex = v.Index;
                        break;
                    }
                }
                if (!repeated)
                {
                    Vertex nv = new Vertex(Vertices.Count, polygon[i].X, polygon[i].Y);
                    Vertices.Add(nv);
                    polyVertices.Add(nv);
                }
                else if (polyVertices.Count < 1)
                {
                    polyVertices.Add(Vertices[vertexIndex]);
                }
                else if (polyVertices[polyVertices.Count - 1].Index != Vertices[vertexIndex].Index)
                {
                    polyVertices.Add(Vertices[vertexIndex]);
                }

                // A segment joins the previous point's vertex to this point's vertex only when the
                // two differ, so welded repeats create no zero-length segment.
                if (i > 0 && Vertices[currentIndex].Index != Vertices[vertexIndex].Index)
                    Segments.Add(new Segment(-1, Vertices[currentIndex], Vertices[vertexIndex]));//create segment

                if (i == 0)
                    firstIndex = vertexIndex;

                currentIndex = vertexIndex;
            }
            // vertexIndex holds the last point's vertex. The loop is closed here unless the
            // polygon already ended on its starting vertex.
            if (Vertices[firstIndex].Index != Vertices[vertexIndex].Index)//only if not looped into starting point
                Segments.Add(new Segment(-1, Vertices[firstIndex], Vertices[vertexIndex]));
            // A polygon that returned to its start would list that vertex twice. The repeat is
            // dropped because Region closes the loop itself.
            if (polyVertices.Count > 0 && polyVertices[0].Index == polyVertices[polyVertices.Count - 1].Index)
                polyVertices.RemoveAt(polyVertices.Count - 1);

            // The region is built before the splitting and deduplication below, so it reflects the
            // outline as welded up to this point.
            Region nreg = new Region(polyVertices);
            nreg.IsEmpty = empty;
            Regions.Add(nreg);

            // Stack of segments to test against every vertex that is not one of their endpoints.
            // When SplitBy returns true for v, the segment is shortened to end at v and a new
            // segment from the old end to v is added. Both go back on the stack so that each piece
            // is tested again.
            List<Segment> _segments = new List<Segment>(Segments);
            while (_segments.Count > 0)
            {
                Segment segment = _segments[_segments.Count - 1];
                _segments.RemoveAt(_segments.Count - 1);
                foreach (var v in Vertices)
                {
                    if (segment.VertexA.Index != v.Index && segment.VertexB.Index != v.Index)
                    {
                        if (segment.SplitBy(v, MergingRadius))
                        {
                            // a===v===c
                            Vertex c = segment.VertexB;
                            Segment s1 = new Segment(-1, c, v);
                            segment.VertexB = v;
                            Segments.Add(s1);
                            _segments.Add(segment);
                            _segments.Add(s1);
                        }
                    }
                }
            }

            // Removes repeated segments. The _j counter stops advancing once it reaches i, so each
            // segment is compared only with the segments before it. The first copy of a vertex
            // pair, in either direction, is kept and later copies are dropped.
            for (int i = 0; i < Segments.Count;)
            {
                Segment s1 = Segments[i];
                bool repeated = false;
                int _j = 0;
                foreach (Segment s2 in Segments)
                {
                    if (i != _j)
                    {
                        if ((s1.VertexA.Index == s2.VertexA.Index && s1.VertexB.Index == s2.VertexB.Index)
                        || (s1.VertexA.Index == s2.VertexB.Index && s1.VertexB.Index == s2.VertexA.Index))
                        {
                            repeated = true;
                            break;
                        }
                        _j++;
                    }
                }
                if (repeated)
                {
                    Segments.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Array form. The array is copied into a new list, so unlike the list overload it is not
        /// modified.
        /// </summary>
        public void AddRegion(Vertex[] polygon, bool empty = false)
        {
            List<Vertex> listPolygon = new List<Vertex>(polygon);
            AddRegion(listPolygon, empty);
        }

        /// <summary>
        /// Rebuilds Segments, cutting each segment into floor(length / maximumSpacing) equal pieces
        /// when that count exceeds one; other segments are kept as they are. Example: length 50
        /// with spacing 20 gives two 25-unit pieces and one new vertex, while length 39 stays
        /// whole. New pieces get Index -1, and new vertices are not welded to existing ones.
        /// </summary>
        public void RefineBoundary(double maximumSpacing = 20.0)
        {
            List<Segment> currentSegments = new List<Segment>(Segments);
            Segments.Clear();
            while (currentSegments.Count > 0)
            {
                Segment segment = currentSegments[0];
                currentSegments.RemoveAt(0);

                List<Segment> meshedSegment = null;
                int divisions = (int)System.Math.Max(segment.Length / maximumSpacing, 1);
                if (divisions > 1)
                {
                    int originID = segment.VertexA.Index;
                    int targetID = segment.VertexB.Index;
                    meshedSegment = new List<Segment>();
                    Vertex a = null;
                    Vertex b = null;
                    // Each piece after the first starts at the vertex added in the previous step,
                    // read as the last element of Vertices. The final piece ends at the original
                    // target, so the chain stays connected.
                    for (int j = 0; j < divisions; j++)
                    {
                        if (j == 0)
                        {
                            a = Vertices[originID];
                        }
                        else
                        {
                            a = Vertices[Vertices.Count - 1];
                        }

                        if (j == divisions - 1)
                        {
                            b = Vertices[targetID];
                        }
                        else
                        {
                            // t is a distance along the segment, the fraction times the length,
                            // stepped along Direction from VertexA.
                            double t = (double)(j + 1) / (double)divisions * segment.Length;
                            b = new Vertex(
                                    Vertices.Count,
                                    segment.VertexA.X + t * segment.Direction.X,
                                    segment.VertexA.Y + t * segment.Direction.Y
                                );
                            Vertices.Add(b);
                        }
                        meshedSegment.Add(new Segment(-1, a, b));
                    }
                    Segments.AddRange(meshedSegment);
                }
                else
                {
                    Segments.Add(segment);
                }
            }
        }

        /// <summary>
        /// Restores the rule that each vertex's Index equals its list position, which the index
        /// lookups elsewhere depend on. Segments hold the Vertex objects themselves, so their
        /// endpoint indices follow the renumbering.
        /// </summary>
        public void IndexateVertices()
        {
            int i = 0;
            foreach (var v in Vertices)
            {
                v.Index = i;
                i++;
            }
        }
        /// <summary>
        /// Requires at least one vertex, because both corners start as copies of Vertices[0]. The
        /// outputs are new vertices with Index 0.
        /// </summary>
        public void BoundingBox(out Vertex min, out Vertex max)
        {
            min = new Vertex(0, Vertices[0]);
            max = new Vertex(0, Vertices[0]);
            foreach (var v in Vertices)
            {
                if (v.X > max.X)
                    max.X = v.X;
                if (v.X < min.X)
                    min.X = v.X;
                if (v.Y > max.Y)
                    max.Y = v.Y;
                if (v.Y < min.Y)
                    min.Y = v.Y;
            }
        }

        /// <summary>
        /// Orders integers from largest to smallest, for the crossing map in AddRegion.
        /// </summary>
        class InverseSort : IComparer<int>
        {
            public int Compare(int a, int b)
            {
                return b.CompareTo(a);
            }
        }

        /// <summary>
        /// preserveObjectReferences is true, so a vertex shared by several segments is written once
        /// and is read back as one shared object. The object graph size is not limited.
        /// </summary>
        private static DataContractSerializer CreateSerializer()
        {
            return new DataContractSerializer(typeof(PlanarGraph), null, int.MaxValue, false, true, null);
        }

        /// <summary>
        /// Writes the whole graph to filePath, replacing any existing file.
        /// </summary>
        public void SerializeMe(string filePath)
        {
            Stream st = new FileStream(filePath, FileMode.Create);
            DataContractSerializer serializer = CreateSerializer();
            serializer.WriteObject(st, this);
            st.Close();
        }

        /// <summary>
        /// Returns null when the file does not exist, instead of throwing.
        /// </summary>
        public static PlanarGraph DeserializePG(string filePath)
        {
            if (File.Exists(filePath))
            {
                Stream st = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                DataContractSerializer serializer = CreateSerializer();
                PlanarGraph pg = (PlanarGraph)serializer.ReadObject(st);
                st.Close();
                return pg;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Empties all three lists; MergingRadius keeps its value.
        /// </summary>
        public void Clear()
        {
            Segments.Clear();
            Vertices.Clear();
            Regions.Clear();
        }
        /// <summary>
        /// Copies the vertices in order, then rebuilds each segment from those copies by looking up
        /// its endpoints' Index, so indices must match positions (see IndexateVertices). Cloned
        /// segments get new indices by position. Regions are cloned through Region.Clone, which
        /// triangulates them again.
        /// </summary>
        public object Clone()
        {
            PlanarGraph clone = new PlanarGraph();
            foreach (var v in Vertices)
            {
                clone.Vertices.Add(v.Clone() as Vertex);
            }
            foreach (var s in Segments)
            {
                clone.Segments.Add(new Segment(clone.Segments.Count, clone.Vertices[s.VertexA.Index], clone.Vertices[s.VertexB.Index]));
            }
            foreach (var r in Regions)
            {
                clone.Regions.Add(r.Clone() as Region);
            }
            return clone;
        }

        /// <summary>
        /// simple polygonal region
        /// </summary>
        [Serializable]
        public class Region : ICloneable
        {
            /// <summary>
            /// Sum of the triangle areas, computed once in the constructor.
            /// </summary>
            private double _area = 0;
            public List<Vertex> Vertices { get; set; }
            public List<Segment> Segments { get; set; }
            public List<Triangle> Triangulation { get; set; }
            public List<Triangle> EmptyTriangulation { get; set; }
            /// <summary>
            /// Indices of other regions recorded as inside this one. ContainsRegion reads it; this
            /// class only initialises it.
            /// </summary>
            public List<int> InnerRegionsIndices { get; set; }
            public int Index { get; set; }
            public double Area { get { return _area; } }
            public bool IsEmpty { get; set; }

            /// <summary>
            /// Triangulates the outline with its own Mesher. The region's Vertices and Segments are
            /// that mesher's planar-graph lists, so filling them feeds GenerateCDT directly.
            /// </summary>
            public Region(List<Vertex> polygon)//Assumes non intersecting polygon
            {

                Mesher subMesher = new Mesher();
                var subPG = subMesher.PlanarGraph;
                Vertices = subPG.Vertices;
                Segments = subPG.Segments;

                // Maps a source vertex Index to the position of its clone. A point listed twice
                // therefore appends the same clone object again instead of a second copy.
                Dictionary<int, int> srcIndices = new Dictionary<int, int>();

                for (int i = 0; i < polygon.Count; i++)
                {
                    int si = polygon[i].Index;
                    if (srcIndices.ContainsKey(si))
                    {
                        Vertices.Add(Vertices[srcIndices[si]]);
                    }
                    else
                    {
                        Vertices.Add(polygon[i].Clone() as Vertex);
                        Vertices[i].Index = i;
                        srcIndices.Add(si, i);
                    }
                }
                // Joins consecutive vertices and closes the loop from the last vertex back to the
                // first.
                for (int i = 0; i < Vertices.Count - 1; i++)
                {
                    Segments.Add(new Segment(-1, Vertices[i], Vertices[i + 1]));
                }
                Segments.Add(new Segment(-1, Vertices[Vertices.Count - 1], Vertices[0]));

                subMesher.GenerateCDT(true);
                Triangulation = subMesher.Triangulation;
                EmptyTriangulation = subMesher.EmptyTriangulation;
                InnerRegionsIndices = new List<int>();
                foreach (var t in Triangulation)
                {
                    _area += t.Area;
                }
            }

            /// <summary>
            /// Tests the triangle's barycenter against each triangle of this region with tolerance
            /// 1e-6, stopping at the first hit.
            /// </summary>
            public bool ContainsTriangle(Triangle t)
            {
                bool contains = false;
                Vector2 tcenter = t.GetBarycenter();
                foreach (var r in Triangulation)
                {
                    contains = r.Contains(tcenter, 1e-6);
                    if (contains)
                        break;
                }
                return contains;
            }
            /// <summary>
            /// A point is inside when any triangle of the triangulation contains it.
            /// </summary>
            public bool ContainsPoint(Vector2 p)
            {
                return Triangulation.Exists(t => t.Contains(p));
            }
            public bool ContainsRegion(int index)
            {
                return InnerRegionsIndices.Exists(rindex => rindex == index);
            }

            /// <summary>
            /// Decides whether otherRegion lies inside this one in four steps. Its first vertex
            /// must be in this region, and it may not have a larger area. An equal twin counts only
            /// when the twin is not empty. The barycenter of its first triangle must also be
            /// inside.
            /// </summary>
            public bool CheckIfInside(Region otherRegion)
            {
                bool contains = Index != otherRegion.Index
                                && otherRegion.Vertices != null
                                && otherRegion.Vertices.Count > 0
                                && ContainsPoint(otherRegion.Vertices[0]);

                if (contains && otherRegion.Area > Area)
                {
                    contains = false;
                }

                if (contains && CheckIfEqual(otherRegion))
                {
                    contains = !otherRegion.IsEmpty;//else, an empty twin region is included
                }

                if (contains
                    && otherRegion.Triangulation != null
                    && otherRegion.Triangulation.Count > 0
                    && !ContainsPoint(otherRegion.Triangulation[0].GetBarycenter()))
                    contains = false;

                return contains;
            }

            /// <summary>
            /// Equal means the same vertex count, areas within _tol, and each vertex of this region
            /// matching some vertex of the other within _tol, in any order. Example: two identical
            /// squares listed from different starting corners compare equal.
            /// </summary>
            public bool CheckIfEqual(Region otherRegion)
            {
                bool isEqual = Vertices.Count == otherRegion.Vertices.Count
                                && System.Math.Abs(Area - otherRegion.Area) < _tol;

                for (int i = 0; isEqual && i < Vertices.Count; i++)
                {
                    isEqual = false;
                    for (int j = 0; !isEqual && j < Vertices.Count; j++)
                    {
                        isEqual = Vertices[i].Equals(otherRegion.Vertices[j], _tol);
                    }
                }
                return isEqual;
            }

            /// <summary>
            /// Rotates each vertex about the origin by angle, in radians, then shifts it by cx+dx
            /// and cy+dy, keeping its Index. Example: angle π/2, vertex (1,0), cx=cy=0, dx=2 and
            /// dy=0 give about (2,1).
            /// </summary>
            public List<Vertex> VerticesTranslation(double angle, double cx, double cy, double dx, double dy)
            {
                List<Vertex> newVertices = new List<Vertex>();

                foreach (var v in Vertices)
                {
                    newVertices.Add(new Vertex(v.Index,
                                                System.Math.Cos(angle) * (v.X - 0) - System.Math.Sin(angle) * (v.Y - 0) + cx + dx,
                                                System.Math.Sin(angle) * (v.X - 0) + System.Math.Cos(angle) * (v.Y - 0) + cy + dy
                                                ));
                }
                return newVertices;
            }

            /// <summary>
            /// Builds a new region from the current vertices, which runs the triangulation again.
            /// Only IsEmpty is copied, so Index and InnerRegionsIndices start fresh.
            /// </summary>
            public object Clone()
            {
                return new Region(Vertices) { IsEmpty = IsEmpty };
            }
        }

    }
}
