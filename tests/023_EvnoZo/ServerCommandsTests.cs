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
                Assert.Contains("Messages have been switched off", output);
                Assert.Contains("> Unknown command (type \"help\" to display a list of possible commands)", output);
            }
        }
    }
}
