using System;
using System.Collections;
using Borland.Vcl;
using Galretia;
using GalreTia;
using GalreTia.UBSM.General;
using Xunit;
using GT = global::Galretia.Units.GeneralTools;
using MaterialType = GalreTia.UBSM.Physical.MaterialType;

namespace Tests.Galretia
{
    [Collection("021 GeneralTools")]
    public class LibraryTests
    {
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
            TSectionLibraryOperations.WriteSections(TSectionLibraryOperations.ic.Instance, xml.Root, written);
            var read = new ArrayList();
            TSectionLibraryOperations.ReadSections(TSectionLibraryOperations.ic.Instance, xml.Root, ref read);
            var s = Assert.IsType<TParametricSection>(Assert.Single(read));
            Assert.Equal(((TParametricSection)written[0]).ID, s.ID);
            Assert.Equal(100, s.GetMeasurement("B"), 6);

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
            var timber = GT.SetXMLChildObject(GT.SetXMLChildObject(node, "AllTimberParameters", -1), "Parameters", 0);
            GT.WriteIntegerInXMLFile(timber, "class", 30);
            var material = new TMaterial { MaterialType = MaterialType.Timber };
            TMaterialIO.ReadFromXMLDocument(TMaterialIO.hf.Instance, node, ref material);
            var standard = global::Galretia.Units.NormInformation.GetStandard(1, 0, MaterialType.Timber);
            Assert.Equal(11e9, material[standard]);
            Assert.True(material.Exists(EMaterialProperties.TIMBERCLASS, standard, false, false));
            Assert.True(material.Exists(EMaterialProperties.GetKdef(EMaterialProperties.hd.Instance, 2), standard, false, false));
        }
    }
}
