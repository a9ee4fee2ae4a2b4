using System.Collections;
using GalreTia;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.Delphi;
using Galretia;
using Tests.Gateway;
using Tests.GatewayDelphi;
using Xunit;
using DelphiModel = GalreTia.Gateway.Client.Delphi.Model;

namespace Tests.Galretia
{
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
            var bob = ModelTests.StartLoggedIn(_server, "bob");
            bob.DatabaseService.SaveMaterial(existing, new GalreTia.UBSM.Analysis.MaterialProperties());
            bob.Stop();

            var m = new DelphiModel(new Host(), HostType.Diamonds, "import");
            m.Start();
            m.RequestLogin("alice", "");
            Assert.True(GatewayServerFixture.Wait(() => m.IsAuthenticated));
            m.LoadMaterialDatabase();
            Assert.True(GatewayServerFixture.Wait(() => m.MaterialsLoaded));

            var imported = new TMaterial();
            imported.MaterialItem.Definition.ID = existing.ID;
            imported.MaterialItem.Definition.Name.Default = "S355 changed";
            var items = new TImportMaterialItems(m);
            // Nobody answers the dialog (Cancel): the conflict stays open and nothing is settled.
            Assert.Empty(TImportManager.ImportMaterials(null, new ArrayList { imported }, m, ItemLocation.Global));
            var conflicts = items.GetAllConflicts();
            Assert.Single(conflicts);
            Assert.Equal(existing.ID, items.GetID(items.GetExistingItem(conflicts[0])));
            Assert.Equal("S355 changed", items.GetName(items.GetConflictingItem(conflicts[0])));
            m.Stop();
        }
    }
}
