/*
 * Checks that model bytes sent from one client reach another through the server. Two clients of
 * the same user but different host types log in. The receiver takes the package ID from the
 * exchange request message it is sent, then fetches and removes the package.
 */
using System;
using System.Linq;
using GalreTia.Gateway.Client;
using Xunit;

namespace Tests.Gateway
{
    [Collection("Gateway")]
    public class ExchangeTests
    {
        private readonly GatewayServerFixture _server;

        public ExchangeTests(GatewayServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void ModelBytesTravelThroughTheServer()
        {
            var sender = ModelTests.StartLoggedIn(_server, "bob", HostType.Diamonds);
            var receiver = ModelTests.StartLoggedIn(_server, "bob", HostType.PowerConnect);
            Guid package = Guid.Empty;
            // The handler runs when the message arrives, not on the test thread. The test polls
            // package until it stops being Guid.Empty.
            receiver.GatewayMessageReceived += (s, e) =>
            {
                if (e.Message.Title == Message.Header.ExchangeRequest)
                    package = (Guid)e.Message.Body.SelectMany(c => c.Paragraphs).First(p => p.Key == Message.Chapter.ParagraphKey.PackageID).Value;
            };

            // The message goes to the sending user's own clients by host name, so the PowerConnect
            // receiver is the target.
            sender.SendModel(new byte[] { 7, 8, 9 }, "@Me", "powerconnect", null);
            Assert.True(GatewayServerFixture.Wait(() => package != Guid.Empty));
            Assert.Equal(new byte[] { 7, 8, 9 }, receiver.GetModel(package));
            receiver.RemoveModel(package);
            // A removed package can no longer be fetched, and GetModel returns null.
            Assert.Null(receiver.GetModel(package));
            sender.Stop();
            receiver.Stop();
        }
    }
}
