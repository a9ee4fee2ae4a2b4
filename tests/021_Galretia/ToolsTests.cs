/*
 * Exercises the general tools: unit conversion, culture mapping, the BD translation box read from
 * a generated file, integer parity, spline and linear functions, and XML helpers. It also covers
 * materials per standard, the material filter, the reporter, thermal conductivity limits and the
 * standard list. Steel builds a material with Eurocode strength tables that several tests share.
 * UseTaalFile must run before any code that reads translated strings.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Galretia;
using GalreTia;
using GalreTia.UBSM.General;
using Xunit;
using GT = global::Galretia.Units.GeneralTools;
using MathTools = global::Galretia.Units.MathTools;
using MaterialType = GalreTia.UBSM.Physical.MaterialType;

namespace Tests.Galretia
{
    [Collection("021 GeneralTools")]
    public class ToolsTests
    {
        [Fact]
        public void BasicUnitsConvertBetweenProgramAndUserUnits()
        {
            var u = new TBasicUnits();
            // Program dimensions convert to millimetres by a factor of 1000: 2.5 becomes "2500"
            // mm, and 2500 mm goes back to 2.5.
            Assert.Equal("2500", u.GetUserUnit(EUnitType.uDimension, 2.5, false));
            Assert.Equal("mm", u.GetUnits(EUnitType.uDimension, false));
            Assert.Equal(2.5, u.GetProgramUnit(EUnitType.uDimension, 2500), 9);
            Assert.Equal(1000, TGalretiaParameters.SIConversionFactor(TBasicUnits.et.re, EUnitType.uSectionDimension));
        }

        [Fact]
        public void CultureSettingsMapCulturesAndLanguages()
        {
            // Culture names and indices map both ways: "nl" to 2, and 2 back to "nl".
            Assert.Equal(2, TCultureSettings.Convert(TCultureSettings.Meta.Instance, "nl"));
            Assert.Equal("nl", TCultureSettings.Convert(TCultureSettings.Meta.Instance, 2));
            // Looks through the first 13 available cultures, so the list must hold at least that
            // many.
            Assert.Contains("fr", Enumerable.Range(0, 13).Select(i => TCultureSettings.GetAvailableCultures(TCultureSettings.Meta.Instance).get_Strings(i)));
            var settings = new TCultureSettings();
            string changed = null;
            settings.PropertyChanged += (s, e) => changed = e.PropertyName;
            settings.Culture = "de";
            Assert.Equal("de", settings.Culture);
            // Setting Culture raises PropertyChanged.
            Assert.NotNull(changed);
        }

        /// <summary>A TaalstrBDeclarations.Txt whose string n reads "s{n}-{language}"; the taal box reads it.</summary>
        static void UseTaalFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bdtaal") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            // Writes 50 lines. Line n is "Strings|s{n}", a tab, "String", then 15 tab-separated
            // columns "s{n}-1" to "s{n}-15".
            File.WriteAllText(dir + "TaalstrBDeclarations.Txt", string.Concat(Enumerable.Range(0, 50).Select(n =>
                "Strings|s" + n + "\tString\t" + string.Join("\t", Enumerable.Range(1, 15).Select(i => "s" + n + "-" + i)) + "\r\n")));
            // Path is static, so every later reader of the taal box uses this directory until the
            // path is set again.
            TBDTaalBox.Path = dir;
        }

        [Fact]
        public void TaalBoxReadsItsStringsInTheChosenLanguage()
        {
            UseTaalFile();
            TBDTaalBox.Language = 3;
            // Language 3 picks the third column after "String", so string 12 reads "s12-3".
            Assert.Equal("s12-3", TBDTaalBox.GetString(TBDTaalBox.eq.ra, 12));
        }

        [Fact]
        public void IsOddAndIsEvenHoldForNegativeValues()
        {
            Assert.True(MathTools.IsOdd(-3));
            Assert.False(MathTools.IsOdd(-4));
            Assert.True(MathTools.IsEven(-4));
            Assert.False(MathTools.IsEven(7));
        }

        [Fact]
        public void CubicSplineIsTheNaturalSplineThroughTheNodes()
        {
            var spline = new TCubicSpline(new[] { new doublexy { x = 0, y = 0 }, new doublexy { x = 1, y = 1 }, new doublexy { x = 2, y = 4 }, new doublexy { x = 3, y = 9 } });
            Assert.Equal(4, spline.Value(2), 9);
            // Second derivatives 0, 2.4, 2.4, 0: the middle of [1, 2] is 2.5 - 4.8 / 16.
            Assert.Equal(2.2, spline.Value(1.5), 9);
        }

        [Fact]
        public void LinearFunctionInterpolatesInsideTheTable()
        {
            var data = new TFunctionData { Data = new[] { new doublexy { x = 0, y = 0 }, new doublexy { x = 1, y = 10 }, new doublexy { x = 3, y = 30 } } };
            // x = 2 lies between (1, 10) and (3, 30): 10 + (2 − 1) / (3 − 1) × 20 = 20.
            Assert.Equal(20, TXYFunction.GetFunction(data).GetValue(2), 9);
        }

        [Fact]
        public void FunctionDataKeepsItsInterpolationThroughXml()
        {
            var data = new TFunctionData { Data = new[] { new doublexy { x = 0, y = 1 } }, Interpolation = GalreTia.UBSM.Math.Interpolation.Spline };
            var xml = new TNativeXml();
            data.WriteToXMLDoc(xml.Root);
            var read = new TFunctionData();
            read.ReadFromXMLDoc(xml.Root);
            Assert.Equal(GalreTia.UBSM.Math.Interpolation.Spline, read.Interpolation);
        }

        [Fact]
        public void GeneralToolsXmlHelpersFindTheIndexedChildren()
        {
            var xml = new TNativeXml();
            GT.WriteDoubleInXML(xml.Root, "Value", 1.5, 0);
            GT.WriteDoubleInXML(xml.Root, "Value", 2.5, 1);
            GT.WriteStringInXML(xml.Root, "Name", "a");
            GT.WriteStringInXML(xml.Root, "Name", "b");
            // With index 1, the second Value, 2.5, is read; the Name written twice without an
            // index reads back as the later "b".
            Assert.Equal(2.5, GT.ReadDoubleInXML(xml.Root, "Value", 0, 1));
            Assert.Equal("b", GT.ReadStringInXML(xml.Root, "Name"));
            // A missing child gives the supplied default.
            Assert.Equal(7, GT.ReadIntegerInXML(xml.Root, "Missing", 7));
            // A difference of 1e-9 counts as equal, so IsGreaterThan is false for it too.
            Assert.True(GT.CompareReal(1.0, 1.0 + 1e-9));
            Assert.False(GT.IsGreaterThan(1.0 + 1e-9, 1.0));
            // A comma is accepted as the decimal separator.
            Assert.Equal(1.25, GT.StringToFloat("1,25"));
        }

        /// <summary>
        /// Takes x, y pairs in turn; an odd count would index past the end.
        /// </summary>
        static ArrayList Points(params double[] xy)
        {
            var list = new ArrayList();
            for (int i = 0; i < xy.Length; i += 2) list.Add(new doublexy { x = xy[i], y = xy[i + 1] });
            return list;
        }

        static TMaterial Steel()
        {
            var m = new TMaterial { DefaultName = "S355", MaterialType = MaterialType.Steel };
            m[Standards.Eurocode] = 210e9;
            m.SetSteel_Gamma(0, Standards.Eurocode, 1.0);
            // fy 355 up to 16 mm, 345 up to 40 mm.
            m.SetSteelStrengthFunction(Points(0, 355e6, 0.016, 355e6, 0.04, 345e6), TSteelParameterType.sptFy, Standards.Eurocode);
            m.SetSteelStrengthFunction(Points(0, 490e6, 0.016, 490e6, 0.04, 470e6), TSteelParameterType.sptFu, Standards.Eurocode);
            return m;
        }

        [Fact]
        public void MaterialKeepsItsValuesPerStandard()
        {
            var m = Steel();
            Assert.True(m.Exists(Standards.Eurocode));
            Assert.False(m.Exists(Standards.None));
            Assert.Equal(210e9, m[Standards.Eurocode]);
            // Copy makes the None standard exist, carrying the Eurocode values.
            m.Copy(Standards.Eurocode, Standards.None);
            Assert.True(m.Exists(Standards.None));
            Assert.True(((TMaterial)m.Clone()).EqualContent(m));
            Assert.Equal(1.25, TMaterial.GetDefaultGamma(TMaterial.gm.sw, 2, 0));
        }

        [Fact]
        public void MatFilterChecksTypeAndStandard()
        {
            var filter = new TMatFilter { MaterialType = MaterialType.Steel, Standard = Standards.Eurocode };
            Assert.True(filter.TryMaterial(Steel()));
            // Changing only the type makes the same steel fail the filter.
            filter.MaterialType = MaterialType.Concrete;
            Assert.False(filter.TryMaterial(Steel()));
        }

        [Fact]
        public void MaterialReporterTabulatesTheStrengthZones()
        {
            UseTaalFile();
            var table = GalreTia.Material.TMaterialReporter.GetMaterialSteelInformation(GalreTia.Material.TMaterialReporter.ip.Instance, Steel(), Standards.Eurocode, new TBasicUnits(), false);
            // Three rows by three columns: a header row of zones in millimetres, then fy and fu
            // per zone, with the pascal values divided by a million.
            Assert.Equal(3, table.Length);
            Assert.Equal(3, table[0].Length);
            Assert.Equal("0 - 16", table[0][1]);
            Assert.Equal("16 - 40", table[0][2]);
            Assert.Equal("355", table[1][1]);
            Assert.Equal("470", table[2][2]);
        }

        [Fact]
        public void ThermalToolsReadTheConductivityOfTheMaterial()
        {
            var m = Steel();
            var tools = new GalreTia.UBSM.TUBSMMaterialTools(m.MaterialItem);
            var self = TUBSMThermalTools.hm.Instance;
            Assert.False(TUBSMThermalTools.ConductivityValidForThickness(self, m, tools, Standards.Eurocode, EThermalTablesProfileType.ttptI, 0.01));
            m.set_ConductivityType(Standards.Eurocode, EConductivityType.tcValue);
            Assert.True(TUBSMThermalTools.ConductivityValidForThickness(self, m, tools, Standards.Eurocode, EThermalTablesProfileType.ttptI, 0.01));

            m.set_ConductivityType(Standards.Eurocode, EConductivityType.tcCustomTables);
            var table = new ArrayList();
            // Each point has its running index as X and a thickness as Y.
            foreach (var t in new[] { 0.005, 0.02, 0.04 }) table.Add(new GalreTia.UBSM.Math.Vector2 { X = table.Count, Y = t });
            tools.AddFunction(GalreTia.UBSM.TCommonUBSM.CreatePropertyFunction(GalreTia.UBSM.TCommonUBSM.fq.sb, "CustomConductivity_I_Thickness", table), Standards.Eurocode);
            double min = 0, max = 0;
            Assert.True(TUBSMThermalTools.ConductivityForThicknessLimits(self, m, tools, Standards.Eurocode, EThermalTablesProfileType.ttptI, ref min, ref max));
            // The limits come from the smallest and largest Y, 0.005 and 0.04.
            Assert.Equal((0.005, 0.04), (min, max));
        }

        [Fact]
        public void MaterialStandardListOffersTheStandardsInUse()
        {
            UseTaalFile();
            var parent = new Borland.Vcl.TComboBox(null);
            var annex = new Borland.Vcl.TComboBox(null);
            var used = new Borland.Vcl.TCheckBox(null);
            var list = new TMaterialStandardList(parent, annex, used, null, null, s => true,
                new[] { Standards.Eurocode, Standards.NEN_6720 }, false, Steel(), Standards.NEN_6720);
            // The parent combo lists the two standards offered, and the list starts on the one
            // passed last.
            Assert.Equal(2, parent.Items.Count);
            Assert.Equal(Standards.NEN_6720, list.Standard);
        }
    }
}
