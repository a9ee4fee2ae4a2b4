/*
 * Checks that ConfigurationService builds a log4net-backed ILoggerProvider from an XML file in its
 * own repository. The configuration writes "level logger message" lines through a file appender
 * named "file" to first/app.log. The test then moves that appender to another folder and changes
 * its extension. Each file is expected to hold only the lines written while it was active.
 */
using System;
using System.IO;
using GalreTia.Instrumentation;
using GalreTia.Instrumentation.Log4Net;
using Xunit;

namespace Tests.GalreTiaInstrumentationLog4Net
{
    public class ConfigurationServiceTests
    {
        [Fact]
        public void XmlConfiguredLoggerWritesThroughLog4NetAndFollowsTheMovedFile()
        {
            var dir = Path.Combine(Path.GetTempPath(), "galretia-log4net-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            var config = Path.Combine(dir, "log4net.config");
            File.WriteAllText(config, $@"<log4net>
  <appender name=""file"" type=""log4net.Appender.FileAppender"">
    <file value=""{Path.Combine(dir, "first", "app.log")}"" />
    <layout type=""log4net.Layout.PatternLayout""><conversionPattern value=""%level %logger %message%newline"" /></layout>
  </appender>
  <root><level value=""ALL"" /><appender-ref ref=""file"" /></root>
</log4net>");
            var service = new ConfigurationService();
            // A fresh repository name per run keeps this configuration apart from any other
            // log4net setup in the process. Shutting it down in the finally block closes the
            // appender before the folder is deleted.
            var repository = "repo-" + Guid.NewGuid();
            try
            {
                ILoggerProvider provider = service.CreateFromXml(repository, config);
                var logger = provider.Get("calc");
                logger.Info("one");
                // Critical is expected to come out under log4net's FATAL level.
                logger.Write(LogLevel.Critical, "two");

                // The directory changes but the file name stays app.log, so "three" lands in
                // second/app.log.
                service.UpdateFileDirectory(repository, "file", Path.Combine(dir, "second"));
                logger.Warn("three");
                service.UpdateFileName(repository, "file", p => Path.ChangeExtension(p, ".txt"));
                logger.Debug("four");

                Assert.Equal(new[] { "INFO calc one", "FATAL calc two" }, File.ReadAllLines(Path.Combine(dir, "first", "app.log")));
                Assert.Equal(new[] { "WARN calc three" }, File.ReadAllLines(Path.Combine(dir, "second", "app.log")));
                Assert.Equal(new[] { "DEBUG calc four" }, File.ReadAllLines(Path.Combine(dir, "second", "app.txt")));
                // The combined All value is not a single level, so writing with it is expected to
                // throw.
                Assert.Throws<ArgumentOutOfRangeException>(() => logger.Write(LogLevel.All, "none"));
            }
            finally
            {
                log4net.LogManager.ShutdownRepository(repository);
                Directory.Delete(dir, true);
            }
        }
    }
}
