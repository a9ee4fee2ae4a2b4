/*
 * Integration tests for the Delphi-facing client Model and its LibrarySettings file, run against
 * the shared Gateway server process. Each test starts its own Delphi model through Start, which
 * logs in and waits for authentication, and stops every model it started. Host records what the
 * server pushes to a Delphi client, so tests can assert on the offers it received. The tests cover
 * login and database loading, passing a model between two clients, and writing and reading
 * settings XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.Delphi;
using Tests.Gateway;
using Xunit;
using DelphiModel = GalreTia.Gateway.Client.Delphi.Model;

namespace Tests.GatewayDelphi
{
    /// <summary>
    /// A Delphi host: hands out its model's bytes and records the models offered to it.
    /// </summary>
    internal class Host : IGatewayClientHost
    {
        /// <summary>
        /// The bytes GetModel hands to the client when this host sends its active model. The
        /// receiving side downloads exactly these four bytes.
        /// </summary>
        public byte[] Bytes = { 1, 2, 3, 4 };
        /// <summary>
        /// Filled by SetModel with the package ID and arguments of each model offer. Readers in the
        /// tests take the same lock, so they see whole additions.
        /// </summary>
        public readonly List<KeyValuePair<Guid, string[]>> Offered = new List<KeyValuePair<Guid, string[]>>();

        public void SetModel(Guid packageID, string[] args) { lock (Offered) Offered.Add(new KeyValuePair<Guid, string[]>(packageID, args)); }
        public byte[] GetModel() { return Bytes; }
        public void ShowError(GalreTia.Gateway.Client.Services.ErrorType t, string msg) { }
        public void UpdateConnectionStatus() { }
    }

    [Collection("Gateway")]
    public class DelphiModelTests
    {
        private readonly GatewayServerFixture _server;

        public DelphiModelTests(GatewayServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// Logs in with an empty password, which the fixture's users alice and bob accept. Wait
        /// gives up after ten seconds, so a failed login fails the test here instead of hanging.
        /// </summary>
        private DelphiModel Start(Host host, string user, HostType type)
        {
            var m = new DelphiModel(host, type, "delphi " + user);
            m.Start();
            m.RequestLogin(user, "");
            Assert.True(GatewayServerFixture.Wait(() => m.IsAuthenticated));
            return m;
        }

        [Fact]
        public void StartLoginLoadDatabasesAndStop()
        {
            var m = Start(new Host(), "alice", HostType.Diamonds);
            Assert.Equal("alice", m.CurrentUser.UserName);
            Assert.Contains("bob", m.GetAllUserNames());
            Assert.False(m.PasswordNeeded("alice"));

            // Bob saves the material through an ordinary client, so alice's Delphi model only sees
            // it by loading the database afterwards.
            var mat = LibraryTests.NewMaterial("Delphi", GalreTia.UBSM.Physical.MaterialType.ReinforcingSteel);
            var other = ModelTests.StartLoggedIn(_server, "bob");
            other.DatabaseService.SaveMaterial(mat, new GalreTia.UBSM.Analysis.MaterialProperties());
            other.Stop();
            m.LoadMaterialDatabase();
            m.LoadParametricSectionDatabase();
            m.LoadCustomSectionDatabase();
            m.LoadVariableSectionDatabase();
            // The four Load calls return at once; the loaded flags are polled until all four are
            // set.
            Assert.True(GatewayServerFixture.Wait(() => m.MaterialsLoaded && m.ParametricSectionsLoaded && m.CustomSectionsLoaded && m.VariableSectionsLoaded));
            Assert.Equal(mat.ID, m.GetMaterialOverview(mat.ID).ID);
            // A database material is expected to count as being in the Team location but not in
            // Project.
            Assert.True(m.GetMaterialInLocation(mat.ID, ItemLocation.Team));
            Assert.False(m.GetMaterialInLocation(mat.ID, ItemLocation.Project));

            m.RequestLogout();
            Assert.True(GatewayServerFixture.Wait(() => !m.IsAuthenticated));
            m.Stop();
            // After Stop the client ID must be gone from the server's client list, so Stop
            // unregisters the client.
            Assert.DoesNotContain(_server.Service.GetAllClients(Guid.Empty), c => c.ID == m.ClientID);
        }

        [Fact]
        public void ActiveModelTravelsThroughTheServer()
        {
            var sender = Start(new Host(), "alice", HostType.Diamonds);
            var target = new Host();
            var receiver = Start(target, "alice", HostType.PowerConnect);

            // The target is picked by host name, and the receiver is the only PowerConnect client,
            // so the offer lands in target.Offered.
            sender.SendActiveModel("PowerConnect", new[] { "first", "second" });
            Assert.True(GatewayServerFixture.Wait(() => { lock (target.Offered) return target.Offered.Count > 0; }));
            var offer = target.Offered[0];
            Assert.Equal(new[] { "first", "second" }, offer.Value);
            // The package ID from the offer retrieves the sender host's Bytes.
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, receiver.DownloadModel(offer.Key));
            receiver.RemoveModel(offer.Key);
            // Once the package is removed, a download returns null instead of the old bytes.
            Assert.Null(receiver.DownloadModel(offer.Key));
            sender.Stop();
            receiver.Stop();
        }

        [Fact]
        public void LibrarySettingsWritesAndReadsItsXml()
        {
            // A fresh folder name per run keeps earlier runs' settings out of the test. The folder
            // does not exist beforehand, so writing must create it.
            var path = Path.Combine(Path.GetTempPath(), "libsettings-" + Guid.NewGuid(), "settings.xml");
            var id = Guid.NewGuid();
            var settings = new LibrarySettings(LibrarySettings.MATERIALSETTINGS, path);
            Assert.Empty(settings.Defaults);
            settings.AddDefault(id);
            settings.WriteDefaults();
            settings.Positions = new List<Guid> { id };
            settings.WritePositions();
            settings.SetState(GalreTia.Gateway.Client.Delphi.ItemState.Hiding, LibrarySettings.FILTERSTATE);

            // A second instance reads only from the file, so its values prove the writes
            // persisted.
            var read = new LibrarySettings(LibrarySettings.MATERIALSETTINGS, path);
            Assert.True(read.IsDefault(id));
            Assert.Equal(new[] { id }, read.Positions);
            Assert.Empty(read.Filters);
            Assert.Equal(GalreTia.Gateway.Client.Delphi.ItemState.Hiding, read.GetState(LibrarySettings.FILTERSTATE));
            // Only FILTERSTATE was set, yet reading COUNTSTATE is also expected to give Hiding.
            Assert.Equal(GalreTia.Gateway.Client.Delphi.ItemState.Hiding, read.GetState(LibrarySettings.COUNTSTATE));
            // Another settings kind on the same file has no defaults, so each kind keeps its own
            // entries.
            Assert.Empty(new LibrarySettings(LibrarySettings.SECTIONSETTINGS, path).Defaults);
        }
    }
}
