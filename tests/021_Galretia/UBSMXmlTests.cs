/*
 * Round-trip tests for section and material data. TUBSMIO writes sections and materials to a
 * temporary file, and fresh TUBSMIO instances read them back. TUBSMXMLGenerator writes and reads
 * measurements and point regions through both an IXMLNode document and TNativeXml. TSectionIO
 * turns old-style Section nodes into parametric or variable sections and reports their concrete
 * covers to an attached TLegacyReader. Each file-based test deletes its temporary file in a
 * finally block.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Borland.Vcl;
using Galretia;
using GalreTia;
using GalreTia.UBSM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
using Xunit;
using GT = global::Galretia.Units.GeneralTools;

namespace Tests.Galretia
{
    /// <summary>
    /// xUnit does not run tests in the same named collection in parallel, so these tests run one at
    /// a time with the other classes in this collection.
    /// </summary>
    [Collection("021 GeneralTools")]
    public class UBSMXmlTests
    {
        /// <summary>
        /// The GUID in "N" format adds 32 hex digits with no hyphens, so every call gives a new
        /// file name and test runs cannot collide.
        /// </summary>
        static string TempFile() => Path.Combine(Path.GetTempPath(), "ubsm" + Guid.NewGuid().ToString("N") + ".xml");

        [Fact]
        public void TUBSMIOWritesSectionsAndMaterialsAndReadsThemBack()
        {
            var material = new TMaterial { DefaultName = "S235", MaterialType = GalreTia.UBSM.Physical.MaterialType.Steel };
            material[Standards.Eurocode] = 210e9;
            var section = new TParametricSection(true) { SectionType = ESectionType.SolidRectangular, DefaultName = "R100x200" };
            section.SetMeasurement("B", 100);
            section.SetMeasurement("H", 200);
            string path = TempFile();
            try
            {
                // A new TUBSMIO is made for the write and for each read on the same path, so the
                // reads must come from the file and not from the writer's memory.
                new TUBSMIO(path).Write(new ArrayList { material }, new ArrayList { section }, null);
                var materials = new TUBSMIO(path).ReadMaterials();
                var sections = new TUBSMIO(path).ReadSections();
                // Assert.Single requires exactly one material, and matching IDs show that identity
                // survived the round trip, not just the field values.
                var m = Assert.IsType<TMaterial>(Assert.Single(materials));
                Assert.Equal(material.ID, m.ID);
                Assert.Equal("S235", m.DefaultName);
                Assert.Equal(GalreTia.UBSM.Physical.MaterialType.Steel, m.MaterialType);
                var s = Assert.IsType<TParametricSection>(Assert.Single(sections));
                Assert.Equal(section.ID, s.ID);
                Assert.Equal(ESectionType.SolidRectangular, s.SectionType);
                Assert.Equal(200, s.GetMeasurement("H"), 6);
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void TUBSMIOWritesATaperedSectionAndReadsItBack()
        {
            // The IDs are set here because the variable section's data refers to both ends by ID
            // before anything is written.
            var begin = new TParametricSection(true) { ID = Guid.NewGuid(), SectionType = ESectionType.SolidRectangular, DefaultName = "R100x200" };
            var end = new TParametricSection(true) { ID = Guid.NewGuid(), SectionType = ESectionType.SolidRectangular, DefaultName = "R100x300" };
            foreach (var (s, h) in new[] { (begin, 200.0), (end, 300.0) }) { s.SetMeasurement("B", 100); s.SetMeasurement("H", h); }
            var data = new VariableSection { ID = Guid.NewGuid(), BeginSectionID = begin.ID, EndSectionID = end.ID };
            var tapered = new TVariableSection(new GalreTia.MVVM.UBSM.Physical.VariableSection { Data = data }, begin, end);
            string path = TempFile();
            try
            {
                // Both end sections are written next to the tapered one. The ID checks below
                // confirm that the read-back tapered section is linked to ends with the same IDs.
                new TUBSMIO(path).Write(new ArrayList(), new ArrayList { begin, end, tapered }, null);
                var sections = new TUBSMIO(path).ReadSections();
                // OfType skips the two parametric end sections, leaving the single variable
                // section.
                var t = Assert.Single(sections.OfType<TVariableSection>());
                Assert.Equal(data.ID, t.ID);
                Assert.Equal(begin.ID, t.BeginSection.ID);
                Assert.Equal(end.ID, t.EndSection.ID);
            }
            finally { File.Delete(path); }
        }

        /// <summary>
        /// Each call builds a new Measurement with non-default fields, so every field must survive
        /// the round trip. The comparison goes through Equals, not reference identity.
        /// </summary>
        static Measurement Sample() => new Measurement { ID = 3, Name = "tw", Value = 0.0065, Quantity = Quantity.Length };

        [Fact]
        public void GeneratorWritesAndReadsThroughIXMLNode()
        {
            var doc = new TXMLDocument((System.ComponentModel.Component)null);
            var node = doc.AddChild("Measurement", "");
            TUBSMXMLGenerator.WriteMeasurementInXMLFile(TUBSMXMLGenerator.ha.tk, Sample(), node);
            var back = new Measurement();
            TUBSMXMLGenerator.ReadMeasurementFromXMLFile(TUBSMXMLGenerator.ha.tk, back, node);
            Assert.True(Sample().Equals(back));

            var region = new PointRegion { ID = 2, Radius = 0.01, IsOpening = true };
            // The location is set after the initializer, so X is not at its default when written.
            region.Location.X = 0.5;
            // The region goes into its own child node under the document element.
            var regionNode = doc.DocumentElement.AddChild("PointRegion");
            TUBSMXMLGenerator.WritePointRegionInXMLFile(TUBSMXMLGenerator.ha.tk, region, regionNode);
            var regionBack = new PointRegion();
            TUBSMXMLGenerator.ReadPointRegionFromXMLFile(TUBSMXMLGenerator.ha.tk, regionBack, regionNode);
            Assert.True(region.Equals(regionBack));
        }

        [Fact]
        public void GeneratorWritesAndReadsThroughNativeXml()
        {
            var xml = new TNativeXml();
            // The same generator methods take a TNativeXml root in place of an IXMLNode.
            TUBSMXMLGenerator.WriteMeasurementInXMLFile(TUBSMXMLGenerator.ha.tk, Sample(), xml.Root);
            var back = new Measurement();
            TUBSMXMLGenerator.ReadMeasurementFromXMLFile(TUBSMXMLGenerator.ha.tk, back, xml.Root);
            Assert.True(Sample().Equals(back));
            // A value equal to a new item's is not written, and reads back as that default.
            var empty = new TNativeXml();
            TUBSMXMLGenerator.WriteMeasurementInXMLFile(TUBSMXMLGenerator.ha.tk, new Measurement(), empty.Root);
            // NodeCount of 0 shows that the all-default measurement added no child nodes to the
            // root.
            Assert.Equal(0, empty.Root.NodeCount);
        }

        [Fact]
        public void OldSectionNodeBecomesAUBSMSection()
        {
            var doc = new TXMLDocument((System.ComponentModel.Component)null);
            var node = doc.AddChild("Section", "");
            GT.WriteStringInXMLFile(node, "Name", "100x200");
            GT.WriteStringInXMLFile(node, "Group", "R");
            GT.WriteIntegerInXMLFile(node, "SectionType", 1);
            var list = GT.SetXMLChildObject(node, "Measurements", -1);
            // The four measurements are stored by index; the test later expects "H" to read back
            // as 200.
            foreach (var (v, i) in new[] { (100.0, 0), (200.0, 1), (100.0, 2), (200.0, 3) })
                GT.WriteDoubleInXMLFile(list, "M", v, i);
            // The old layout must be recognised before it is converted.
            Assert.True(TSectionIO.IsOldSectionNode(TSectionIO.hw.uk, node));
            IDatabaseItem item = null;
            ArrayList materials = null;
            string group = null;
            TSectionIO.ReadFromXMLDocument(TSectionIO.hw.uk, node, ref item, ref materials, ref group);
            var s = Assert.IsType<TParametricSection>(item);
            Assert.Equal("R", group);
            // The group is returned through the ref argument and is also prefixed to the name with
            // a space, giving "R" + " " + "100x200".
            Assert.Equal("R 100x200", s.DefaultName);
            Assert.Equal(ESectionType.SolidRectangular, s.SectionType);
            Assert.Equal(200, s.GetMeasurement("H"), 6);
        }

        [Fact]
        public void OldSectionCoversAreReportedWithTheConvertedSection()
        {
            var doc = new TXMLDocument((System.ComponentModel.Component)null);
            var node = doc.AddChild("Section", "");
            GT.WriteStringInXMLFile(node, "Name", "300x500");
            GT.WriteIntegerInXMLFile(node, "SectionType", 1);
            // The covers are written directly on the section node, not inside the Measurements
            // list.
            foreach (var (name, v) in new[] { ("UpperCover", 30.0), ("LowerCover", 40.0), ("LeftCover", 25.0), ("RightCover", 45.0) })
                GT.WriteDoubleInXMLFile(node, name, v);
            var list = GT.SetXMLChildObject(node, "Measurements", -1);
            foreach (var (v, i) in new[] { (300.0, 0), (500.0, 1), (300.0, 2), (500.0, 3) })
                GT.WriteDoubleInXMLFile(list, "M", v, i);
            IDatabaseItem item = null;
            ArrayList materials = null;
            string group = null;
            var reader = new TLegacyReader();
            // The reader is attached only while the conversion runs and is detached in finally, so
            // it is not left attached if reading throws.
            reader.Attach();
            try { TSectionIO.ReadFromXMLDocument(TSectionIO.hw.uk, node, ref item, ref materials, ref group); }
            finally { reader.Detach(); }
            // Exactly one cover item is reported, and it carries the ID of the converted section.
            var found = Assert.IsType<TSectionConcreteCover>(Assert.Single(reader.legacyItems));
            Assert.Equal(item.ID, found.ID);
            // UpperCover, LowerCover, LeftCover and RightCover map to top, bottom, left and right.
            Assert.Equal((30.0, 40.0, 25.0, 45.0), (found.cover.top, found.cover.bottom, found.cover.left, found.cover.right));
        }
    }
}
