/*
 * Checks the mesher's planar graph and its constrained Delaunay triangulation, saving and loading
 * a graph as XML, and splitting of crossing segments. It also checks the Gauss point sets of the
 * triangular integrator. Square lists four corners counter-clockwise, passing −1 as each vertex's
 * id.
 */
using System;
using System.IO;
using System.Linq;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh;
using GalreTia.Math.Mesh.Components;
using GalreTia.Math.Mesh.Entities;
using Xunit;

namespace Tests.GalreTiaMath
{
    public class MeshTests
    {
        static Vertex[] Square(double x0, double y0, double size) => new[]
        {
            new Vertex(-1, x0, y0), new Vertex(-1, x0 + size, y0), new Vertex(-1, x0 + size, y0 + size), new Vertex(-1, x0, y0 + size)
        };

        [Fact]
        public void PlanarGraphTriangulatedSavedAndLoaded()
        {
            var mesher = new Mesher();
            PlanarGraph graph = mesher.PlanarGraph;
            graph.AddRegion(Square(0, 0, 100));
            // The flagged 20 × 20 region is kept empty. The triangulation covers 10000 − 400 =
            // 9600, and the empty triangulation covers the 400 of the hole.
            graph.AddRegion(Square(40, 40, 20), true);
            Assert.Equal(8, graph.Vertices.Count);
            Assert.Equal(10000.0, graph.Regions[0].Area, 6);
            mesher.GenerateCDT(true);
            Assert.Equal(9600.0, mesher.Triangulation.Sum(t => t.Area), 6);
            Assert.Equal(400.0, mesher.EmptyTriangulation.Sum(t => t.Area), 6);
            Assert.All(mesher.Triangulation, t => Assert.Contains(t.VertexA, graph.Vertices));

            string file = Path.Combine(Path.GetTempPath(), "planargraph_" + Guid.NewGuid() + ".xml");
            try
            {
                graph.SerializeMe(file);
                PlanarGraph loaded = PlanarGraph.DeserializePG(file);
                Assert.Equal(graph.Vertices.Count, loaded.Vertices.Count);
                Assert.Equal(graph.Segments.Count, loaded.Segments.Count);
                // The empty flag and the area of the inner region must survive the round trip.
                Assert.True(loaded.Regions[1].IsEmpty);
                Assert.Equal(400.0, loaded.Regions[1].Area, 6);
                // A tolerance of 0 demands that coordinates come back exactly.
                Assert.True(loaded.Vertices[5].Equals(graph.Vertices[5], 0));
                // References survive: segment ends are the loaded graph's own vertices.
                Assert.Contains(loaded.Segments[0].VertexA, loaded.Vertices);
            }
            finally
            {
                File.Delete(file);
            }
            // Once the file is deleted, loading is expected to return null rather than throw.
            Assert.Null(PlanarGraph.DeserializePG(file));
        }

        [Fact]
        public void MesherForcesASegmentThatDelaunayWouldNotHave()
        {
            // Delaunay joins (5,1)-(5,-1); the segment (0,0)-(10,0) must become an edge instead.
            var mesher = new Mesher();
            var v = new[] { new Vertex(0, 0, 0), new Vertex(1, 10, 0), new Vertex(2, 5, 1), new Vertex(3, 5, -1) };
            mesher.PlanarGraph.Vertices.AddRange(v);
            mesher.PlanarGraph.Segments.Add(new Segment(0, v[0], v[1]));
            mesher.GenerateCDT(false);
            // The forced edge leaves two triangles, one on each side. Each holds both ends of the
            // segment and has a positive area.
            Assert.Equal(2, mesher.Triangulation.Count);
            Assert.All(mesher.Triangulation, t => Assert.True(new[] { t.VertexA, t.VertexB, t.VertexC }.Contains(v[0])
                && new[] { t.VertexA, t.VertexB, t.VertexC }.Contains(v[1]) && t.Area > 0));
        }

        [Fact]
        public void PlanarGraphSplitsCrossingSegments()
        {
            // The diagonals of the 10 × 10 square cross at (5, 5). That point becomes the fifth
            // vertex and splits each segment in two, giving 4 segments.
            var graph = new PlanarGraph { MergingRadius = 0.5 };
            graph.AddSegment(new Vertex(-1, 0, 0), new Vertex(-1, 10, 10));
            graph.AddSegment(new Vertex(-1, 0, 10), new Vertex(-1, 10, 0));
            Assert.Equal(5, graph.Vertices.Count);
            Assert.Equal(4, graph.Segments.Count);
            Assert.True(graph.Vertices[4].Equals(new Vector2(5, 5), 1e-9));
        }

        [Fact]
        public void TriangularIntegratorIntegratesOverTheReferenceTriangle()
        {
            var integrator = new TriangularIntegrator();
            integrator.Load7Points();
            Assert.Equal(7, integrator.GaussPoints.Count);
            // On the triangle (0,0), (1,0), (0,1), the weights sum to its area 1/2 and the
            // integral of r is 1/6. The first entry of F is expected to integrate to 1/6 as well.
            Assert.Equal(0.5, integrator.GaussPoints.Sum(p => p.W), 9);
            Assert.Equal(1.0 / 6, integrator.GaussPoints.Sum(p => p.W * p.r), 9);
            Assert.Equal(1.0 / 6, integrator.GaussPoints.Sum(p => p.W * p.F[0]), 9);
            integrator.Load3Points();
            Assert.Equal(3, integrator.GaussPoints.Count);
            // The three-point set must integrate r² exactly, to 1/12 over the same triangle.
            Assert.Equal(1.0 / 12, integrator.GaussPoints.Sum(p => p.W * p.r * p.r), 9);
            Assert.Equal(-1.0, integrator.GaussPoints[0].D[0, 0]);
        }
    }
}
