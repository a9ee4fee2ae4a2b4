/*
 * Checks the XML reading and writing of the section library and of materials. Sections are written
 * and read back through both TNativeXml and TXMLDocument roots. Material files are built by hand
 * with the GeneralTools writers and read by TMaterialIO.ReadFromXMLDocument. The results are then
 * checked per standard taken from NormInformation.GetStandard. The material tests show the reader
 * filling in values the file leaves out, and how steel strength ranges become zone limits.
 */
using System;
using System.Collections;
using System.Linq;
using Borland.Vcl;
using Galretia;
using GalreTia;
using GalreTia.UBSM.General;
using Xunit;
using GT = global::Galretia.Units.GeneralTools;
using MaterialType = GalreTia.UBSM.Physical.MaterialType;

namespace Tests.Galretia
{
    /// <summary>
    /// Shares a collection with the other classes that use GeneralTools, so xUnit runs them one
    /// after another.
    /// </summary>
    [Collection("021 GeneralTools")]
    public class LibraryTests
    {
        /// <summary>
        /// The ID is left as constructed, and the round trip below checks that it is read back
        /// unchanged.
        /// </summary>
        static TParametricSection Rectangle()
        {
            var s = new TParametricSection(true) { SectionType = ESectionType.SolidRectangular, DefaultName = "R" };
            s.SetMeasurement("B", 100);
            s.SetMeasurement("H", 200);
            return s;
        }

        [Fact]
        public void SectionLibraryWritesAndReadsItsSections()
        {
            var written = new ArrayList { Rectangle() };
            var xml = new TNativeXml();
            // ReadSections fills the list passed by ref; here that list is a fresh one, so exactly
            // the written section is expected.
            TSectionLibraryOperations.WriteSections(TSectionLibraryOperations.ic.Instance, xml.Root, written);
            var read = new ArrayList();
            TSectionLibraryOperations.ReadSections(TSectionLibraryOperations.ic.Instance, xml.Root, ref read);
            var s = Assert.IsType<TParametricSection>(Assert.Single(read));
            Assert.Equal(((TParametricSection)written[0]).ID, s.ID);
            Assert.Equal(100, s.GetMeasurement("B"), 6);

            // The same operations also accept a TXMLDocument node as the root.
            var doc = new TXMLDocument((System.ComponentModel.Component)null);
            var root = doc.AddChild("Library", "");
            TSectionLibraryOperations.WriteSections(TSectionLibraryOperations.ic.Instance, root, written);
            read = new ArrayList();
            TSectionLibraryOperations.ReadSections(TSectionLibraryOperations.ic.Instance, root, ref read);
            Assert.Equal(ESectionType.SolidRectangular, Assert.IsType<TParametricSection>(Assert.Single(read)).SectionType);
        }

        [Fact]
        public void MaterialIOReadsAnOldTimberMaterial()
        {
            var doc = new TXMLDocument((System.ComponentModel.Component)null);
            var node = doc.AddChild("Material", "");
            GT.WriteDoubleInXMLFile(node, "YoungModulus", 11e9);
            GT.WriteDoubleInXMLFile(node, "Density", 420);
            // Timber values sit under AllTimberParameters, in the Parameters child at index 0.
            var timber = GT.SetXMLChildObject(GT.SetXMLChildObject(node, "AllTimberParameters", -1), "Parameters", 0);
            GT.WriteIntegerInXMLFile(timber, "class", 30);
            // The type is set before reading. The checks below find the Young's modulus through
            // the indexer, the class, and a Kdef entry for index 2 that the file never writes.
            var material = new TMaterial { MaterialType = MaterialType.Timber };
            TMaterialIO.ReadFromXMLDocument(TMaterialIO.hf.Instance, node, ref material);
            var standard = global::Galretia.Units.NormInformation.GetStandard(1, 0, MaterialType.Timber);
            Assert.Equal(11e9, material[standard]);
            Assert.True(material.Exists(EMaterialProperties.TIMBERCLASS, standard, false, false));
            Assert.True(material.Exists(EMaterialProperties.GetKdef(EMaterialProperties.hd.Instance, 2), standard, false, false));
        }

        /// <summary>
        /// Writes a RANGE child at the given index holding each named double, and returns that
        /// child.
        /// </summary>
        static Borland.Vcl.IXMLNode Range(Borland.Vcl.IXMLNode group, int index, params (string name, double value)[] values)
        {
            var range = GT.SetXMLChildObject(group, "RANGE", index);
            foreach (var (name, value) in values) GT.WriteDoubleInXMLFile(range, name, value);
            return range;
        }

        /// <summary>
        /// Copies the list into an array so that Assert.Equal can compare it element by element.
        /// </summary>
        static double[] Zones(TAdvListDouble zones) => Enumerable.Range(0, zones.Count).Select(i => zones[i]).ToArray();

        [Fact]
        public void MaterialIOReadsTheSteelGroupsOfANormAndOfANationalAnnex()
        {
            var doc = new TXMLDocument((System.ComponentModel.Component)null);
            var node = doc.AddChild("Material", "");
            var all = GT.SetXMLChildObject(node, "AllSteelParameters", -1);
            // A group without NAD is the norm itself (TNormParameters): ranges by their upper limits.
            var norm = GT.SetXMLChildObject(all, "Parameters", 0);
            GT.WriteIntegerInXMLFile(norm, "Norm", 2);
            GT.WriteDoubleInXMLFile(norm, "GM0", 1.05);
            Range(norm, 0, ("UpperLimit", 16), ("fy", 355), ("fu", 490));
            Range(norm, 1, ("UpperLimit", 40), ("fy", 345), ("fu", 470));
            // A group with a NAD (TNADParameters): ranges by their own lower and upper limits.
            var nad = GT.SetXMLChildObject(all, "Parameters", 1);
            GT.WriteIntegerInXMLFile(nad, "Norm", 2);
            GT.WriteIntegerInXMLFile(nad, "NAD", 5);
            Range(nad, 0, ("LowerLimit", 3), ("UpperLimit", 100), ("fy", 275), ("fu", 430));
            var material = new TMaterial { MaterialType = MaterialType.Steel, MaterialVersion = 1 };
            TMaterialIO.ReadFromXMLDocument(TMaterialIO.hf.Instance, node, ref material);

            var tools = new GalreTia.UBSM.TUBSMMaterialTools(material.MaterialItem);
            var eurocode = global::Galretia.Units.NormInformation.GetStandard(2, 0, MaterialType.Steel);
            var annex = global::Galretia.Units.NormInformation.GetStandard(2, 5, MaterialType.Steel);
            Assert.Equal(1.05, tools.GetValue(EMaterialProperties.GAMMAM + "0", eurocode));
            // A factor the file leaves out is the norm's own.
            Assert.Equal(TGalreTiaSteelParameters.GetStandardGamma(TGalreTiaSteelParameters.Meta.Instance, 1, eurocode), tools.GetValue(EMaterialProperties.GAMMAM + "1", eurocode));
            // Norm ranges start at the previous upper limit: 16 gives 0–16, then 40 gives 16–40.
            // They are listed as lower and upper pairs: 0, 16, 16, 40.
            Assert.Equal(new[] { 0.0, 16, 16, 40 }, Zones(material.GetRangeZones(eurocode, TSteelParameterType.sptFy)));
            // The annex group keeps its own limits, 3 to 100, under standard 2 with NAD 5.
            Assert.Equal(new[] { 3.0, 100 }, Zones(material.GetRangeZones(annex, TSteelParameterType.sptFu)));
        }

        [Fact]
        public void MaterialIOReadsConcreteGroupsWithTheirDefaults()
        {
            var doc = new TXMLDocument((System.ComponentModel.Component)null);
            var node = doc.AddChild("Material", "");
            var group = GT.SetXMLChildObject(GT.SetXMLChildObject(node, "AllConcreteParameters", -1), "Parameters", 0);
            GT.WriteIntegerInXMLFile(group, "Norm", 1);
            // Only fck is written; the reader sets FCT itself, to 2.56 for fck 30 under this
            // standard.
            GT.WriteDoubleInXMLFile(group, "fck", 30);
            var material = new TMaterial { MaterialType = MaterialType.Concrete, MaterialVersion = 1 };
            TMaterialIO.ReadFromXMLDocument(TMaterialIO.hf.Instance, node, ref material);
            var tools = new GalreTia.UBSM.TUBSMMaterialTools(material.MaterialItem);
            var standard = global::Galretia.Units.NormInformation.GetStandard(1, 0, MaterialType.Concrete);
            Assert.Equal(30, tools.GetValue(EMaterialProperties.FCK, standard));
            Assert.Equal(2.56, tools.GetValue(EMaterialProperties.FCT, standard));
        }
    }
}
