/*
 * Unit tests of client conversion and data rules, needing no server connection. They cover host
 * type and message header conversion, item location flags handled by the Delphi model, cloning and
 * comparing users, adding an item as a plain object, and how an exchange request message is built.
 * The class is not in the Gateway collection and borrows only the static Wait helper.
 */
using System;
using GalreTia.Gateway.Client;
using MessageHeader = GalreTia.Gateway.Contracts.Remoting.MessageHeader;
using Platform = GalreTia.Gateway.Contracts.Remoting.Platform;
using Xunit;
using DelphiModel = GalreTia.Gateway.Client.Delphi.Model;

namespace Tests.Gateway
{
    public class RulesTests
    {
        [Fact]
        public void HostTypesConvertByNameAndUnknownNamesBecomeUnknown()
        {
            // Conversions match by name, so a host type with no Platform of the same name becomes
            // Platform.Unknown.
            Assert.Equal(Platform.Diamonds, Converters.Convert(HostType.Diamonds));
            Assert.Equal(HostType.Gateway, Converters.Convert(Platform.Gateway));
            Assert.Equal(Platform.Unknown, Converters.Convert(HostType.BIMExpert));
            Assert.Equal(Message.Header.NotifyDatabaseIsChanging, Converters.Convert(MessageHeader.NotifyDatabaseIsChanging));
        }

        [Fact]
        public void LocationsAreFlagsAndCheckedWithAllBits()
        {
            var loc = ItemLocation.Database;
            // loc is passed by reference and changed in place: Project is added beside Database.
            DelphiModel.SetInLocation(ref loc, ItemLocation.Project, true);
            Assert.True(DelphiModel.GetInLocation(ref loc, ItemLocation.Team));
            // The assertions fix which combined flags count as present for Database plus Project:
            // Team, and Database with File, pass, while Program with Project does not.
            Assert.True(DelphiModel.GetInLocation(ref loc, ItemLocation.Database | ItemLocation.File));
            Assert.False(DelphiModel.GetInLocation(ref loc, ItemLocation.Program | ItemLocation.Project));
            // Clearing InDataBase is expected to leave exactly Attachment.
            DelphiModel.SetInLocation(ref loc, ItemLocation.InDataBase, false);
            Assert.Equal(ItemLocation.Attachment, loc);
        }

        [Fact]
        public void UsersWithoutAColourCloneAndCompare()
        {
            var u = new User { ID = Guid.NewGuid(), UserName = "dave" };
            var copy = (User)u.Clone();
            // A user created without a colour clones with Color still null and compares equal both
            // ways, also after UpdateFields copies from the original.
            Assert.Null(copy.Color);
            Assert.True(copy.Equals(u));
            ((IIdentifiable)copy).UpdateFields(u);
            Assert.True(u.Equals(copy));
        }

        [Fact]
        public void AnItemAddedAsAnObjectKeepsItsLocation()
        {
            var bolts = new BoltDataContainer(new BoltDataProvider());
            var data = new GalreTia.Gateway.Client.Data.BoltItem { Definition = new GalreTia.UBSM.Physical.Connections.Bolt { ID = Guid.NewGuid() } };
            // The object overload takes no extra flag, and the stored item keeps the Project
            // location. The item appears asynchronously, so the count is polled.
            bolts.AddItem((object)data, ItemLocation.Project);
            Assert.True(GatewayServerFixture.Wait(() => bolts.Items.Count == 1));
            Assert.Equal(ItemLocation.Project, bolts.Items[0].Overview.Location);
        }

        [Fact]
        public void ExchangeRequestCarriesImportAndExportPlugins()
        {
            // A Guid.Empty target user is expected to address the message to "@Me".
            var m = MessageTools.CreateExchangeRequest(Guid.NewGuid(), HostType.Diamonds, Guid.Empty, HostType.PowerConnect);
            var import = Guid.NewGuid();
            // The import plugin is set twice with the same ID, then one export plugin is set. The
            // assertions fix the result as two chapters, the first with two paragraphs.
            m.SetImportPlugin(import, null, true);
            m.SetImportPlugin(import, null);
            m.SetExportPlugin(Guid.NewGuid());
            Assert.Equal(Message.Header.ExchangeRequest, m.Title);
            Assert.Equal("@Me", m.To.UserName);
            Assert.Equal(2, m.Body.Count);
            Assert.Equal(2, m.Body[0].Paragraphs.Count);
        }
    }
}
