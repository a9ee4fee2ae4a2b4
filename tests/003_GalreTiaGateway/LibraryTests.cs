/*
 * Tests that load the server's item libraries into data containers and check the versions,
 * locations and data they report. Each test saves its own items through a logged-in client, then
 * adds libraries and waits for them to finish loading. HistorylessDatabaseProvider stands in for
 * the material provider so that two tests can check how a container set up with OnRequest merges
 * program items into database items that have no history. NewMaterial is also used by the edit and
 * Delphi tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.Gateway.Client;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.Physical.Connections;
using Xunit;

namespace Tests.Gateway
{
    [Collection("Gateway")]
    public class LibraryTests
    {
        private readonly GatewayServerFixture _server;

        public LibraryTests(GatewayServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// Materials of one type are possible duplicates of each other, so each test uses its own.
        /// </summary>
        internal static Material NewMaterial(string name, MaterialType type = MaterialType.Custom)
        {
            // The material starts at Version 0; the first save on the server gives version 1.
            var m = new Material { ID = Guid.NewGuid(), Version = 0, MaterialType = type };
            m.Name.Default = name;
            return m;
        }

        [Fact]
        public void LibrariesLoadItemsWithTheirVersionsAndLocation()
        {
            var m = ModelTests.StartLoggedIn(_server, "alice");
            var db = m.DatabaseService;
            var mat = NewMaterial("S235");
            // Two saves of the same ID give the version history 1 and 2 that is checked below.
            db.SaveMaterial(mat, new MaterialProperties());
            var saved = db.GetMaterial(mat.ID);
            saved.Name.Default = "S235 JR";
            db.SaveMaterial(saved, new MaterialProperties());
            var bolt = new Bolt { ID = Guid.NewGuid() };
            db.SaveBolt(bolt);
            var section = new ParametricSection { ID = Guid.NewGuid() };
            db.SaveParametricSection(section, new SectionProperties());
            var plate = new PlateSection { ID = Guid.NewGuid() };
            db.SavePlateSection(plate);

            var materials = m.Database.AddMaterialLibrary("Materials", DataContainerItemOptions.Complete);
            var bolts = m.Database.AddBoltLibrary();
            var plates = m.Database.AddPlateSectionLibrary();
            var parametric = m.Database.AddParametricSectionLibrary("Sections", DataContainerItemOptions.Complete);
            // These containers have different generic types, so they are kept as dynamic to read
            // DatabaseLoaded from each one in the wait.
            var others = new dynamic[]
            {
                m.Database.AddCustomSectionLibrary(), m.Database.AddVariableSectionLibrary(),
                m.Database.AddAnchorBoltLibrary(), m.Database.AddNutLibrary(), m.Database.AddWasherLibrary()
            };
            Assert.True(GatewayServerFixture.Wait(() => materials.DatabaseLoaded && bolts.DatabaseLoaded && parametric.DatabaseLoaded && others.All(c => (bool)c.DatabaseLoaded)));

            var item = materials.Items.First(i => i.Overview.ID == mat.ID);
            Assert.Equal(2, item.Overview.Version);
            Assert.Equal(new[] { 1, 2 }, item.Overview.History.Select(h => h.Version).ToArray());
            Assert.Equal(ItemLocation.Database, item.Overview.Location);
            // A database item is expected to report Team as contained, but not the combination of
            // Database and Project.
            Assert.True(item.Overview.ContainsLocation(ItemLocation.Team));
            Assert.False(item.Overview.ContainsLocation(ItemLocation.Database | ItemLocation.Project));
            // Background data for version 1 still has the name from before the second save.
            Assert.Equal("S235", item.GetBackgroundData(1).Definition.Name.Default);
            item.Model.SelectedVersion = 1;
            Assert.Equal(1, item.Model.SelectedVersionState.Item.Data.Version);
            // Selecting an older version leaves the item's model disabled.
            Assert.False(item.Model.IsEnabled);

            Assert.Contains(bolts.Items, i => i.Overview.ID == bolt.ID);
            var sectionItem = parametric.Items.First(i => i.Overview.ID == section.ID);
            Assert.Equal(1, sectionItem.Model.CurrentState.Item.Data.Version);
            Assert.NotNull(sectionItem.Model.CurrentState.Item.Data.Properties);
            // Plates are checked through their overview list, with version 1 after one save.
            Assert.Contains(plates.Overview, o => o.ID == plate.ID && o.Version == 1);
            m.Stop();
        }

        /// <summary>
        /// Lists the database materials without their version history and ProgramItem as the one
        /// program item; ProjectItemsRead tells that the last load request has run.
        /// </summary>
        private class HistorylessDatabaseProvider : MaterialDataProvider, IDataProvider<MaterialOverviewItem, GalreTia.Gateway.Client.Data.MaterialItem>
        {
            public GalreTia.Gateway.Client.Data.MaterialItem ProgramItem;
            /// <summary>
            /// Set on the thread that runs the load, and read by the test's polling loop; volatile
            /// makes the write visible there.
            /// </summary>
            public volatile bool ProjectItemsRead;

            public new List<MaterialOverviewItem> GetDatabaseItems()
            {
                var items = base.GetDatabaseItems();
                // Clearing History on every overview makes the database items look as if they have
                // no version history.
                items.ForEach(i => i.History.Clear());
                return items;
            }

            public new List<GalreTia.Gateway.Client.Data.MaterialItem> GetProgramItemDatas()
            {
                return new List<GalreTia.Gateway.Client.Data.MaterialItem> { ProgramItem };
            }

            public new List<GalreTia.Gateway.Client.Data.MaterialItem> GetProjectItemDatas()
            {
                ProjectItemsRead = true;
                return new List<GalreTia.Gateway.Client.Data.MaterialItem>();
            }
        }

        [Fact]
        public void AnOverviewOnlyContainerMergesAProgramItemIntoTheSameDatabaseItemWithoutHistory()
        {
            var m = ModelTests.StartLoggedIn(_server, "alice");
            var mat = NewMaterial("S355 in program");
            m.DatabaseService.SaveMaterial(mat, new MaterialProperties());
            // The program item is version 1 of the material just saved, so it has the same ID as a
            // database item.
            var provider = new HistorylessDatabaseProvider { Database = m.DatabaseService, ProgramItem = m.DatabaseService.GetMaterialItem(mat.ID, 1) };

            var container = new DataContainer<MaterialOverviewItem, GalreTia.Gateway.Client.Data.MaterialItem, MaterialItem>(provider, DataContainerItemOptions.OnRequest);
            container.Load();
            Assert.True(GatewayServerFixture.Wait(() => provider.ProjectItemsRead));

            var item = container.Items.Single(i => i.Overview.ID == mat.ID);
            // Matching IDs merge into one item that is in both the Database and Program locations,
            // with no conflict left to resolve.
            Assert.Equal(ItemLocation.Database | ItemLocation.Program, item.Overview.Location);
            Assert.Empty(container.UnresolvedConflicts);
            m.Stop();
        }

        [Fact]
        public void AnOverviewOnlyContainerAddsANewProgramItemBesideDatabaseItemsWithoutHistory()
        {
            var m = ModelTests.StartLoggedIn(_server, "alice");
            m.DatabaseService.SaveMaterial(NewMaterial("S275 in database"), new MaterialProperties());
            // The program material has a new ID, so the database has nothing to merge it with.
            var program = new GalreTia.Gateway.Client.Data.MaterialItem { Definition = NewMaterial("AW-6060 in program", MaterialType.Aluminium), Properties = new MaterialProperties() };
            var provider = new HistorylessDatabaseProvider { Database = m.DatabaseService, ProgramItem = program };

            var container = new DataContainer<MaterialOverviewItem, GalreTia.Gateway.Client.Data.MaterialItem, MaterialItem>(provider, DataContainerItemOptions.OnRequest);
            container.Load();
            Assert.True(GatewayServerFixture.Wait(() => provider.ProjectItemsRead));

            // An unmatched program item is listed on its own, with only the Program location.
            Assert.Equal(ItemLocation.Program, container.Items.Single(i => i.Overview.ID == program.ID).Overview.Location);
            m.Stop();
        }
    }
}
