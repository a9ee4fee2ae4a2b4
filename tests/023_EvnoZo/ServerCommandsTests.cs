/*
 * Drives the server through its console. One test types a script of commands and checks each
 * confirmation. Another closes standard input and checks that the server ends with exit code 0. A
 * third class calls the factory directly in the test process: it checks the model name, the
 * database name and the folder, and that SetCulture changes number formatting. The changed culture
 * is restored afterwards.
 */
using System.Diagnostics;
using Xunit;

namespace Tests.EvnoZoTests
{
    public class ServerCommandsTests
    {
        [Fact]
        public void TypedCommandsToggleTheirSwitchesAndXExits()
        {
            using (Process server = ExampleClient.StartServer())
            {
                // The whole script goes in one write; "x" comes last because ReadToEnd below only
                // returns once the server closes its output.
                server.StandardInput.Write("help\nerrors\nexcel\nmsg\nrestxt\nnodaldispl\nmeshreport\nwarnings\nMSG\nfoo\nx\n");
                string output = server.StandardOutput.ReadToEnd();
                Assert.True(server.WaitForExit(10000));
                Assert.Contains("*** GalreTia Server v14.0 ***", output);
                Assert.Contains("> Server started on named pipe: PipeDiamonds.2026.0-" + server.Id, output);
                Assert.Contains("  - meshreport : toggle whether or not to make a model report", output);
                Assert.Contains("Displaying errors has been switched on", output);
                Assert.Contains("An excel report will be made", output);
                Assert.Contains("Messages have been switched on", output);
                Assert.Contains("All results will also be exported as *.txt", output);
                Assert.Contains("All nodal displacements will also be exported", output);
                Assert.Contains("A mesh report will be made", output);
                Assert.Contains("Displaying warnings has been switched on", output);
                // Only the second toggle, typed as "MSG", can produce this line after "msg"
                // switched messages on, so commands are matched regardless of case.
                Assert.Contains("Messages have been switched off", output);
                // "foo" is the unrecognised command.
                Assert.Contains("> Unknown command (type \"help\" to display a list of possible commands)", output);
            }
        }

        [Fact]
        public void ClosedInputEndsTheServerWithoutACrash()
        {
            using (Process server = ExampleClient.StartServer())
            {
                // Closing standard input gives the server end of input without an "x" command.
                server.StandardInput.Close();
                // Draining the output lets the server finish writing before the exit wait.
                server.StandardOutput.ReadToEnd();
                Assert.True(server.WaitForExit(10000));
                Assert.Equal(0, server.ExitCode);
            }
        }
    }
}

namespace Tests.EvnoZoTests
{
    public class FactoryTests
    {
        [Fact]
        public void FactoryCreatesAModelOnItsOwnDatabaseAndSetsTheCulture()
        {
            System.Globalization.CultureInfo before = System.Threading.Thread.CurrentThread.CurrentCulture;
            EvnoZo.GalreTiaFactory factory = new EvnoZo.GalreTiaFactory();
            // A fixed folder name, so repeated runs reuse the same directory.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "evnozo_factory");
            QuanoNia.IDiamondsModel model = factory.CreateDiamonds("Frame1", dir);
            Assert.Equal("Frame1", model.Name);
            Assert.Equal("DB_Frame1", model.Database.Name);
            Assert.True(System.IO.Directory.Exists(dir));
            try
            {
                factory.SetCulture("nl-NL");
                Assert.Equal("nl-NL", System.Threading.Thread.CurrentThread.CurrentCulture.Name);
                // With nl-NL current, double formatting uses a decimal comma.
                Assert.Equal("1,5", 1.5.ToString());
            }
            finally
            {
                // Puts the captured culture back on the thread and clears the default thread
                // cultures, so later tests in this process keep their number format.
                System.Threading.Thread.CurrentThread.CurrentCulture = before;
                System.Threading.Thread.CurrentThread.CurrentUICulture = before;
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = null;
                System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = null;
            }
        }
    }
}
