/*
 * Runs the InstallLicence program's entry point in this process and checks which command line, if
 * any, reaches the licence tool. Each instance gets its own temp folder. That folder holds the
 * registry and an executable shell script that writes every argument it gets, one per line, to
 * args.txt. Each test registers or removes the tool's folder under the machine key, calls Run, and
 * then polls for the record file.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace Tests.InstallLicence
{
    /// <summary>
    /// Runs the program's Main with Mono's registry kept in a temp folder (MONO_REGISTRY_PATH) and a
    /// shell script as the licence tool, which records the command line that reaches it.
    /// </summary>
    public class InstallLicenceTests
    {
        const string Key = @"SOFTWARE\WIBU-SYSTEMS\CodeMeter\Server\CurrentVersion";
        /// <summary>
        /// xUnit builds a new instance for each fact, so every test gets its own folder name and
        /// its own record file.
        /// </summary>
        readonly string temp = Path.Combine(Path.GetTempPath(), "lic" + Guid.NewGuid().ToString("N"));
        string Record => Path.Combine(temp, "args.txt");

        public InstallLicenceTests()
        {
            Directory.CreateDirectory(Path.Combine(temp, "tool"));
            // This is set before any registry access in the instance, so that Machine opens keys
            // inside this test's folder.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(temp, "registry"));
            var tool = Path.Combine(temp, "tool", "cmu32.exe");
            // The script prints each argument on its own line. The record therefore shows exactly
            // how the program split the tool's command line.
            File.WriteAllText(tool, "#!/bin/sh\nprintf '%s\\n' \"$@\" > '" + Record + "'\n");
            // Waiting for chmod means the script is executable before any test runs it.
            System.Diagnostics.Process.Start("chmod", "+x \"" + tool + "\"").WaitForExit();
        }

        static RegistryKey Machine => RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);

        static void Run(params string[] args) =>
            Assembly.Load("InstallLicence").EntryPoint.Invoke(null, new object[] { args });

        string Recorded(int waitMs)
        {
            // Polls in 100 ms steps until the record appears or waitMs has passed. For example,
            // 1000 allows at most ten sleeps. The extra 200 ms lets the script finish writing. The
            // result is null when no tool ran.
            for (var t = 0; t < waitMs && !File.Exists(Record); t += 100) Thread.Sleep(100);
            Thread.Sleep(200);
            return File.Exists(Record) ? File.ReadAllText(Record) : null;
        }

        void RegisterTool()
        {
            // ExePath points at the folder that holds the script.
            using (var k = Machine.CreateSubKey(Key)) k.SetValue("ExePath", Path.Combine(temp, "tool"));
        }

        [Fact]
        public void NoArgumentsRunNothing()
        {
            RegisterTool();
            Run();
            Assert.Null(Recorded(1000));
        }

        [Fact]
        public void RegisteredToolIsStartedWithTheQuotedLicenceFile()
        {
            RegisterTool();
            Run("\"/opt/My App\"");
            // The argument's quotes are gone, and the licence file name is joined with a
            // backslash. The whole path reaches the tool as a single argument after /i and /f.
            Assert.Equal("/i\n/f\n/opt/My App\\GalreTia Gateway.WibuCmRau\n", Recorded(10000));
        }

        [Fact]
        public void NothingIsRunWithoutARegisteredTool()
        {
            // The false argument means there is no error when the key is absent. Either way the
            // program finds no tool path.
            Machine.DeleteSubKeyTree(Key, false);
            Run("/opt/App");
            Assert.Null(Recorded(1000));
        }
    }
}
