using System;
using Galretia;
using GalreTia;
using GalreTia.UBSM.General;
using Xunit;
using Xunit.Abstractions;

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
