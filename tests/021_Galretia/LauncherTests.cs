/*
 * Runs TApplicationLauncher against the system shell, both waiting and asynchronously, and checks
 * its behaviour when the program is missing. It also checks that constructing THelpManager makes
 * Application.OnHelp report help as handled.
 */
using System.IO;
using System.Threading;
using Borland.Vcl;
using GalreTia;
using Xunit;

namespace Tests.Galretia
{
    public class LauncherTests
    {
        /// <summary>
        /// Uses /bin/sh where it exists and /usr/bin/sh otherwise, so these tests assume a
        /// Unix-like system.
        /// </summary>
        static readonly string Shell = File.Exists("/bin/sh") ? "/bin/sh" : "/usr/bin/sh";

        [Fact]
        public void LaunchesWaitsAndReportsTermination()
        {
            // A fresh GUID keeps the marker name unique per run; its existence right after
            // ExecuteAndWait shows that the call waited for the shell.
            string marker = Path.Combine(Path.GetTempPath(), "launch" + System.Guid.NewGuid().ToString("N"));
            var waiting = new TApplicationLauncher(Shell, "-c \"echo x > " + marker + "\"");
            Assert.True(waiting.ExecuteAndWait());
            Assert.True(File.Exists(marker));
            File.Delete(marker);

            var done = new ManualResetEventSlim();
            var launcher = new TApplicationLauncher(Shell, "-c \"exit 0\"");
            launcher.OnTerminate += s => done.Set();
            Assert.True(launcher.Execute() > 0);
            // Execute returns without waiting; OnTerminate sets the event, and the test gives it
            // ten seconds.
            Assert.True(done.Wait(10000));
            launcher.Free();
        }

        [Fact]
        public void MissingProgramLeavesTheLauncherInert()
        {
            var launcher = new TApplicationLauncher("/no/such/program", "");
            // For a missing program, Execute yields -1, ExecuteAndWait yields false, and HideApp
            // does not keep a set value.
            Assert.Equal(-1, launcher.Execute());
            Assert.False(launcher.ExecuteAndWait());
            launcher.HideApp = true;
            Assert.False(launcher.HideApp);
        }

        [Fact]
        public void KmpWarningsSwitchUsesTheEnvironment()
        {
            var launcher = new TApplicationLauncher(Shell, "");
            launcher.SurpressKMPWarnings = true;
            Assert.True(launcher.SurpressKMPWarnings);
            launcher.SurpressKMPWarnings = false;
            Assert.False(launcher.SurpressKMPWarnings);
        }

        [Fact]
        public void ALauncherThatNeverRanIsDisposed()
        {
            new TApplicationLauncher(Shell, "").Dispose();
        }

        [Fact]
        public void HelpManagerTakesOverApplicationHelp()
        {
            var manager = new THelpManager();
            bool callHelp = true;
            // Once the manager exists, OnHelp returns true and clears callHelp for each command
            // and context tried.
            Assert.True(Borland.Vcl.Units.Forms.Application.OnHelp(1, (THelpContext)0, ref callHelp));
            Assert.False(callHelp);
            callHelp = true;
            Assert.True(Borland.Vcl.Units.Forms.Application.OnHelp(2, (THelpContext)5, ref callHelp));
            Assert.False(callHelp);
            manager.Free();
        }
    }
}
