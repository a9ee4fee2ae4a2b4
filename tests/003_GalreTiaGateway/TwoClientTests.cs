/*
 * Checks that two logged-in clients in one test process see each other's database changes through
 * the shared gateway server fixture. Alice saves materials only through her database service. Bob
 * loads a material list, and the test watches its items, its pending external updates and its
 * unresolved conflicts. A new material must appear in Bob's list, and a database-changed
 * notification must arrive. A second version must then be accepted on Bob's side. Bob's stale
 * edited copy must then raise exactly one content-clash conflict, which is settled by adding it as
 * a separate item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.Gateway.Client;
using GalreTia.UBSM.Physical;
using Xunit;

namespace Tests.Gateway
{
    [Collection("Gateway")]
    public class TwoClientTests
    {
        private readonly GatewayServerFixture _server;

        public TwoClientTests(GatewayServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void SecondClientSeesChangesAndSettlesAConflict()
        {
            var a = ModelTests.StartLoggedIn(_server, "alice");
            var b = ModelTests.StartLoggedIn(_server, "bob", HostType.PowerConnect);
            var titles = new List<Message.Header>();
            // The handler's add and the test's later read both lock the list, so the two never
            // touch it at the same time.
            b.GatewayMessageReceived += (s, e) => { lock (titles) titles.Add(e.Message.Title); };
            var bMaterials = EditTests.LoadMaterials(b);

            // Alice works through the database service alone: both clients share this test
            // process, so a container of hers would also take the messages meant for Bob.
            var shared = LibraryTests.NewMaterial("Shared", MaterialType.Steel);
            var id = shared.ID;
            a.DatabaseService.SaveMaterial(shared, new GalreTia.UBSM.Analysis.MaterialProperties());
            // Bob's list changes only when the server's notification arrives, so the condition
            // goes to the fixture's Wait rather than being checked once.
            Assert.True(GatewayServerFixture.Wait(() => bMaterials.Items.Any(i => i.Overview.ID == id)));
            lock (titles) Assert.Contains(Message.Header.NotifyDatabaseChanged, titles);

            // Bob keeps a changed copy of version 1 while Alice saves version 2.
            var copy = (GalreTia.Gateway.Client.Data.MaterialItem)bMaterials.Items.First(i => i.Overview.ID == id).GetBackgroundData(1).Clone();
            copy.Definition.Name.Default = "Bob's";
            var aData = a.DatabaseService.GetMaterialItem(id, 1);
            aData.Definition.Name.Default = "Alice's";
            a.DatabaseService.SaveMaterial(aData.Definition, aData.Properties);
            Assert.True(GatewayServerFixture.Wait(() => bMaterials.ExternalDatabaseUpdates.Contains(id)));
            bMaterials.AcceptExternalUpdates();
            Assert.Equal(2, bMaterials.Items.First(i => i.Overview.ID == id).Overview.Version);

            // Adding the stale copy to the project is what creates the clash with the now newer
            // version 2.
            bMaterials.AddItem(copy, true, ItemLocation.Project);
            var conflict = Assert.Single(bMaterials.UnresolvedConflicts);
            Assert.Equal(ConflictType.ContentClash, conflict.Description);
            bMaterials.ResolveConflict(conflict, ConflictSolution.AddAsNew);
            Assert.Empty(bMaterials.UnresolvedConflicts);
            Assert.Contains(bMaterials.Items, i => i.Overview.ID != id && i.Overview.Name.Default == "Bob's");
            a.Stop();
            b.Stop();
        }
    }
}
