/*
 * Tests of the general client Model: registration, login and logout, and password checks against
 * the fixture's users. A further test needs no server: it reaches the internal status Buffer by
 * reflection and checks how it delivers items while a delivery is still running. StartLoggedIn is
 * the shared login helper that the other test classes use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GalreTia.Gateway.Client;
using Xunit;

namespace Tests.Gateway
{
    [Collection("Gateway")]
    public class ModelTests
    {
        private readonly GatewayServerFixture _server;

        public ModelTests(GatewayServerFixture server)
        {
            _server = server;
        }

        internal static Model StartLoggedIn(GatewayServerFixture server, string user, HostType host = HostType.Diamonds)
        {
            // The second argument is a name for the client that includes the user, so each test's
            // clients can be told apart.
            var m = new Model(host, "test " + user);
            m.Start();
            // No password is set, which is enough for alice and bob. Carol needs the password set
            // as in LoginChecksUserAndPassword.
            m.LoginService.UserName = user;
            m.LoginService.RequestLogin();
            Assert.True(GatewayServerFixture.Wait(() => m.IsAuthenticated), "login of " + user);
            return m;
        }

        [Fact]
        public void StartRegistersLogsInAndStopUnregisters()
        {
            var m = StartLoggedIn(_server, "alice");
            Assert.Equal("alice", m.CurrentUser.UserName);
            Assert.Contains(m.Users, u => u.UserName == "bob");
            // The fixture's server is expected to report exactly one team.
            Assert.Single(m.Teams);
            // ResetClients refreshes the Clients list, so this client's registration with its host
            // type shows up.
            m.ResetClients();
            Assert.Contains(m.Clients, c => c.ID == m.ClientInformation.ID && c.HostType == HostType.Diamonds);

            m.LoginService.RequestLogout();
            Assert.True(GatewayServerFixture.Wait(() => !m.IsAuthenticated));
            m.Stop();
            Assert.DoesNotContain(_server.Service.GetAllClients(Guid.Empty), c => c.ID == m.ClientInformation.ID);
        }

        [Fact]
        public void LoginChecksUserAndPassword()
        {
            var m = new Model(HostType.PowerConnect, "password");
            m.Start();
            Assert.True(m.LoginService.PasswordNeeded("carol"));
            // Each attempt is "user:password". "mallory:" splits into an unknown user and an empty
            // password, and "carol:wrong" has a wrong password.
            foreach (var attempt in new[] { "mallory:", "carol:wrong" })
            {
                m.LoginService.UserName = attempt.Split(':')[0];
                m.LoginService.SecurePassword = Secure(attempt.Split(':')[1]);
                m.LoginService.RequestLogin();
                m.LoginService.RefreshConnectionStatus();
                // A failed login produces no result to wait for, so the check only waits 500 ms
                // for authentication that must not happen.
                Assert.False(GatewayServerFixture.Wait(() => m.IsAuthenticated, 500), attempt);
            }
            // The same model, after the failed attempts, still logs in once the right password is
            // given.
            m.LoginService.SecurePassword = Secure("secret");
            m.LoginService.RequestLogin();
            Assert.True(GatewayServerFixture.Wait(() => m.IsAuthenticated));
            m.Stop();
        }

        [Fact]
        public void StatusBufferDeliversAnItemQueuedWhileTheDelegateRunsAndNeverRunsItTwiceAtOnce()
        {
            var delivered = new List<string>();
            var running = 0;
            var overlapped = false;
            var started = new ManualResetEventSlim();
            var release = new ManualResetEventSlim();
            // The delivery delegate counts running calls to detect overlap. It blocks on "first"
            // until released, so "second" is queued while a delivery is still in progress.
            Action<string> deliver = s =>
            {
                // A count above one means two deliveries ran at the same time.
                if (Interlocked.Increment(ref running) > 1)
                    overlapped = true;
                lock (delivered)
                    delivered.Add(s);
                if (s == "first")
                {
                    started.Set();
                    // The five-second limit keeps the test from hanging if release is never set.
                    release.Wait(5000);
                }
                Interlocked.Decrement(ref running);
            };
            // The buffer is internal to the client assembly, so it is found by name and closed
            // over string. Its constructor takes the delivery delegate.
            var type = typeof(Model).Assembly.GetType("GalreTia.Gateway.Client.Library.Buffer`1").MakeGenericType(typeof(string));
            var buffer = Activator.CreateInstance(type, deliver);
            var enqueue = type.GetMethod("Enqueue");

            var first = new Thread(() => enqueue.Invoke(buffer, new object[] { "first" }));
            first.Start();
            Assert.True(started.Wait(5000));
            var second = new Thread(() => enqueue.Invoke(buffer, new object[] { "second" }));
            second.Start();
            // Enqueue on the second thread must return while "first" is still blocked, so queuing
            // does not wait for the running delivery.
            Assert.True(second.Join(5000));
            release.Set();
            Assert.True(first.Join(5000));

            // Deliveries run off the test thread, so the list is read under its lock until both
            // items have arrived.
            Assert.True(GatewayServerFixture.Wait(() => { lock (delivered) return delivered.Count == 2; }, 5000));
            Assert.Equal(new[] { "first", "second" }, delivered);
            Assert.False(overlapped);
        }

        private static System.Security.SecureString Secure(string text)
        {
            var s = new System.Security.SecureString();
            foreach (var c in text)
                s.AppendChar(c);
            return s;
        }
    }
}
