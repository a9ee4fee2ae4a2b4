/*
 * Tests the section geometry tools. Sections turns a ParametricSection's named length measurements
 * into outlines, openings, areas, dimensions, gravity centres, bounding boxes and mesh triangles,
 * placed at the geometric or gravity centre with Y pointing up. Custom sections combine their
 * parts, each weighted by density when material info is given. UserDefinedSectionGeomData reads a
 * path language with move, line, arc and close commands, bracketed formulas over measurements and
 * @ for openings. SectionInfo and Geometry place cardinal and bar reference points, and the vector
 * converters round-trip between the model and math types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.Math.Geometry;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.Tools;
using GalreTia.UBSM.Tools.UserDefinedSection;
using Xunit;
using UVector2 = GalreTia.UBSM.Math.Vector2;
using UVector3 = GalreTia.UBSM.Math.Vector3;

namespace Tests.GalreTiaUBSMTools
{
    public class SectionTests
    {
        /// <summary>
        /// Each tuple becomes a length measurement of that name; the material ID is new, and the
        /// section ID stays default unless a test sets it.
        /// </summary>
        static ParametricSection Section(ParametricSectionType type, params (string name, double value)[] ms)
        {
            var s = new ParametricSection { SectionType = type, MaterialID = Guid.NewGuid() };
            s.Measurements.AddRange(ms.Select(m => new Measurement { Name = m.name, Value = m.value, Quantity = Quantity.Length }));
            return s;
        }

        // Asymmetric I: top flange 200 x 10, bottom flange 100 x 20, web 6, height 300.
        static ParametricSection AsymmetricI() => Section(ParametricSectionType.IProfileAsymmetrical,
            ("H", 300), ("Bt", 200), ("Bb", 100), ("tft", 10), ("tfb", 20), ("tw", 6));

        [Fact]
        public void IShapeOutlineAreaGravityCentreAndDimensions()
        {
            Sections.TryGetOutlinesAndOpeningsAtGeometricCenter(AsymmetricI(), out var result, out var outlines, out var openings);
            Assert.Equal(Sections.Result.SUCCESS, result);
            Assert.Empty(openings);
            // 200*10 + 100*20 + 6*270 = 5620
            Assert.Equal(5620, Path2DTools.GetArea(outlines), 6);

            Sections.TryGetDimensions(AsymmetricI(), out result, out double width, out double height);
            Assert.Equal(Sections.Result.SUCCESS, result);
            // The width is that of the wider flange, 200, not the bottom one.
            Assert.Equal(200, width, 6);
            Assert.Equal(300, height, 6);

            Sections.TryGetGravityCenter(AsymmetricI(), out result, out UVector2 gc);
            Assert.Equal(Sections.Result.SUCCESS, result);
            // From the top: (2000*5 + 2000*290 + 1620*145) / 5620 = 146.779..., the box centre is at 150.
            Assert.Equal(0, gc.X, 6);
            Assert.Equal(150 - (2000 * 5 + 2000 * 290 + 1620 * 145) / 5620.0, gc.Y, 6);
        }

        /// <summary>
        /// Half the absolute cross product of two edges; dropping the sign makes the winding order
        /// irrelevant.
        /// </summary>
        static double Area(Triangle2D t) => System.Math.Abs((t.Point2.X - t.Point1.X) * (t.Point3.Y - t.Point1.Y) - (t.Point3.X - t.Point1.X) * (t.Point2.Y - t.Point1.Y)) / 2;

        [Fact]
        public void MeshTrianglesAddUpToTheSectionArea()
        {
            // A 100 x 200 hollow rectangle with walls of 10: 20000 - 80 * 180 = 5600.
            var tube = Section(ParametricSectionType.RectangularHollow, ("H", 200), ("B", 100), ("tw", 10), ("tf", 10));
            // The legacy mesher has no rule for a rectangular hollow section and returns no
            // triangles, yet Sections still meshes it.
            Assert.Empty(LegacyMesher.TryGetMesh(tube));
            Assert.True(Sections.TryGetMeshTriangles(tube, out var triangles, Sections.SectionQuality.Low));
            // At low quality the ring of four walls gives eight triangles whose areas add up to
            // the 5600 above.
            Assert.Equal(8, triangles.Count);
            Assert.Equal(5600, triangles.Sum(Area), 6);
            // A shape the mesher has no rule for is reported, not half meshed.
            Assert.False(Sections.TryGetMeshTriangles(AsymmetricI(), out triangles, Sections.SectionQuality.Low));
        }

        [Fact]
        public void LegacyMesherTrianglesAddUpToTheSectionAreaAroundTheGravityCentre()
        {
            // The legacy mesher's "I" is a B x H rectangle; its "DIN1025B" an I shape with four root fillets r.
            var rectangle = Section(ParametricSectionType.I, ("B", 100), ("H", 200));
            var ishape = Section(ParametricSectionType.DIN1025B, ("B", 100), ("H", 200), ("tf", 15), ("tw", 10), ("r", 12));
            foreach (var (section, area) in new[] { (rectangle, 20000.0), (ishape, 2 * 100 * 15 + 170 * 10 + (4 - System.Math.PI) * 144) })
            {
                var triangles = LegacyMesher.TryGetMesh(section);
                // Half a unit of slack covers the fillet arcs being drawn as polygons.
                Assert.InRange(triangles.Sum(Area), area - 0.5, area + 0.5);
                Sections.TryGetOutlinesAndOpeningsAtGravityCenter(section, out var result, out var outlines, out _, Sections.SectionQuality.High);
                Assert.Equal(Sections.Result.SUCCESS, result);
                // The legacy triangles cover the same area as the high-quality outline placed at
                // the gravity centre.
                Assert.InRange(triangles.Sum(Area), Path2DTools.GetArea(outlines) - 0.5, Path2DTools.GetArea(outlines) + 0.5);
                // Placed with the gravity centre at the origin.
                Assert.Equal(0, triangles.Sum(t => Area(t) * (t.Point1.Y + t.Point2.Y + t.Point3.Y)), 6);
                // At low quality Sections meshes these legacy types into as many triangles as the
                // legacy mesher does.
                Assert.True(Sections.TryGetMeshTriangles(section, out var same, Sections.SectionQuality.Low) && same.Count == triangles.Count);
            }
        }

        [Fact]
        public void HollowSectionOutlineAndOpening()
        {
            // The box has an outline of 100 x 200 and an opening of (100 - 2 * 10) x (200 - 2 *
            // 15) = 80 x 170.
            var box = Section(ParametricSectionType.Box, ("H", 200), ("B", 100), ("tw", 10), ("tf", 15));
            Sections.TryGetOutlinesAndOpeningsAtGeometricCenter(box, out var result, out var outlines, out var openings);
            Assert.Equal(Sections.Result.SUCCESS, result);
            // The outline area is the full 20000; the opening is reported apart, not subtracted.
            Assert.Equal(20000, Path2DTools.GetArea(outlines), 6);
            Assert.Equal(80 * 170, Path2DTools.GetArea(openings), 6);
            Sections.TryGetOutlinesBoundingBox(box, Sections.SectionQuality.Low, out result, out var bounds);
            // The outline box is centred on the origin, with half of B on either side in X and
            // half of H in Y.
            Assert.Equal((-50.0, -100.0, 50.0, 100.0), (bounds.MinValues.X, bounds.MinValues.Y, bounds.MaxValues.X, bounds.MaxValues.Y));
        }

        [Fact]
        public void CustomSectionGravityCentreIsWeightedByDensityAndOverrides()
        {
            // Builds a steel material whose only property is a neutral Density, and hands out that
            // property set.
            Material Mat(double density, out GalreTia.UBSM.Analysis.MaterialProperties props)
            {
                var m = new Material { ID = Guid.NewGuid(), MaterialType = MaterialType.Steel };
                props = new GalreTia.UBSM.Analysis.MaterialProperties { MaterialID = m.ID };
                var g = new GalreTia.UBSM.Analysis.MaterialPropertyGroup { Standard = Standards.NeutralGeneral };
                g.Values.Add(new GalreTia.UBSM.Analysis.PropertyValue { Key = "Density", Value = density });
                props.PropertyGroups.Add(g);
                return m;
            }
            var heavy = Mat(3, out var heavyProps);
            var light = Mat(1, out var lightProps);
            var left = Section(ParametricSectionType.Rectangle, ("B", 100), ("H", 100));
            var right = Section(ParametricSectionType.Rectangle, ("B", 100), ("H", 100));
            (left.ID, left.MaterialID, right.ID, right.MaterialID) = (Guid.NewGuid(), heavy.ID, Guid.NewGuid(), light.ID);
            var custom = new CustomSection { ID = Guid.NewGuid() };
            // The parts refer to the sections by the IDs set above, each section with its own
            // material, and sit at X = -50 and X = 50.
            custom.Sections.Add(new CustomSectionPart { SectionID = left.ID, ReferencePoint = new UVector2 { X = -50 } });
            custom.Sections.Add(new CustomSectionPart { SectionID = right.ID, ReferencePoint = new UVector2 { X = 50 } });
            var parametric = new List<ParametricSection> { left, right };
            var info = new ModelMaterialsInfo(new List<Material> { heavy, light }, new List<GalreTia.UBSM.Analysis.MaterialProperties> { heavyProps, lightProps });

            // With no material info, each part weighs by its area alone, which gives the plain
            // centroid.
            Sections.TryGetGravityCenter(custom, parametric, new List<CustomSection>(), null, null, null, out var result, out UVector2 gc);
            Assert.Equal(Sections.Result.SUCCESS, result);
            double plain = gc.X;
            Sections.TryGetGravityCenter(custom, parametric, new List<CustomSection>(), info, null, null, out result, out gc);
            // (3 * -50 + 1 * 50) / 4 = -25 from the plain centroid
            Assert.Equal(plain - 25, gc.X, 6);
            // Replacing the heavy material with the light one gives both parts density 1, so the
            // centroid returns to the plain one.
            var overrides = new List<GuidMapItem> { new GuidMapItem { BaseID = heavy.ID, ReplacedWith = light.ID } };
            Sections.TryGetGravityCenter(custom, parametric, new List<CustomSection>(), info, overrides, null, out result, out gc);
            Assert.Equal(plain, gc.X, 6);
        }

        [Fact]
        public void HollowHexagonHasTheOutlineOfTheSolidOne()
        {
            // Across the flats both are H = 100 wide; the hollow one's wall only takes away inside.
            foreach (var type in new[] { ParametricSectionType.Hexagon, ParametricSectionType.HexagonAsHollow })
            {
                // The same measurements feed both types, and the width of 100 holds for each.
                Sections.TryGetDimensions(Section(type, ("H", 100), ("r", 0), ("tw", 10)), out var result, out double width, out _);
                Assert.Equal(Sections.Result.SUCCESS, result);
                Assert.Equal(100, width, 6);
            }
            Sections.TryGetDimensions(Section(ParametricSectionType.Octagon, ("H", 100), ("r", 0)), out _, out double octagon, out _);
            Sections.TryGetDimensions(Section(ParametricSectionType.OctagonAsHollow, ("H", 100), ("r", 0), ("tw", 10)), out _, out double hollowOctagon, out _);
            // The hollow octagon's width matches the solid one's.
            Assert.Equal(hollowOctagon, octagon, 6);
        }

        [Fact]
        public void AnOpeningMovesTheGravityCentreOfTheSolidAroundIt()
        {
            // A 200 x 100 plate with a round hole 30 right of its centre.
            var plate = Section(ParametricSectionType.Rectangle, ("B", 200), ("H", 100));
            plate.ID = Guid.NewGuid();
            // IsOpening makes the region remove material: a circle of radius 20 centred at X = 30.
            var hole = new PointRegion { Radius = 20, IsOpening = true, Location = new UVector2 { X = 30 } };
            var custom = new CustomSection { ID = Guid.NewGuid() };
            custom.Sections.Add(new CustomSectionPart { SectionID = plate.ID, ReferencePoint = new UVector2() });
            custom.Points.Add(hole);
            Sections.TryGetGravityCenter(custom, new List<ParametricSection> { plate }, new List<CustomSection>(), null, null, null, out var result, out UVector2 gc);
            Assert.Equal(Sections.Result.SUCCESS, result);
            // The hole area is taken from the region's own polygon, so the check holds however
            // finely the circle is drawn.
            double holeArea = System.Math.Abs(hole.ToMath().SignedArea());
            // An area of 20000 - A with a moment of 0 - 30A gives X = -30A / (20000 - A). For A
            // near π * 400 = 1256.6 that is about -2.01, left of centre and away from the hole.
            Assert.Equal(-30 * holeArea / (20000 - holeArea), gc.X, 6);
        }

        [Fact]
        public void SolidsThatEncloseAHoleGiveAnOutlineAndAnOpening()
        {
            // Four bars of a 100 x 100 frame with walls of 20, each an instruction of its own.
            var instructions = new List<string> { "M 0;0 H 100 V 20 H 0 Z", "M 0;80 H 100 V 100 H 0 Z", "M 0;0 H 20 V 100 H 0 Z", "M 80;0 H 100 V 100 H 80 Z" };
            var data = new UserDefinedSectionGeomData(new List<Measurement>(), instructions);
            // The bars overlap at the corners and add up to 8000, yet the area is the union, 10000
            // - 3600 = 6400, so each overlap counts once.
            Assert.Equal(10000 - 3600, data.GetArea(Sections.SectionQuality.Low), 2);
            data.GetOutlinesAndOpenings(Sections.SectionQuality.Low, false, out var outlines, out var openings);
            // Their union is a single ring: one outer outline, with the 60 x 60 hole as its
            // opening.
            Assert.Single(outlines);
            Assert.Single(openings);
            Assert.Equal(3600, Path2DTools.GetArea(openings), 2);
        }

        [Fact]
        public void ClosedSubpathsReturnToTheirOwnStart()
        {
            // Two 10 x 10 squares in one instruction, each closed after its own move.
            var data = new UserDefinedSectionGeomData(new List<Measurement>(), new List<string> { "M 0;0 H 10 V 10 H 0 Z M 20;0 H 30 V 10 H 20 Z" });
            // Each Z closes back to the start of its own M. Closing to the first start instead
            // would distort the second square and change the area.
            Assert.Equal(200, data.GetArea(Sections.SectionQuality.Low), 2);
            data.GetOutlinesAndOpenings(Sections.SectionQuality.Low, false, out var outlines, out var openings);
            Assert.Equal(2, outlines.Count);
            Assert.Empty(openings);
        }

        [Fact]
        public void ArcFlagsPickTheSmallOrTheLargeArc()
        {
            // A chord of 10 * sqrt(3) cuts a circle of radius 10 into arcs of 120 and 240 degrees;
            // closed by the chord they give segments of 50 * (θ - sin θ): 61.4 and 252.7.
            double Segment(string largeArc) => new UserDefinedSectionGeomData(new List<Measurement>(),
                new List<string> { "M 0;0 A 10;10 0 " + largeArc + " 0 17.320508;0 Z" }).GetArea(Sections.SectionQuality.High);
            // The arc command takes the radii, the rotation, the large-arc flag, the sweep flag
            // and the end point, as in SVG paths, and Z closes the shape with the chord. High
            // quality brings the drawn arc close to the true areas, and the ranges allow for the
            // polygon falling slightly short.
            Assert.InRange(Segment("0"), 60.5, 61.5);
            Assert.InRange(Segment("1"), 251.5, 252.8);
        }

        [Fact]
        public void UserDefinedSectionFromThePathLanguage()
        {
            // A B x H rectangle with a 20 x 20 opening, written in the path language.
            var measurements = new List<Measurement> { new Measurement { Name = "B", Value = 100 }, new Measurement { Name = "H", Value = 200 } };
            // [B] and [H] read the measurements, and the leading @ makes the second instruction an
            // opening. Lowercase h and v move relative to the current point, so the square runs
            // from 40 to 60 and from 90 to 110.
            var instructions = new List<string> { "M 0;0 H [B] V [H] H 0 Z", "@M 40;90 h 20 v 20 h -20 Z" };
            var data = new UserDefinedSectionGeomData(measurements, instructions);
            Assert.Equal(20000 - 400, data.GetArea(Sections.SectionQuality.Low), 2);
            // The dimensions come from the outline alone, 100 x 200.
            data.GetDimensions(Sections.SectionQuality.Low, out double width, out double height);
            Assert.Equal(100, width, 2);
            Assert.Equal(200, height, 2);
            data.GetOutlinesAndOpenings(Sections.SectionQuality.Low, false, out var outlines, out var openings);
            Assert.Single(outlines);
            Assert.Single(openings);
        }

        [Fact]
        public void FormulaWithANestedFunctionCall()
        {
            // The width 10 * cos(atan(3/4)) = 8, as the builders give when a cosine takes an arctangent.
            var data = new UserDefinedSectionGeomData(new List<Measurement>(), new List<string> { "M 0;0 H [10*Cos(Atan(3/4))] V 10 H 0 Z" });
            // A bracket holds a whole expression, including nested calls; a width of 8 and a
            // height of 10 give 80.
            Assert.Equal(80, data.GetArea(Sections.SectionQuality.Low), 2);
        }

        [Fact]
        public void FormulaEndingWithAnOperator()
        {
            // A trailing operator is passed over: the width is 4 and the height 10.
            var data = new UserDefinedSectionGeomData(new List<Measurement>(), new List<string> { "M 0;0 H [4+] V [10*] H 0 Z" });
            Assert.Equal(40, data.GetArea(Sections.SectionQuality.Low), 2);
        }

        [Fact]
        public void ParametricUserDefinedBuildersAreRecognised()
        {
            var material = Guid.NewGuid();
            // The width 1200 is the first argument, the height 200 the second and the count 5 the
            // sixth, as IsHollowCore reads them back.
            var core = ParametricUserDefined.CreateHollowCore(1200, 200, 100, 120, 40, 5, material, ProductionMethodType.Precast);
            // The builder gives a UserDefined section, and the recognisers tell the two builders'
            // results apart.
            Assert.Equal(ParametricSectionType.UserDefined, core.SectionType);
            Assert.True(ParametricUserDefined.IsHollowCore(core, out double h, out double w, out _, out _, out _, out double n));
            Assert.Equal(200, h);
            Assert.Equal(1200, w);
            Assert.Equal(5, n);
            Assert.False(ParametricUserDefined.IsCSL1(core, out _, out _, out _));

            // CreateCSL1's first two arguments come back as d = 300 and t = 10.
            var csl = ParametricUserDefined.CreateCSL1(300, 10, 0.5, material, ProductionMethodType.Welded);
            Assert.True(ParametricUserDefined.IsCSL1(csl, out double d, out double t, out _));
            Assert.Equal(300, d);
            Assert.Equal(10, t);
            Assert.False(ParametricUserDefined.IsHollowCore(csl, out _, out _, out _, out _, out _, out _));
            // The section tools draw it: a polygon close to the 300 circle.
            Sections.TryGetDimensions(csl, out var result, out double cw, out _);
            Assert.Equal(Sections.Result.SUCCESS, result);
            // The circle is drawn as a polygon whose width stays between 290 and the 300 diameter.
            Assert.InRange(cw, 290, 300.001);
        }

        [Fact]
        public void SectionInfoCardinalPoints()
        {
            var info = new SectionInfo(AsymmetricI());
            Assert.Equal(200, info.Width, 6);
            Assert.Equal(300, info.Height, 6);
            // Cardinal points are measured from the box centre: TopRight sits at half the width,
            // 100, and half the height, 150.
            info.TryGetCardinalPoint(GalreTia.UBSM.Physical.Geometry.BarCardinalPoint.TopRight, null, null, null, out var result, out UVector2 p);
            Assert.Equal(Sections.Result.SUCCESS, result);
            Assert.Equal((100.0, 150.0), (p.X, p.Y));
            // BottomInLineGC lies on the bottom edge, at -150, on the gravity centre's X, which is
            // 0 by symmetry.
            info.TryGetCardinalPoint(GalreTia.UBSM.Physical.Geometry.BarCardinalPoint.BottomInLineGC, null, null, null, out result, out p);
            Assert.Equal(Sections.Result.SUCCESS, result);
            Assert.Equal(-150, p.Y, 6);
            Assert.Equal(0, p.X, 6);
            // The analysis model's cardinal point enum is accepted as well.
            info.TryGetCardinalPoint(GalreTia.UBSM.Analysis.Geometry.BarCardinalPoint.MidDepthLeft, null, null, null, out result, out p);
            Assert.Equal((-100.0, 0.0), (p.X, p.Y));
            info.TryGetCardinalPoint(GalreTia.UBSM.Physical.Geometry.BarCardinalPoint.ShearCentre, null, null, null, out result, out p);
            // This call does not give the shear centre; it reports INVALID_CARDINALPOINT instead.
            Assert.Equal(Sections.Result.INVALID_CARDINALPOINT, result);
        }

        [Fact]
        public void BarReferencePointsAndOrientedBoundingBox()
        {
            var section = AsymmetricI();
            var info = new SectionInfo(section);
            var bar = new GalreTia.UBSM.Physical.Geometry.Bar { SectionID = section.ID, CardinalPoint = GalreTia.UBSM.Physical.Geometry.BarCardinalPoint.TopCentre };
            // The bar runs from the origin 1000 along X.
            bar.End.Location = new UVector3 { X = 1000 };
            // Local y and z are the global ones: the top of the section sits on the bar line.
            Geometry.TryGetReferencePoint(bar.Begin, bar.CardinalPoint, bar.LocalCS, false, info, null, null, null, out var result, out var refPoint);
            Assert.Equal(Sections.Result.SUCCESS, result);
            // The section centre lies 150, half the height, below the bar line.
            Assert.Equal(-150, refPoint.Z, 6);
            bar.TryDetermineBoundingBox(info, null, null, out var box, out result);
            Assert.Equal(Sections.Result.SUCCESS, result);
            // The box spans ±100 in Y and 0 to -300 in Z, so (500, 90, -290) is inside and a point
            // 10 above the top is not.
            Assert.True(Geometry.IsPointInsideBoundingBox(new UVector3 { X = 500, Y = 90, Z = -290 }, box));
            Assert.False(Geometry.IsPointInsideBoundingBox(new UVector3 { X = 500, Y = 0, Z = 10 }, box));
            // A section whose parts cannot be built gives no box.
            new GalreTia.UBSM.Physical.Geometry.Bar().TryDetermineBoundingBox(new SectionInfo(Section(ParametricSectionType.IProfileAsymmetrical)), null, null, out box, out result);
            // A section with no measurements cannot be built, so the call fails and the box is
            // null.
            Assert.NotEqual(Sections.Result.SUCCESS, result);
            Assert.Null(box);
        }

        [Fact]
        public void MirroredAnalysisBarPlacesTheCentroidAndCentreLinePointsOnTheMirroredSide()
        {
            // A 100 x 100 angle with legs of 10: its centroid lies 50 - 54500 / 1900 left of the box centre.
            var info = new SectionInfo(Section(ParametricSectionType.LProfile, ("H", 100), ("B", 100), ("t", 10)));
            // The area is 100 * 10 + 90 * 10 = 1900, and the first moment about the outer leg is
            // 1000 * 50 + 900 * 5 = 54500. The centroid is therefore 28.68 in from that leg, 21.32
            // from the box centre.
            var zero = new UVector3();
            foreach (var point in new[] { GalreTia.UBSM.Analysis.Geometry.BarCardinalPoint.GeometricCentroid, GalreTia.UBSM.Analysis.Geometry.BarCardinalPoint.MidDepthLeft })
            {
                Geometry.TryGetReferencePoint(zero, zero, zero, false, point, new GalreTia.UBSM.Math.CoordinateSystem(), info, null, null, null, out var result, out var plain);
                Assert.Equal(Sections.Result.SUCCESS, result);
                // MidDepthLeft lies at Y = 50, half of B, so in this frame left is positive local
                // Y.
                Assert.Equal(point == GalreTia.UBSM.Analysis.Geometry.BarCardinalPoint.MidDepthLeft ? 50 : 50 - 54500 / 1900.0, plain.Y, 6);
                Geometry.TryGetReferencePoint(zero, zero, zero, true, point, new GalreTia.UBSM.Math.CoordinateSystem(), info, null, null, null, out result, out var mirrored);
                // Mirroring negates Y and leaves Z unchanged, for both points.
                Assert.Equal((-plain.Y, plain.Z), (mirrored.Y, mirrored.Z));
            }
        }

        [Fact]
        public void ConverterBetweenModelAndMathVectors()
        {
            var v = new UVector3 { X = 1, Y = -2, Z = 3 };
            var m = v.ToMath();
            Assert.Equal((1.0, -2.0, 3.0), (m.X, m.Y, m.Z));
            // Converting back yields a vector equal by value to the original.
            Assert.Equal(v, m.ToUBSM());
            var u = new UVector2 { X = 4, Y = 5 }.ToMath().ToUBSM();
            Assert.Equal(new UVector2 { X = 4, Y = 5 }, u);
        }
    }
}
