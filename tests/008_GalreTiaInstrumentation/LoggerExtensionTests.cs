/*
 * Checks ErrorOrSkip and InfoOrSkip on ILogger. A thrown exception is written as its message at
 * Error and its stack trace at Trace. Nothing is written for an empty message, a true skip flag or
 * a null logger.
 */
using System;
using System.Collections.Generic;
using GalreTia.Instrumentation;
using Xunit;

namespace Tests.GalreTiaInstrumentationContracts
{
    public class LoggerExtensionTests
    {
        [Fact]
        public void ErrorOrSkipWritesTheMessageAtErrorAndTheStackAtTrace()
        {
            var lines = new List<string>();
            ILogger logger = new WriteLineLogger(LogLevel.All, lines.Add);
            try { throw new InvalidOperationException("broken"); }
            catch (Exception ex) { logger.ErrorOrSkip(ex); }

            Assert.Equal("[ERROR] broken", lines[0]);
            Assert.StartsWith("[TRACE] ", lines[1]);
            // The trace line carries the stack trace, which names this test method because the
            // exception was thrown here.
            Assert.Contains(nameof(ErrorOrSkipWritesTheMessageAtErrorAndTheStackAtTrace), lines[1]);

            logger.InfoOrSkip("", false);
            logger.InfoOrSkip("skipped", true);
            ((ILogger)null).InfoOrSkip("no logger");
            // An exception that was never thrown has no stack trace, so only its Error line
            // follows.
            logger.ErrorOrSkip(new Exception("never thrown"));
            Assert.Equal(new[] { "[ERROR] never thrown" }, lines.GetRange(2, lines.Count - 2));
        }
    }
}
