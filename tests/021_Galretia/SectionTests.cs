using System;
using Galretia;
using GalreTia;
using GalreTia.UBSM.General;
using Xunit;
using Xunit.Abstractions;
using GT = global::Galretia.Units.GeneralTools;

namespace Tests.Galretia
{
    // GeneralTools.ConvertNamesToUpper is process-wide (TUBSMIO switches it while reading): 021's tests run one at a time.
    [Collection("021 GeneralTools")]
    public class SectionTests
    {
        readonly ITestOutputHelper o;
        public SectionTests(ITestOutputHelper o) { this.o = o; }

        static TParametricSection Section(ESectionType type, params (string name, double mm)[] measurements)
        {
            var s = new TParametricSection(true) { SectionType = type };
            foreach (var m in measurements) s.SetMeasurement(m.name, m.mm);
            s.CalculateSectionProperty(true);
            return s;
        }

        static double P(TSection s, Func<Standards, Guid, double> get) => get(Standards.None, Guid.Empty);

        [Fact]
        public void RectangleGivesTheHandValues()
        {
            var s = Section(ESectionType.SolidRectangular, ("B", 100), ("H", 200));
            Assert.Equal(20000, P(s, s.GetSurface), 3);
            Assert.Equal(100.0 * 200 * 200 * 200 / 12, P(s, s.GetIy), 1);
            Assert.Equal(200.0 * 100 * 100 * 100 / 12, P(s, s.GetIz), 1);
            Assert.Equal(100.0 * 200 * 200 / 4, P(s, s.GetWply), 1);
            Assert.Equal(200.0 * 100 * 100 / 4, P(s, s.GetWplz), 1);
            Assert.Equal(100.0 * 200 * 200 / 6, P(s, s.GetWyu), 1);
            Assert.Equal(50, P(s, s.GetShearCenterY), 6);
            Assert.Equal(100, P(s, s.GetShearCenterZ), 6);
            // b^3 h (1/3 - 0.21 b/h (1 - b^4 / (12 h^4))) for b = 100, h = 200.
            Assert.Equal(1, P(s, s.GetIT) / (1e6 * 200 * (1.0 / 3 - 0.105 * (1 - 1.0 / 192))), 4);
        }

        [Fact]
        public void PropertiesAreReadForTheRequestedStandard()
        {
            var s = Section(ESectionType.SolidRectangular, ("B", 100), ("H", 200));
            s.SetSurface(15000, Standards.Eurocode, Guid.Empty);
            Assert.Equal(15000, s.GetSurface(Standards.Eurocode, Guid.Empty), 3);
            // A property the standard does not hold comes from the default group.
            Assert.Equal(100, s.GetZs(Standards.Eurocode, Guid.Empty), 6);
            Assert.Equal(20000, P(s, s.GetSurface), 3);
        }

        [Fact]
        public void SymmetricIGivesTheHandValues()
        {
            var s = Section(ESectionType.SymmetricI, ("H", 200), ("B", 100), ("tw", 6), ("tf", 10), ("r", 0));
            Assert.Equal(2 * 100 * 10 + 180 * 6, P(s, s.GetSurface), 3);
            Assert.Equal((100.0 * 200 * 200 * 200 - 94.0 * 180 * 180 * 180) / 12, P(s, s.GetIy), 0);
            Assert.Equal(2 * 10.0 * 100 * 100 * 100 / 12 + 180.0 * 6 * 6 * 6 / 12, P(s, s.GetIz), 0);
            Assert.Equal(2 * 100.0 * 10 * 95 + 2 * 6.0 * 90 * 45, P(s, s.GetWply), 0);
            Assert.Equal(50, P(s, s.GetShearCenterY), 3);
            Assert.Equal(100, P(s, s.GetShearCenterZ), 3);
            // Warping: flange inertia tf b^3 / 12 times the flange distance squared over 2.
            Assert.Equal(1, P(s, s.GetIw) / (10.0 * 100 * 100 * 100 / 12 * 190 * 190 / 2), 4);
            // Torsion of the thin plates, sum of b t^3 / 3, within 3 %.
            Assert.Equal(1, P(s, s.GetIT) / (2 * 100.0 * 1000 / 3 + 180.0 * 216 / 3), 1);
        }

        static double Torsion(double b, double h) => b * b * b * h * (1.0 / 3 - 0.21 * b / h * (1 - b * b * b * b / (12 * h * h * h * h)));

        static doublexy[] Box(double x0, double y0, double x1, double y1) =>
            new[] { new doublexy(x0, y0), new doublexy(x1, y0), new doublexy(x1, y1), new doublexy(x0, y1) };

        [Fact]
        public void CustomSectionWithAnOpeningGivesTheHandValues()
        {
            // 100 x 200 mm (drawn in metres) with a 50 x 50 opening 25 mm above the bottom: the centroid is not the middle.
            var s = new TCustomSection(true);
            s.AddPolygon(Box(0, 0, 0.1, 0.2));
            s.AddPolygon(Box(0.025, 0.025, 0.075, 0.075), true);
            s.CalculateSectionProperty(true);
            double zs = (20000.0 * 100 - 2500 * 50) / 17500;
            double iy = 100.0 * 200 * 200 * 200 / 12 + 20000 * (100 - zs) * (100 - zs) - 50.0 * 50 * 50 * 50 / 12 - 2500 * (50 - zs) * (50 - zs);
            Assert.Equal(17500, P(s, s.GetSurface), 3);
            Assert.Equal(zs, P(s, s.GetZs), 6);
            Assert.Equal(1, P(s, s.GetIy) / iy, 6);
            Assert.Equal((200.0 * 100 * 100 * 100 - 50.0 * 50 * 50 * 50) / 12, P(s, s.GetIz), 0);
            Assert.Equal(1, P(s, s.GetWyu) / (iy / (200 - zs)), 6);
            Assert.Equal(1, P(s, s.GetWyb) / (iy / zs), 6);
            // Plastic axis 112.5 above the bottom: half of the area on either side.
            Assert.Equal(100.0 * 87.5 * 87.5 / 2 + 100.0 * 112.5 * 112.5 / 2 - 2500 * 62.5, P(s, s.GetWply), 0);
            // The opening lowers the torsion constant below that of the solid rectangle.
            Assert.InRange(P(s, s.GetIT), 1, Torsion(100, 200));
        }

        [Fact]
        public void CustomSectionGivesItsSurfaceByIndex()
        {
            var s = new TCustomSection(true);
            s.AddPolygon(Box(0, 0, 0.1, 0.2));
            Assert.Same(s.Definition.Surfaces[0], s.GetSurface(0).Data);
        }

        [Fact]
        public void RibbedPlateGivesItsEquivalentTSection()
        {
            // Slab 200 mm with ribs 100 wide every 500 and 500 deep: per metre a T of 1000 x 200 over a 200 x 300 web.
            var plate = new TPlateSection(null);
            plate.Init();
            plate.PlateType = 2;
            foreach (var (i, v) in new[] { (0, 0.5), (1, 0.1), (2, 0.5) }) plate.SetOrthotropicParameters(i, v);
            TSection s = null;
            TConcreteCover cover = null;
            plate.GetSectionX(ref s, ref cover);
            double zs = (200000.0 * 100 + 60000 * 350) / 260000;
            double iy = 1000.0 * 200 * 200 * 200 / 12 + 200000 * (zs - 100) * (zs - 100) + 200.0 * 300 * 300 * 300 / 12 + 60000 * (350 - zs) * (350 - zs);
            Assert.Equal(260000, P(s, s.GetSurface), 3);
            Assert.Equal(1, P(s, s.GetIy) / iy, 6);
            Assert.Equal(1, P(s, s.GetWyu) / (iy / zs), 6);
            Assert.Equal(1, P(s, s.GetWyb) / (iy / (500 - zs)), 6);
            // Plastic axis 130 below the top, in the slab.
            Assert.Equal(1000.0 * 130 * 130 / 2 + 1000.0 * 70 * 70 / 2 + 60000 * 220, P(s, s.GetWply), 0);
            Assert.Equal(1, P(s, s.GetIT) / (Torsion(200, 1000) + Torsion(200, 300)), 6);
            Assert.Equal(35, cover.bottom);

            // Type 5 has no cross-ribs: across, only the two flanges (50 and 40 thick) and a web of 1 mm carry.
            plate.PlateType = 5;
            plate.SetOrthotropicParameters(2, 0.05);
            plate.SetOrthotropicParameters(3, 0.04);
            plate.GetSectionZ(ref s, ref cover);
            Assert.Equal(1000 * 50 + 1000 * 40 + 110, P(s, s.GetSurface), 3);
            // A solid slab (type 1) has no equivalent beam.
            plate.PlateType = 1;
            plate.GetSectionX(ref s, ref cover);
            Assert.Null(s);
            Assert.Null(cover);
        }

        [Fact]
        public void OldTaperedSectionGivesAVariableSectionWithItsEndsCalculated()
        {
            var doc = new Borland.Vcl.TXMLDocument((System.ComponentModel.Component)null);
            var node = doc.AddChild("Section", "");
            GT.WriteStringInXMLFile(node, "Name", "100x200-300");
            GT.WriteIntegerInXMLFile(node, "SectionType", 1);
            var list = GT.SetXMLChildObject(node, "Measurements", -1);
            foreach (var (v, i) in new[] { (100.0, 0), (200.0, 1), (100.0, 2), (300.0, 3) })
                GT.WriteDoubleInXMLFile(list, "M", v, i);
            IDatabaseItem item = null;
            System.Collections.ArrayList materials = null;
            string group = null;
            TSectionIO.ReadFromXMLDocument(TSectionIO.hw.uk, node, ref item, ref materials, ref group);
            var tapered = Assert.IsType<TVariableSection>(item);
            Assert.Equal(tapered.BeginSection.ID, tapered.Definition.Data.BeginSectionID);
            Assert.Equal(tapered.EndSection.ID, tapered.Definition.Data.EndSectionID);
            Assert.Equal(100.0 * 200 * 200 * 200 / 12, P(tapered.BeginSection, tapered.BeginSection.GetIy), 1);
            Assert.Equal(100.0 * 300 * 300 * 300 / 12, P(tapered.EndSection, tapered.EndSection.GetIy), 1);
            Assert.Equal(100.0 * 300 * 300 / 4, P(tapered.EndSection, tapered.EndSection.GetWply), 1);
        }

        [Fact]
        public void PaintSectionDrawsOnTheCanvas()
        {
            var s = Section(ESectionType.SolidRectangular, ("B", 100), ("H", 200));
            var canvas = new Borland.Vcl.TCanvas();
            s.PaintSection(canvas, 200, 100, Borland.Vcl.TColor.clYellow, 1, Standards.None, Guid.Empty);
            // The drawing ran past the section to the axes, whose labels sit on the background colour.
            Assert.Equal(Borland.Vcl.TColor.clYellow, canvas.Brush.Color);
        }
    }
}
