/*
 * Exercises the instrumentation library. Loggers are registered by name in a provider and combined
 * in a collection, alongside a dated rolling file logger. Progress tools report to a container
 * that turns their steps into one percentage, and resource resolvers format, nest and cache keyed
 * strings. The logger test swaps Console.Out and adds a trace listener, which are process-wide. It
 * therefore runs in a collection with parallel runs disabled and restores both in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using GalreTia.Instrumentation;
using Xunit;

namespace Tests.GalreTiaInstrumentation
{
    // Console.Out and the trace listeners are process-wide: these tests run alone.
    [CollectionDefinition("Console", DisableParallelization = true)]
    public class ConsoleCollection
    {
    }

    [Collection("Console")]
    public class LoggerTests
    {
        [Fact]
        public void EachLoggerOfTheProviderWritesWhatItIsGiven()
        {
            var lines = new List<string>();
            var dir = Path.Combine(Path.GetTempPath(), "galretia-log-" + Guid.NewGuid());
            var console = new StringWriter();
            var debug = new StringWriter();
            var listener = new TextWriterTraceListener(debug);
            var oldOut = Console.Out;
            Trace.Listeners.Add(listener);
            Console.SetOut(console);
            try
            {
                // The factory only builds a logger for the name "console"; every other logger is
                // added explicitly, so only Get("console") goes through the factory.
                var provider = new LoggerProvider(name => name == "console" ? new ConsoleLogger(LogLevel.All) : null);
                provider.Add("debug", new DebugLogger(LogLevel.All));
                // This logger's level is a flag set, so from a combined write it receives just the
                // Warn and Error lines, as the first assertion shows.
                provider.Add("lines", new WriteLineLogger(LogLevel.Warn | LogLevel.Error, lines.Add));
                using (var files = new FileHelper(dir))
                {
                    var stamp = new DateTimeOffset(2024, 1, 31, 10, 0, 0, TimeSpan.Zero);
                    // The clock delegate pins the time, so the file name is predictable: the
                    // prefix "app" plus the stamp's date gives app-2024-01-31.log.
                    provider.Add("file", new RollingFileLogger(LogLevel.All, files, "app", false, () => stamp));
                    provider.Add("all", new LoggerCollection(provider.Get("console"), provider.Get("debug"), provider.Get("lines"), provider.Get("file")));

                    provider.Get("all").Info("started");
                    // A combined flag value carries no order of its own; the assertions expect one
                    // line per set flag, written Trace, Warn, Error.
                    provider.Get("all").Write(LogLevel.Warn | LogLevel.Error | LogLevel.Trace, "bad");
                }
                // Flushing the listener pushes pending trace output into the debug writer before
                // it is read; the file was already closed when the FileHelper was disposed.
                listener.Flush();

                Assert.Equal(new[] { "[WARN] bad", "[ERROR] bad" }, lines);
                Assert.Equal("[INFO] started|[TRACE] bad|[WARN] bad|[ERROR] bad", console.ToString().Trim().Replace(Environment.NewLine, "|"));
                Assert.Contains("[INFO] started", debug.ToString());
                Assert.Equal(new[] { "[INFO] started", "[TRACE] bad", "[WARN] bad", "[ERROR] bad" }, File.ReadAllLines(Path.Combine(dir, "app-2024-01-31.log")));
            }
            finally
            {
                Console.SetOut(oldOut);
                Trace.Listeners.Remove(listener);
                // The recursive delete removes the dated log file together with its temporary
                // folder.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void FlushBeforeAnyLineDoesNothing()
        {
            // Flushing a FileHelper that has written nothing is expected to complete without an
            // exception.
            using (var files = new FileHelper(Path.Combine(Path.GetTempPath(), "galretia-log-" + Guid.NewGuid())))
                files.Flush();
        }

        [Fact]
        public void ProviderAddsReplacesAndCachesFactoryLoggers()
        {
            int made = 0;
            var provider = new LoggerProvider(name => { made++; return name == "x" ? new DebugLogger(LogLevel.None) : null; });
            Assert.Same(provider.Get("x"), provider.Get("x"));
            Assert.Null(provider.Get("y"));
            Assert.Null(provider.Get("y"));
            // The factory runs once for the first Get of "x", and the second Get hits the cache. A
            // null result is not cached, so both Gets of "y" call it again, giving 3.
            Assert.Equal(3, made);
            // Add refuses a name that is already present, and Replace refuses one that is absent.
            Assert.Throws<ArgumentException>(() => provider.Add("x", new DebugLogger(LogLevel.All)));
            Assert.Throws<ArgumentException>(() => provider.Replace("z", new DebugLogger(LogLevel.All)));
        }
    }

    public class ProgressTests
    {
        enum Step { Read = 1, Check = 2, Write = 4 }

        [Fact]
        public void ToolsAndContainerReportWeightedProgress()
        {
            // A null is passed to the container's constructor, and no warnings are checked here.
            var container = new ProgressToolContainer(null);
            var states = new List<ProgressState>();
            container.ProgressChanged += (s, e) => states.Add(e);

            var plain = container.AddProgressTool(10);
            var steps = container.AddProgressTool<Step>(2.0);
            var subset = container.AddProgressTool(Step.Read, Step.Write);

            plain.Update(5, new ResourceInfo("half"));
            // After the first tool reaches 5 of its 10, the container reports 5 out of a total of
            // 20.
            Assert.Equal(5.0 / 20, states[0].Percentage, 6);
            Assert.Equal("half", states[0].Label.Key);

            steps.Update(Step.Check);
            // The expectations add 4 for the enum tool at Check and later 2 for the subset tool at
            // Write, both over the same total of 20.
            Assert.Equal((5 + 2 * 2) / 20.0, states[1].Percentage, 6);

            subset.Update(Step.Write);
            Assert.Equal((5 + 4 + 2) / 20.0, states[2].Percentage, 6);

            plain.Update(99);
            steps.Finish();
            // states[4] is the event raised by Finish. The expected 1.0 shows that the update of
            // 99 does not push the total past complete.
            Assert.Equal(1.0, states[4].Percentage, 6);
        }

        [Fact]
        public void AChildOfSizeZeroLeavesTheTotalANumber()
        {
            var container = new ProgressToolContainer(null);
            ProgressState last = null;
            container.ProgressChanged += (s, e) => last = e;
            var plain = container.AddProgressTool(10);
            // The child of size zero is added and finished. The expected 0.5 shows it neither adds
            // to the total nor turns the percentage into NaN.
            container.AddProgressTool(0).Finish();
            plain.Update(5);
            Assert.Equal(0.5, last.Percentage, 6);
        }

        [Fact]
        public void SubsetToolIgnoresStepsOutsideItsSubset()
        {
            var warnings = new List<string>();
            // The warning logger collects the message that the ignored Check update produces, so
            // Assert.Single counts exactly one.
            var tool = new SubsetProgressTool<Step>(new[] { Step.Read, Step.Write }, new WriteLineLogger(LogLevel.Warn, warnings.Add));
            ProgressState last = null;
            tool.ProgressChanged += (s, e) => last = e;

            tool.Update(Step.Read);
            tool.Update(Step.Check, new ResourceInfo("label"));

            // Read is one of the two subset steps, giving 0.5. The later Check update leaves that
            // value unchanged but still sets the label.
            Assert.Equal(0.5, last.Percentage, 6);
            Assert.Equal("label", last.Label.Key);
            Assert.Single(warnings);
        }
    }

    public class ResolverTests
    {
        [Fact]
        public void DictionaryResXCachedAndRecursiveResolversResolveKeys()
        {
            // RecursiveResourceResolver resolves a ResourceInfo argument first. Inner with 1 gives
            // "part 1", which fills {0} of Outer, and 2 fills {1}.
            var dictionary = new DictionaryResourceResolver(new Dictionary<string, string> { { "Outer", "{0} of {1}" }, { "Inner", "part {0}" } });
            var recursive = new RecursiveResourceResolver(dictionary);
            Assert.Equal("part 1 of 2", recursive.Resolve(new ResourceInfo("Outer", new ResourceInfo("Inner", 1), 2)));
            // A key the dictionary lacks resolves to the key itself; the ResX resolver below is
            // expected to behave the same for "Nothing".
            Assert.Equal("Missing", dictionary.Resolve(new ResourceInfo("Missing")));

            // Keys are looked up in the resource classes of the given types, and "ReadingBars" is
            // expected in one of them.
            var resx = new ResXResourceResolver(new[] { typeof(GalreTia.MVVM.Languages.Units), typeof(GalreTia.MVVM.Languages.XML) });
            Assert.Equal("Reading bars...", resx.Resolve(new ResourceInfo("ReadingBars")));
            Assert.Equal("Nothing", resx.Resolve(new ResourceInfo("Nothing")));

            int calls = 0;
            // The capacity is 2 and the inner result is a format string, so a:1 and a:2 share one
            // call. Then b is call 2, and c is call 3, which evicts the entry for a. The final a
            // is call 4.
            var cached = new CachedResourceResolver(new CountingResolver(() => calls++), 2);
            Assert.Equal("a:1", cached.Resolve(new ResourceInfo("a", 1)));
            Assert.Equal("a:2", cached.Resolve(new ResourceInfo("a", 2)));
            cached.Resolve(new ResourceInfo("b", 0));
            cached.Resolve(new ResourceInfo("c", 0));
            cached.Resolve(new ResourceInfo("a", 3));
            Assert.Equal(4, calls);
        }

        class CountingResolver : IResourceResolver
        {
            readonly Action _called;
            public CountingResolver(Action called) { _called = called; }
            /// <summary>
            /// The result keeps a {0} placeholder, so the cached resolver's outputs show that
            /// arguments are applied after the lookup.
            /// </summary>
            public string Resolve(ResourceInfo info) { _called(); return info.Key + ":{0}"; }
        }
    }
}
