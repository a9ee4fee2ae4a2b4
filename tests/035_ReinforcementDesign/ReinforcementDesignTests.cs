/*
 * Exercises the ReinforcementDesignApp client and its JSON helpers. InHost creates a domain based
 * on the test binaries and runs the host program there. It then executes the session delegate on a
 * worker thread with a 30 second limit and reads back the log array the session stored. Inside the
 * domain, Started wires the start, language and help events to Log before connecting, and Done
 * hands the log back. The chunker and parser tests run directly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ReinforcementDesign;
using ReinforcementDesign.JSON;
using Xunit;

namespace Tests.ReinforcementDesign
{
    /// <summary>
    /// The client looks for its companion beside the entry program, so each session runs in a
    /// domain started by the host stand-in; the companion stand-in lies in "Reinforcement Design".
    /// </summary>
    public class ReinforcementDesignTests
    {
        /// <summary>
        /// The field is static, so each application domain has its own Log. The test sees a
        /// session's entries only through Done and GetData.
        /// </summary>
        static readonly List<string> Log = new List<string>();

        /// <summary>
        /// Locked because event handlers can add entries from other threads while the session adds
        /// its own.
        /// </summary>
        static void Add(string entry) { lock (Log) Log.Add(entry); }

        static void WaitFor(int entries)
        {
            // Waits at most 100 × 100 ms, ten seconds, and returns quietly if the count is never
            // reached. In that case the log comparison fails instead.
            for (var t = 0; t < 100 && Log.Count < entries; t++) Thread.Sleep(100);
        }

        static string[] InHost(CrossAppDomainDelegate session)
        {
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            var domain = AppDomain.CreateDomain("host", null, new AppDomainSetup { ApplicationBase = bin });
            domain.ExecuteAssembly(Path.Combine(bin, "ReinforcementDesignHost.exe"));
            // Running DoCallBack on a pool thread lets the Wait time out instead of blocking the
            // test.
            var run = Task.Run(() => domain.DoCallBack(session));
            Assert.True(run.Wait(TimeSpan.FromSeconds(30)), "the session hung");
            // This returns null if the session never reached Done.
            return (string[])domain.GetData("log");
        }

        static ReinforcementDesignApp Started()
        {
            var app = new ReinforcementDesignApp("nl", "rd.ini");
            app.OnBeforeStart += s => Add("before start");
            app.OnStart += s => Add("start");
            // The language and help-file requests are answered from inside the handlers by calling
            // back into the app.
            app.OnGetLanguage += s => app.setLanguage("de");
            app.OnGetHelpFile += s => app.setHelpFile("help.chm");
            app.connect();
            // The expected logs put this entry after "before start" and "start", so connect
            // returns only after both start events.
            Add("connected " + app.isConnected());
            return app;
        }

        /// <summary>
        /// Copies the log under the lock into the domain's "log" slot, which InHost reads once the
        /// callback ends.
        /// </summary>
        static void Done() { lock (Log) AppDomain.CurrentDomain.SetData("log", Log.ToArray()); }

        [Fact]
        public void SessionStartsTheCompanionAndEveryCallIsAnswered()
        {
            // The log holds only the start entries and "baked", so none of the calls in between
            // adds an entry.
            Assert.Equal(new[] { "before start", "start", "connected True", "baked" }, InHost(() =>
            {
                var app = Started();
                app.setLanguage("fr", true);
                app.setUnits(new JsonObject().Set("length", "mm"));
                app.setHelpFile("help2.chm", true);
                app.fetch(new JsonObject(), new JsonObject().Set("all", true));
                app.design(new[] { 1, 2 });
                app.design(1, 0.0, 0.0, 0.0);
                app.design(new[] { 3 }, new VantagePoint(10.0, 0.0, 0.0, 30.0, 45.0));
                app.bringToFrontIfOpen();
                app.showDetailedReinforcementResults(new JsonObject());
                app.bake();
                Add("baked");
                Done();
            }));
        }

        [Fact]
        public void CompanionEventsReachTheHost()
        {
            Assert.Equal(new[] { "before start", "start", "connected True", "refresh", "stale True then False",
                "help 7", "save plates", "close", "connection closed", "close", "connected False" }, InHost(() =>
            {
                var app = Started();
                app.OnRefresh += s => Add("refresh");
                app.OnHelp += id => Add("help " + id);
                app.OnSave += data => Add("save " + data);
                app.OnClose += s => Add("close");
                app.OnConnectionClosed += s => Add("connection closed");
                // The first verifyLatest returns true and the second returns false.
                Add("stale " + app.verifyLatest() + " then " + app.verifyLatest());
                app.trigger("help", 7);
                app.trigger("save", "plates");
                app.trigger("kill", null);
                // Ten entries reach the second "close", so the connection state is read only after
                // it (or after ten seconds).
                WaitFor(10);
                Add("connected " + app.isConnected());
                Done();
            }));
        }

        [Fact]
        public void PacketsEndAtTheOutermostClosingBraceOutsideStrings()
        {
            var chunks = new List<string>();
            var chunker = new JSONChunker();
            chunker.OnChunk += (s, chunk) => chunks.Add(chunk);
            // The bytes are fed one at a time. They hold a packet whose string contains braces and
            // an escaped quote, then a NUL byte, then a nested packet.
            foreach (var b in Encoding.UTF8.GetBytes("{\"a\":\"}{\\\"\"}\0{\"b\":{\"c\":1}}")) chunker.feed(b);
            // Braces inside a string do not end a packet, the NUL belongs to neither packet, and
            // the nested object ends at its outer brace.
            Assert.Equal(new[] { "{\"a\":\"}{\\\"\"}", "{\"b\":{\"c\":1}}" }, chunks);
        }

        [Fact]
        public void UnicodeEscapesControlCharactersAndATrailingNumberAreKept()
        {
            var parser = new JsonParser();
            Assert.Equal("caf\u00e9", (string)parser.ParseString("\"caf\\u00e9\""));
            Assert.Equal(42.5, (double)parser.ParseNumber("42.5"));
            Assert.Equal("\"a\\u000ab\"", new JsonString("a\nb").ToString());
        }

        [Fact]
        public void ACompanionThatEndsIsStartedAgainOnTheNextCall()
        {
            Assert.Equal(new[] { "before start", "start", "connected True", "before start", "start", "baked" }, InHost(() =>
            {
                var app = Started();
                // The companion process is held in the non-public child property, so reflection is
                // needed to reach it.
                var child = typeof(ReinforcementDesignApp).GetProperty("child", BindingFlags.NonPublic | BindingFlags.Instance);
                var companion = (Process)child.GetValue(app);
                companion.Kill();
                companion.WaitForExit();
                // The end is noticed on other threads (Exited, the read loop's closed connection): the next call comes after both.
                for (var t = 0; t < 100 && (child.GetValue(app) != null || app.isConnected()); t++) Thread.Sleep(100);
                // The second "before start" and "start" in the expected log show that this call
                // started the companion again.
                app.bake();
                Add("baked");
                Done();
            }));
        }
    }
}
