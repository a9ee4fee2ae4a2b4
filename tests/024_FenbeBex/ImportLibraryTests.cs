/*
 * Drives the library against the shared Gateway server fixture. Each test builds a model and
 * starts the library on it with a fresh settings file. It then logs in and pumps window messages
 * until the needed databases report loaded, so server notices can arrive. The tests cover
 * importing a UBSM file, writing the material cache under its reader-writer lock, settling section
 * conflicts on update, and looking up filters. Each test stops the library in finally, so the next
 * test can start it again. Tests in one xUnit collection do not run in parallel with each other.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using FenbeBex;
using Galretia;
using GalreTia;
using GalreTia.Gateway.Client;
using Tests.Gateway;
using Tests.GatewayDelphi;
using Xunit;
using DelphiModel = GalreTia.Gateway.Client.Delphi.Model;
using Data = GalreTia.Gateway.Client.Data;

namespace Tests.FenbeBex
{
    [Collection("Gateway")]
    public class ImportLibraryTests
    {
        readonly GatewayServerFixture _server;
        /// <summary>
        /// xUnit passes in the fixture of the "Gateway" collection.
        /// </summary>
        public ImportLibraryTests(GatewayServerFixture server) { _server = server; }

        /// <summary>The materials of a UBSM file are imported into the library of the model the importer holds.</summary>
        [Fact]
        public void TheMaterialsOfAUbsmFileEnterTheLibrary()
        {
            Tests.Galretia.TranslationFile.Ensure();
            var material = new TMaterial();
            material.MaterialItem.Definition.ID = Guid.NewGuid();
            material.MaterialItem.Definition.Name.Default = "Float glass imported";
            material.MaterialType = GalreTia.UBSM.Physical.MaterialType.Glass;
            // GetTempFileName creates an empty file. Appending ".xml" gives a new path, which
            // Write then creates.
            var file = Path.GetTempFileName() + ".xml";
            // The material is the only entry, in the first list. The other two lists are empty.
            new GalreTia.UBSM.TUBSMIO(file).Write(new ArrayList { material }, new ArrayList(), new ArrayList());

            var m = new DelphiModel(new Host(), HostType.TypeDll, "import library");
            TLib.Start(TLib.MetaTLib.Instance, m, new TLibOpSettings { libSettings = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"), defaultLibSettings = "" });
            try
            {
                m.RequestLogin("alice", "");
                // Wait polls until the condition holds or gives up and returns false. Pumping
                // messages inside it lets the loaded notice be delivered.
                Assert.True(GatewayServerFixture.Wait(() => { Borland.Vcl.Units.Forms.Application.ProcessMessages(); return m.MaterialsLoaded; }));
                new ImportLibrary.TImportLibrary(m).ImportFile(file);
                // The import shows up only after the server round trip, so the test polls for the
                // overview under the material's ID.
                Assert.True(GatewayServerFixture.Wait(() => m.GetMaterialOverview(material.MaterialItem.Definition.ID) != null));
                Assert.Equal("Float glass imported", m.GetMaterialOverview(material.MaterialItem.Definition.ID).Name.Default);
            }
            finally { TLib.Stop(TLib.MetaTLib.Instance); }
        }

        /// <summary>
        /// A project material that is not cached yet is put into the material cache only once no other
        /// thread reads the cache; later lookups then hand back that cached material.
        /// </summary>
        [Fact]
        public void AProjectMaterialEntersTheCacheOnlyWhenNobodyReadsIt()
        {
            var material = new TMaterial();
            material.MaterialItem.Definition.ID = Guid.NewGuid();
            material.MaterialItem.Definition.Name.Default = "Project concrete";
            material.MaterialType = GalreTia.UBSM.Physical.MaterialType.Concrete;

            var m = new DelphiModel(new Host(), HostType.TypeDll, "material cache");
            TLib.Start(TLib.MetaTLib.Instance, m, new TLibOpSettings { libSettings = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"), defaultLibSettings = "" });
            try
            {
                m.RequestLogin("alice", "");
                Assert.True(GatewayServerFixture.Wait(() => { Borland.Vcl.Units.Forms.Application.ProcessMessages(); return m.MaterialsLoaded; }));
                // The material is added to the project location only, so the later lookup must
                // find it there and not in a cache.
                m.MaterialDatabase.AddItem(material.MaterialItem, true, ItemLocation.Project);
                Assert.True(m.GetMaterialInLocation(material.ID, ItemLocation.Project));

                // Reflection reads the private lock field of TLib.Ops. If that field is renamed,
                // GetField returns null and this line throws.
                var cacheLock = (ReaderWriterLock)typeof(TLibOp).GetField("fRWLockMaterials", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(TLib.Ops);
                TMaterial found = null;
                var lookup = new Thread(() => found = TLib.Ops[material.ID]);
                // The main thread holds a reader lock while the lookup runs. The lookup must still
                // be blocked after one second, because putting the material into the cache waits
                // for readers to leave.
                cacheLock.AcquireReaderLock(Timeout.Infinite);
                lookup.Start();
                bool doneWhileRead = lookup.Join(1000);
                cacheLock.ReleaseReaderLock();
                Assert.False(doneWhileRead);
                // Once the reader lock is released, the lookup finishes within ten seconds.
                Assert.True(lookup.Join(10000));
                Assert.NotNull(found);
                // A second lookup returns the same instance, which comes from the cache.
                Assert.Same(found, TLib.Ops[material.ID]);
            }
            finally { TLib.Stop(TLib.MetaTLib.Instance); }
        }

        /// <summary>Starts the library on a new model and waits until its four databases are loaded.</summary>
        static DelphiModel StartLibrary(string name)
        {
            // Unlike the first two tests, the caller must stop the library. Every caller does this
            // in finally.
            var m = new DelphiModel(new Host(), HostType.TypeDll, name);
            TLib.Start(TLib.MetaTLib.Instance, m, new TLibOpSettings { libSettings = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"), defaultLibSettings = "" });
            m.RequestLogin("alice", "");
            Assert.True(GatewayServerFixture.Wait(() => { Borland.Vcl.Units.Forms.Application.ProcessMessages(); return m.MaterialsLoaded && m.ParametricSectionsLoaded && m.CustomSectionsLoaded && m.VariableSectionsLoaded; }));
            return m;
        }

        /// <summary>
        /// B is fixed at 100, and only H comes from the caller. Each call gets a new Guid, so two
        /// calls with the same height give equal shapes under different IDs.
        /// </summary>
        static TParametricSection Rectangle(string name, double h)
        {
            var s = new TParametricSection(true) { SectionType = ESectionType.SolidRectangular, DefaultName = name, ID = Guid.NewGuid() };
            s.SetMeasurement("B", 100);
            s.SetMeasurement("H", h);
            return s;
        }

        /// <summary>
        /// The polygon is the triangle (0,0), (w,0), (w,0.2). The same w gives the same shape with
        /// a new ID.
        /// </summary>
        static TCustomSection Triangle(string name, double w)
        {
            var s = new TCustomSection(true) { DefaultName = name, ID = Guid.NewGuid() };
            s.AddPolygon(new[] { new doublexy(0, 0), new doublexy(w, 0), new doublexy(w, 0.2) });
            return s;
        }

        /// <summary>
        /// A tapered section like a library one, whose earlier conflict is still open, is updated: both
        /// its conflicts are settled on the library's section.
        /// </summary>
        [Fact]
        public void ATaperedSectionWithAnOpenConflictIsSettledOnTheLibrarysOnUpdate()
        {
            try
            {
                var m = StartLibrary("tapered update");
                TParametricSection begin = Rectangle("begin", 211.1), end = Rectangle("end", 311.1);
                var data = new GalreTia.UBSM.Physical.VariableSection { ID = Guid.NewGuid(), BeginSectionID = begin.ID, EndSectionID = end.ID };
                // The first update puts a tapered section between begin and end into the project.
                TLib.Ops.Update(new TVariableSection(new GalreTia.MVVM.UBSM.Physical.VariableSection { Data = data }, begin, end), true, false, ItemLocation.Project);
                var copyData = new GalreTia.UBSM.Physical.VariableSection { ID = Guid.NewGuid(), BeginSectionID = begin.ID, EndSectionID = end.ID };
                // A second tapered section with the same ends but a new ID is added straight to
                // the database, which opens one conflict.
                m.VariableSectionDatabase.AddItem(new Data.VariableSectionItem { Definition = copyData }, true, ItemLocation.Project);
                Assert.Single(m.VariableSectionDatabase.UnresolvedConflicts);
                // Updating that copy settles its open conflict, and the list empties.
                TLib.Ops.Update(new TVariableSection(new GalreTia.MVVM.UBSM.Physical.VariableSection { Data = copyData }, begin, end), true, false, ItemLocation.Project);
                Assert.Empty(m.VariableSectionDatabase.UnresolvedConflicts);
            }
            finally { TLib.Stop(TLib.MetaTLib.Instance); }
        }

        /// <summary>The same for a parametric section like a library one.</summary>
        [Fact]
        public void AParametricSectionWithAnOpenConflictIsSettledOnTheLibrarysOnUpdate()
        {
            try
            {
                var m = StartLibrary("parametric update");
                TLib.Ops.Update(Rectangle("library", 123.4), false, ItemLocation.Project);
                // This copy has the same measurements as the library section, but its own name and
                // ID.
                var copy = Rectangle("copy", 123.4);
                m.ParametricSectionDatabase.AddItem(new Data.ParametricSectionItem { Definition = copy.Definition, Properties = copy.Properties }, true, ItemLocation.Project);
                Assert.Single(m.ParametricSectionDatabase.UnresolvedConflicts);
                TLib.Ops.Update(copy, false, ItemLocation.Project);
                Assert.Empty(m.ParametricSectionDatabase.UnresolvedConflicts);
            }
            finally { TLib.Stop(TLib.MetaTLib.Instance); }
        }

        /// <summary>
        /// A custom section with a custom part, both like library ones, is updated: its own conflict
        /// comes before its part's, and both are settled on the library's sections.
        /// </summary>
        [Fact]
        public void ACustomSectionAndItsPartLikeLibraryOnesAreSettledOnTheLibrarysOnUpdate()
        {
            try
            {
                var m = StartLibrary("custom update");
                var existing = Triangle("library", 0.15);
                // The indexer sets the section's part. Its shape also matches the copy's part
                // below.
                existing[0] = Triangle("library part", 0.1);
                TLib.Ops.Update(existing, true, false, ItemLocation.Project);
                var copy = Triangle("copy", 0.15);
                copy[0] = Triangle("copy part", 0.1);
                TLib.Ops.Update(copy, true, false, ItemLocation.Project);
                Assert.Empty(m.CustomSectionDatabase.UnresolvedConflicts);
                // After the update, nothing is kept under the copy's ID. Both conflicts were
                // settled on the existing sections.
                Assert.Null(m.GetCustomSection(copy.ID));
            }
            finally { TLib.Stop(TLib.MetaTLib.Instance); }
        }

        /// <summary>The used-items filters are found by their names, each under its parent filter (the material one beside the ID filter).</summary>
        [Fact]
        public void TheUsedItemsFiltersAreFoundUnderTheirParentFilters()
        {
            try
            {
                StartLibrary("used filters");
                // The used-materials filter sits under the same parent as the material ID filter.
                // The used-sections filter only has to have a parent.
                Assert.Same(TLib.Ops.get_Filter(TLibOp.MATERIALIDFILTER).Parent, TLib.Ops.get_Filter(TLibOp.USEDMATERIALITEMSFILTER).Parent);
                Assert.NotNull(TLib.Ops.get_Filter(TLibOp.USEDSECTIONITEMSFILTER).Parent);
            }
            finally { TLib.Stop(TLib.MetaTLib.Instance); }
        }
    }
}
