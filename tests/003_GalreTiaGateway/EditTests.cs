/*
 * Tests editing and saving library items through data containers. The first test uses a logged-in
 * client: it saves a material, edits it with undo and redo, saves a second version and deletes it,
 * checking the server's version records at each step. The second test works without any server by
 * building containers whose providers have no database. It checks that saving a Program or Project
 * item stores it and re-enables it. LoadMaterials and AddAndSave are shared with the Delphi tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.Gateway.Client;
using MaterialProperties = GalreTia.UBSM.Analysis.MaterialProperties;
using GalreTia.UBSM.General;
using Xunit;

namespace Tests.Gateway
{
    [Collection("Gateway")]
    public class EditTests
    {
        private readonly GatewayServerFixture _server;

        public EditTests(GatewayServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// Adding the library starts loading in the background; the helper returns only once
        /// DatabaseLoaded is set.
        /// </summary>
        internal static MaterialDataContainer LoadMaterials(Model m)
        {
            var materials = m.Database.AddMaterialLibrary("Materials", DataContainerItemOptions.Complete);
            Assert.True(GatewayServerFixture.Wait(() => materials.DatabaseLoaded));
            return materials;
        }

        /// <summary>
        /// Adds a new material in the Database location and saves it to the server. It looks the
        /// item up again after SaveItem because the saved entry is a different object from the one
        /// passed in.
        /// </summary>
        internal static MaterialDataContainer.Item AddAndSave(MaterialDataContainer materials, string name, GalreTia.UBSM.Physical.MaterialType type)
        {
            var data = new GalreTia.Gateway.Client.Data.MaterialItem { Definition = LibraryTests.NewMaterial(name, type), Properties = new MaterialProperties() };
            materials.AddItem(data, true, ItemLocation.Database);
            var item = materials.Items.First(i => i.Overview.ID == data.ID);
            materials.SaveItem(item);
            return materials.Items.First(i => i.Overview.ID == data.ID);
        }

        [Fact]
        public void SaveEditUndoRedoAndDelete()
        {
            var m = ModelTests.StartLoggedIn(_server, "alice");
            var db = m.DatabaseService;
            var materials = LoadMaterials(m);
            var item = AddAndSave(materials, "New", GalreTia.UBSM.Physical.MaterialType.Concrete);
            var id = item.Overview.ID;
            // A single save creates exactly one version on the server.
            Assert.Single(db.GetMaterialVersionInformation(id));
            // Right after a save the item has no pending change to commit.
            Assert.False(item.Model.CanCommit);

            var name = item.Model.CurrentState.Item.Definition.Name;
            // Changing the name on the current state is what makes CanCommit true. Undo then
            // restores the saved name and makes Redo possible.
            name.Default = "Edited";
            Assert.True(item.Model.CanCommit);
            item.Model.Undo();
            Assert.Equal("New", item.Model.CurrentState.Item.Data.Definition.Name.Default);
            Assert.True(item.Model.CanRedo);
            item.Model.Redo();
            Assert.Equal("Edited", item.Model.CurrentState.Item.Data.Definition.Name.Default);

            materials.SaveItem(item);
            // Saving the edit adds version 2 beside version 1 instead of overwriting it.
            Assert.Equal(new[] { 1, 2 }, db.GetMaterialVersionInformation(id).Select(v => v.Version).ToArray());
            Assert.Equal("Edited", db.GetMaterial(id).Name.Default);
            // Version 1 can still be read with the name it had before the edit.
            Assert.Equal("New", db.GetMaterialItem(id, 1).Definition.Name.Default);

            // A save replaces the list item with one built from the database.
            item = materials.Items.First(i => i.Overview.ID == id);
            Assert.Equal(2, item.Overview.Version);
            Assert.False(item.Model.CanCommit);
            materials.DeleteItem(item);
            // Deleting keeps the record on the server with status Removed, and it disappears from
            // the container's list.
            Assert.Equal(DatabaseStatus.Removed, db.GetMaterial(id).Status);
            Assert.DoesNotContain(materials.Items, i => i.Overview.ID == id);
            m.Stop();
        }

        [Fact]
        public void SavingItemsWritesAnEditedProgramOrProjectItemLocallyAndEnablesItAgain()
        {
            // The provider is built without a database service, so saving these Program and
            // Project items has to stay local.
            var materials = new MaterialDataContainer(new MaterialDataProvider());
            var material = new GalreTia.Gateway.Client.Data.MaterialItem { Definition = LibraryTests.NewMaterial("Local"), Properties = new MaterialProperties() };
            materials.AddItem(material, true, ItemLocation.Program);
            var materialItem = materials.Items.First(i => i.Overview.ID == material.ID);
            // The edit makes the item need a commit, so SaveItems has something to write.
            materialItem.Model.CurrentState.Item.Definition.Name.Default = "Local edited";
            materials.SaveItems(new List<MaterialDataContainer.Item> { materialItem });
            // After the save the item is expected to be enabled again, marked Existing, and free
            // of pending changes.
            Assert.True(materialItem.Model.IsEnabled);
            Assert.Equal(ItemState.Existing, materialItem.Overview.State);
            Assert.False(materialItem.Model.CanCommit);

            var bolts = new BoltDataContainer(new BoltDataProvider());
            var bolt = new GalreTia.Gateway.Client.Data.BoltItem { Definition = new GalreTia.UBSM.Physical.Connections.Bolt { ID = Guid.NewGuid() } };
            bolts.AddItem(bolt, true, ItemLocation.Project);
            var boltItem = bolts.Items.First(i => i.Overview.ID == bolt.ID);
            // The bolt is saved unedited, in the Project location instead of Program.
            bolts.SaveItems(new List<BoltDataContainer.Item> { boltItem });
            Assert.True(boltItem.Model.IsEnabled);
            Assert.Equal(ItemState.Existing, boltItem.Overview.State);

            var sections = new ParametricSectionDataContainer(new ParametricSectionDataProvider());
            var section = new GalreTia.Gateway.Client.Data.ParametricSectionItem { Definition = new GalreTia.UBSM.Physical.ParametricSection { ID = Guid.NewGuid() } };
            sections.AddItem(section, true, ItemLocation.Program);
            var sectionItem = sections.Items.First(i => i.Overview.ID == section.ID);
            sections.SaveItems(new List<ParametricSectionDataContainer.Item> { sectionItem });
            Assert.True(sectionItem.Model.IsEnabled);
            Assert.Equal(ItemState.Existing, sectionItem.Overview.State);
        }
    }
}
