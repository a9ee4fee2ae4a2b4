/*
 * Exercises the geometry types against hand-computed values: a quadratic Bezier curve,
 * axis-aligned and oriented bounding boxes, and plane, ray and triangle intersections. It also
 * covers polygon boolean operations and widening, point and polygon relations, the section
 * properties of a rectangle, and filleted corners. Rect lists a rectangle's corners
 * counter-clockwise from the lower left, which the area, orientation and fillet expectations
 * depend on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.Math.Geometry;
using GalreTia.Math.LinAlg;
using Xunit;

namespace Tests.GalreTiaMath
{
    public class GeometryTests
    {
        static Polygon2D Rect(double x0, double y0, double x1, double y1) =>
            new Polygon2D(new List<Vector2> { new Vector2(x0, y0), new Vector2(x1, y0), new Vector2(x1, y1), new Vector2(x0, y1) });

        [Fact]
        public void BezierCurvePointLengthSplitAndFillet()
        {
            var curve = new BezierCurve<Vector2>(new Vector2(0, 0), new Vector2(1, 2), new Vector2(2, 0));
            Vector2 mid = curve.IntermediatePoint(0.5);
            // At t = 0.5 a quadratic Bezier point is 0.25·P0 + 0.5·P1 + 0.25·P2, which gives (1,
            // 1).
            Assert.Equal(1.0, mid.X, 12);
            Assert.Equal(1.0, mid.Y, 12);
            // Exact length of y = x(2 - x) over [0, 2] is 2.957886; the chord sum stays just below.
            Assert.InRange(curve.Length, 2.95, 2.957886);
            BezierCurve<Vector2>[] parts = curve.Split(0.5);
            Assert.True(parts[0][2].Equals(mid, 1e-12) && parts[1][0].Equals(mid, 1e-12));
            // Splitting at 0.5 puts the first half's middle control point at the midpoint of P0
            // and P1, which is (0.5, 1).
            Assert.True(parts[0][1].Equals(new Vector2(0.5, 1), 1e-12));
            var fillet = BezierCurve<Vector2>.CreateFillet(new Vector2(0, 10), new Vector2(0, 0), new Vector2(10, 0), 1.0);
            // The fillet at the corner (0, 0) between the two edges is a four-point curve. Its
            // ends are the points at distance 1 from the corner along each edge.
            Assert.True(fillet[0].Equals(new Vector2(0, 1), 1e-12) && fillet[3].Equals(new Vector2(1, 0), 1e-12));
            Assert.Equal(0.3447, fillet.IntermediatePoint(0.5).X, 4);
        }

        [Fact]
        public void BoundingBoxAndOrientedBoundingBox()
        {
            var points = new List<Vector3> { new Vector3(0, 0, 0), new Vector3(1, 1, 0), new Vector3(0, 2, 1), new Vector3(-1, 1, 1) };
            var box = new BoundingBox<Vector3>(points);
            // A tolerance of 0 works because the expected extremes are coordinates taken straight
            // from the input points.
            Assert.True(box.MinValues.Equals(new Vector3(-1, 0, 0), 0) && box.MaxValues.Equals(new Vector3(1, 2, 1), 0));
            Assert.True(box.Center.Equals(new Vector3(0, 1, 0.5), 1e-12) && box.Size.Equals(new Vector3(2, 2, 1), 1e-12));
            box.Translate(new Vector3(1, 1, 1));
            // Translate moves the whole box, so the centre shifts by (1, 1, 1) from (0, 1, 0.5).
            Assert.True(box.Center.Equals(new Vector3(1, 2, 1.5), 1e-12));
            // The points form a square turned by 45 degrees: in its own axes it is sqrt(2) wide.
            double s = System.Math.Sqrt(0.5);
            var obb = new OrientedBoundingBox3D(new Vector3(s, s, 0), new Vector3(-s, s, 0), new Vector3(0, 0, 1), points);
            // Projected on (s, s, 0) the points give 0, √2, √2, 0, and on (−s, s, 0) they give 0,
            // 0, √2, √2. The z values are 0, 0, 1, 1, hence the size is √2 × √2 × 1.
            Assert.True(obb.Size.Equals(new Vector3(System.Math.Sqrt(2), System.Math.Sqrt(2), 1), 1e-12));
            Assert.True(obb.Center.Equals(new Vector3(0, 1, 0.5), 1e-12));
            // The expected point is the corner at the largest projection on all three axes: √2·(s,
            // s, 0) + √2·(−s, s, 0) + (0, 0, 1) = (0, 2, 1).
            Assert.True(obb.FrontSideTopRightPoint.Equals(new Vector3(0, 2, 1), 1e-12));
            Plane top = obb.GetPlane(OrientedBoundingBoxSide.Top);
            // The sign of the normal is not fixed here, so only its size along z is checked.
            Assert.Equal(1.0, System.Math.Abs(top.Normal.Z), 12);
        }

        [Fact]
        public void PlaneRayAndTriangleIntersections()
        {
            var plane = new Plane(new Vector3(0, 0, 1), new Vector3(0, 0, 1));
            // The plane is z = 1. The ray starts at z = 5 with direction (0, 0, −2), so it reaches
            // the plane at parameter 2, at (1, 2, 1).
            Assert.True(plane.TryGetIntersectionPoint(new Ray(new Vector3(1, 2, 5), new Vector3(0, 0, -2)), out Vector3 hit));
            Assert.True(hit.Equals(new Vector3(1, 2, 1), 1e-12));
            // Pointing along +z, the ray moves away from the plane and never meets it.
            Assert.False(plane.TryGetIntersectionPoint(new Ray(new Vector3(1, 2, 5), new Vector3(0, 0, 1)), out hit));
            // The segment stops at z = 0.5, short of the plane, so it has no hit even though its
            // line would have one.
            Assert.False(plane.TryGetIntersectionPoint(new LineSegment3D(new Vector3(0, 0, 0), new Vector3(0, 0, 0.5)), out hit));
            Assert.True(plane.TryGetIntersectionPoint(new LineSegment3D(new Vector3(0, 0, 0), new Vector3(0, 0, 2)), out hit));
            Assert.Equal(1.0, hit.Z, 12);
            var triangle = new Triangle3D(new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0));
            // The point (0.2, 0.2) satisfies x + y ≤ 1 and lies inside the triangle; (2, 2) fails
            // that test and is missed.
            Assert.True(triangle.TryGetIntersectionPoint(new Ray(new Vector3(0.2, 0.2, 1), new Vector3(0, 0, -1)), out hit));
            Assert.True(hit.Equals(new Vector3(0.2, 0.2, 0), 1e-12));
            Assert.False(triangle.TryGetIntersectionPoint(new Ray(new Vector3(2, 2, 1), new Vector3(0, 0, -1)), out hit));
            // The legs are both 1, so the area is 1·1/2.
            Assert.Equal(0.5, triangle.Area, 12);
        }

        [Fact]
        public void Path2DToolsBooleanOperationsAndOffset()
        {
            var a = new List<Polygon2D> { Rect(0, 0, 2, 2) };
            var b = new List<Polygon2D> { Rect(1, 1, 3, 3) };
            // The two rectangles overlap in the unit square [1,2]×[1,2]. The union is 4 + 4 − 1 =
            // 7, the intersection 1, a minus b 4 − 1 = 3, and XOR 7 − 1 = 6.
            Assert.Equal(7.0, Path2DTools.GetArea(Path2DTools.Union(new List<Polygon2D> { a[0], b[0] })), 6);
            Assert.Equal(1.0, Path2DTools.GetArea(Path2DTools.Intersection(a, b)), 6);
            Assert.Equal(3.0, Path2DTools.GetArea(Path2DTools.Difference(a, b)), 6);
            Assert.Equal(6.0, Path2DTools.GetArea(Path2DTools.XOR(a, b)), 6);
            Assert.Empty(Path2DTools.Intersection(a, new List<Polygon2D> { Rect(5, 5, 6, 6) }));
            var line = new PolyLine2D(new List<Vector2> { new Vector2(0, 0), new Vector2(10, 0) });
            Assert.Equal(20.0, line.Widen(1.0).Sum(p => p.Area), 6);
            Assert.Equal(24.0, line.Widen(1.0, true).Sum(p => p.Area), 6);
        }

        [Fact]
        public void BooleanOperationAndOffsetKeepLargeCoordinatesInPlace()
        {
            // The features are a few units in size but sit near x = 100000. The extremes must come
            // back within 0.001, so the results must stay at their original position.
            var cut = Path2DTools.Intersection(new List<Polygon2D> { Rect(100000, 0, 100010, 10) }, new List<Polygon2D> { Rect(100005, 5, 100015, 15) });
            Assert.Equal(100005.0, Enumerable.Range(0, cut[0].PointsCount).Min(i => cut[0].GetPoint(i).X), 3);
            var band = new PolyLine2D(new List<Vector2> { new Vector2(100000, 0), new Vector2(100010, 0) }).Widen(1.0);
            Assert.Equal(100000.0, Enumerable.Range(0, band[0].PointsCount).Min(i => band[0].GetPoint(i).X), 3);
        }

        [Fact]
        public void ACollinearSegmentInsideAnotherOverlapsIt()
        {
            // A collinear segment lying wholly inside another counts as Overlapping, not as
            // Intersecting.
            Assert.Equal(Path2DTools.GeometricRelation.Overlapping, Path2DTools.GetGeometricRelation(
                new LineSegment2D(new Vector2(1, 0), new Vector2(2, 0)), new LineSegment2D(new Vector2(0, 0), new Vector2(3, 0))));
        }

        [Fact]
        public void ASmallTriangleIsHit()
        {
            // The legs are 0.005 long, and the hit (0.001, 0.001) satisfies x + y ≤ 0.005, so even
            // this small triangle must report a hit.
            var triangle = new Triangle3D(new Vector3(0, 0, 0), new Vector3(0.005, 0, 0), new Vector3(0, 0.005, 0));
            Assert.True(triangle.TryGetIntersectionPoint(new Ray(new Vector3(0.001, 0.001, 1), new Vector3(0, 0, -1)), out Vector3 hit));
        }

        [Fact]
        public void PointInPolygonAndPolygonRelation()
        {
            Polygon2D big = Rect(0, 0, 10, 10);
            Assert.True(Path2DTools.IsPointInsidePolygon(new Vector2(5, 5), big));
            // This overload takes the point's coordinates directly; x = 11 lies outside the 0 to
            // 10 square.
            Assert.False(Path2DTools.IsPointInsidePolygon(11, 5, big));
            Assert.Equal(Path2DTools.GeometricPolygonRelation.Containing, Path2DTools.GetGeometricPolygonRelation(Rect(2, 2, 4, 4), big));
            Assert.Equal(Path2DTools.GeometricPolygonRelation.DISJOINT, Path2DTools.GetGeometricPolygonRelation(Rect(20, 2, 24, 4), big));
            // A rectangle wholly inside is Containing, a separate one is DISJOINT, and one
            // crossing the square's edge at x = 10 is Collision.
            Assert.Equal(Path2DTools.GeometricPolygonRelation.Collision, Path2DTools.GetGeometricPolygonRelation(Rect(8, 2, 14, 4), big));
            // The two diagonals of the 2 × 2 square cross at (1, 1).
            Assert.Equal(Path2DTools.GeometricRelation.Intersecting, Path2DTools.GetGeometricRelation(
                new LineSegment2D(new Vector2(0, 0), new Vector2(2, 2)), new LineSegment2D(new Vector2(0, 2), new Vector2(2, 0))));
        }

        [Fact]
        public void Region2DPropsOfARectangle()
        {
            // Clockwise 2 x 4 rectangle: the signed area is negative, the inertias are not.
            Polygon2D rect = Rect(0, 0, 2, 4);
            rect.Reverse();
            // The out values return the signed area and the centroid, so the area sign shows the
            // winding set by Reverse.
            var props = new Region2DProps(rect, out double signedArea, out Vector2 g);
            Assert.Equal(-8.0, signedArea, 12);
            Assert.True(g.Equals(new Vector2(1, 2), 1e-12));
            // For a rectangle 2 wide and 4 high, Ix = b·h³/12 = 2·64/12 and Iy = h·b³/12 = 4·8/12.
            // Ixy is 0 by symmetry, and the perimeter is 2·(2 + 4) = 12.
            Assert.Equal(2 * 64 / 12.0, props.IxAtGc, 9);
            Assert.Equal(4 * 8 / 12.0, props.IyAtGc, 9);
            Assert.Equal(0.0, props.IxyAtGc, 9);
            Assert.Equal(12.0, props.Perimeter, 12);
            // The expected values match 4 and 2 as the axis inertias and 1 as the product. The
            // mean is 3 and the radius is √(1² + 1²) = √2, giving 3 ∓ √2. The angle is half of
            // atan(2·1/(4 − 2)) = π/8 in size, and the method reports it negative.
            Region2DProps.PrincipalAxesData(4, 2, 1, out double imin, out double imax, out double angle);
            Assert.Equal(3 - System.Math.Sqrt(2), imin, 12);
            Assert.Equal(3 + System.Math.Sqrt(2), imax, 12);
            Assert.Equal(-System.Math.PI / 8, angle, 12);
        }

        [Fact]
        public void FilletedVertexIsAnArcTangentToBothEdges()
        {
            Polygon2D square = Rect(0, 0, 10, 10);
            // With radius 2 at the corner (0, 0), the tangent points are (0, 2) and (2, 0) and the
            // arc's centre is (2, 2). Five arc points replace one corner, so there are 4 vertices
            // but 3 + 5 = 8 points.
            square.SetFilletedVertex(index: 0, radius: 2, 5);
            Assert.Equal(4, square.VerticesCount);
            Assert.Equal(8, square.PointsCount);
            Assert.True(square.GetPoint(0).Equals(new Vector2(0, 2), 1e-12) && square.GetPoint(4).Equals(new Vector2(2, 0), 1e-12));
            for (int i = 0; i < 5; i++)
                Assert.Equal(2.0, square.GetPoint(i).Distance(new Vector2(2, 2)), 12);
            // An exact arc would cut the corner to an area of 100 − (4 − π). The five points form
            // chords inside that arc, so the expected range sits just below it.
            Assert.InRange(square.Area, 100 - 4 + System.Math.PI - 0.1, 100 - 4 + System.Math.PI);
            var clone = (Polygon2D)square.Clone();
            clone.Translate(new Vector2(1, 0));
            // Moving the clone leaves the original's first point at x = 0, so the two share no
            // point objects.
            Assert.Equal(0.0, square.GetPoint(0).X, 12);
            // Rect winds counter-clockwise, and the fillet keeps that winding until OrderClockwise
            // reverses it.
            Assert.True(square.IsClockWise == false);
            square.OrderClockwise();
            Assert.True(square.IsClockWise);

            // An open polyline keeps its end points; only the inner corner is rounded.
            var line = new PolyLine2D(new List<Vector2> { new Vector2(0, 10), new Vector2(0, 0), new Vector2(10, 0) });
            line.SetFilletedToAllVertices(2, 3);
            Assert.Equal(5, line.PointsCount);
            Assert.True(line.GetPoint(0).Equals(new Vector2(0, 10), 0) && line.GetPoint(4).Equals(new Vector2(10, 0), 0));
            // Each straight part loses the radius, 10 − 2 = 8. The three arc points make two
            // chords over a quarter circle of radius 2, each spanning π/4, so each chord is
            // 2·2·sin(π/8).
            Assert.Equal(8 + 8 + 2 * 2 * System.Math.Sin(System.Math.PI / 8) * 2, line.Length, 9);
        }
    }
}
