/*
 * Checks how TImportManager handles imported materials and sections that clash with items already
 * in the server library. Each test first saves a library item through a model logged in as another
 * user and stops that model. It then starts a Delphi model, logs in, loads the needed databases
 * and waits for each step before importing. The import returns the ID replacements it settled, and
 * the TImport…Items views over the same model show which conflicts stay open afterwards. A User
 * helper answers or watches the conflict-resolution dialog.
 */
using System.Collections;
using System.Collections.Generic;
using GalreTia;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.Delphi;
using Galretia;
using Tests.Gateway;
using Tests.DlgFireCurve;
using Tests.GatewayDelphi;
using Xunit;
using DelphiModel = GalreTia.Gateway.Client.Delphi.Model;

namespace Tests.Galretia
{
    /// <summary>
    /// Tests in the Gateway collection share one GatewayServerFixture, and xUnit does not run them
    /// in parallel with each other.
    /// </summary>
    [Collection("Gateway")]
    public class ImportManagerTests
    {
        readonly GatewayServerFixture _server;

        public ImportManagerTests(GatewayServerFixture server) { _server = server; }

        [Fact]
        public void AnImportThatClashesWithTheLibraryGoesToTheConflictDialog()
        {
            TranslationFile.Ensure();
            var existing = Tests.Gateway.LibraryTests.NewMaterial("S355", GalreTia.UBSM.Physical.MaterialType.Steel);
            // The library item is saved by a separate model that is stopped before the importing
            // model starts, so it is already on the server when the material database loads.
            var bob = ModelTests.StartLoggedIn(_server, "bob");
            bob.DatabaseService.SaveMaterial(existing, new GalreTia.UBSM.Analysis.MaterialProperties());
            bob.Stop();

            var m = new DelphiModel(new Host(), HostType.Diamonds, "import");
            m.Start();
            m.RequestLogin("alice", "");
            // Each wait result is asserted, so a timeout fails the test at the step that stalled.
            Assert.True(GatewayServerFixture.Wait(() => m.IsAuthenticated));
            m.LoadMaterialDatabase();
            Assert.True(GatewayServerFixture.Wait(() => m.MaterialsLoaded));

            var imported = new TMaterial();
            // Same ID as the library material but another name, so the import cannot take it as a
            // new item.
            imported.MaterialItem.Definition.ID = existing.ID;
            imported.MaterialItem.Definition.Name.Default = "S355 changed";
            var items = new TImportMaterialItems(m);
            // Nobody answers the dialog (Cancel): the conflict stays open and nothing is settled.
            Assert.Empty(TImportManager.ImportMaterials(null, new ArrayList { imported }, m, ItemLocation.Global));
            var conflicts = items.GetAllConflicts();
            Assert.Single(conflicts);
            // The existing side of the conflict carries the library ID, and the conflicting side
            // carries the imported name.
            Assert.Equal(existing.ID, items.GetID(items.GetExistingItem(conflicts[0])));
            Assert.Equal("S355 changed", items.GetName(items.GetConflictingItem(conflicts[0])));
            m.Stop();
        }

        static TParametricSection Rectangle(string name, double b = 123.4)
        {
            var s = new TParametricSection(true) { SectionType = ESectionType.SolidRectangular, DefaultName = name, ID = System.Guid.NewGuid() };
            s.SetMeasurement("B", b);
            s.SetMeasurement("H", 234.5);
            return s;
        }

        /// <summary>
        /// Saves existing to the library, then returns a started, logged-in model whose parametric
        /// and custom section databases have both finished loading; the caller stops it.
        /// </summary>
        DelphiModel StartWithLibrary(string name, TParametricSection existing)
        {
            var bob = ModelTests.StartLoggedIn(_server, "bob");
            bob.DatabaseService.SaveParametricSection(existing.Definition, new GalreTia.UBSM.Analysis.SectionProperties());
            bob.Stop();
            var m = new DelphiModel(new Host(), HostType.Diamonds, name);
            m.Start();
            m.RequestLogin("alice", "");
            Assert.True(GatewayServerFixture.Wait(() => m.IsAuthenticated));
            m.LoadParametricSectionDatabase();
            m.LoadCustomSectionDatabase();
            Assert.True(GatewayServerFixture.Wait(() => m.ParametricSectionsLoaded && m.CustomSectionsLoaded));
            return m;
        }

        [Fact]
        public void ASectionLikeALibrarySectionIsReplacedByItWhenTheUserSaysSo()
        {
            TranslationFile.Ensure();
            var existing = Rectangle("R library");
            var m = StartWithLibrary("import sections", existing);

            // Another ID, the same shape: a possible duplicate, which the user settles by keeping the library's.
            var imported = Rectangle("R imported");
            using (var user = new User<Dlg_ConflictResolution.TConflictResolutionForm>(f =>
            {
                ((Borland.Vcl.TRadioGroup)f.ConflictResolutionFrame1.ScrollBox1.get_Controls(1)).ItemIndex = 1;
                f.ButtonOK.Click();
            }))
            {
                var changed = TImportManager.ImportSections(null, new ArrayList { imported }, m, ItemLocation.Global);
                Assert.NotNull(user.Seen);
                // The single returned pair maps the imported section's ID to the library section's
                // ID.
                Assert.Equal(new KeyValuePair<System.Guid, System.Guid>(imported.ID, existing.ID), Assert.Single(changed));
            }
            Assert.Empty(new TImportParametricSectionItems(m).GetAllConflicts());
            m.Stop();
        }

        [Fact]
        public void APartOfAnImportedCompositeSectionReplacesTheLibrarysWithoutAsking()
        {
            TranslationFile.Ensure();
            var existing = Rectangle("part library", 111.1);
            var m = StartWithLibrary("import parts", existing);
            var part = Rectangle("part imported", 111.1);
            // Same ID and the same 111.1 x 234.5 mm shape as the library part, and the dialog
            // below is expected not to open.
            part.ID = existing.ID;
            var composite = new TCustomSection(true) { DefaultName = "composite", ID = System.Guid.NewGuid() };
            // The polygon is in metres: 0.1111 and 0.2345 match the part's 111.1 mm width and
            // 234.5 mm height.
            composite.AddPolygon(new[] { new doublexy(0, 0), new doublexy(0.1111, 0), new doublexy(0.1111, 0.2345) });
            composite[0] = part;
            using (var user = new User<Dlg_ConflictResolution.TConflictResolutionForm>(f => f.ButtonOK.Click()))
            {
                Assert.Empty(TImportManager.ImportSections(null, new ArrayList { part, composite }, m, ItemLocation.Global));
                // Seen stays null because the dialog never opened, and the empty result shows that
                // no ID was remapped.
                Assert.Null(user.Seen);
            }
            // The library part now carries the imported name.
            Assert.Equal("part imported", m.GetParametricSectionDataItem(existing.ID, -1).Definition.Name.Default);
            Assert.Empty(new TImportParametricSectionItems(m).GetAllConflicts());
            Assert.NotNull(m.GetCustomSection(composite.ID));
            m.Stop();
        }
    }
}
