/*
 * Starts a console remoting server, then runs a command loop until the user types x or input ends.
 * Main registers an IPC channel whose name carries the process id and publishes GalreTiaFactory as
 * a singleton well-known service under "BSFactory". The loop then reads commands that flip static
 * debug and reporting flags on Tools. Startup failures are reported but do not stop the loop, so
 * the console stays open even when no service was registered.
 */
using System;
using System.Reflection;
using System.Diagnostics;

using System.Runtime.Remoting;


using QuanoNia;
using System.Windows.Forms;
using Declarations4.Debug;


namespace EvnoZo
{
    class Program
    {
        static void Main(string[] args)
        {

            Assembly ass = Assembly.GetExecutingAssembly();
            FileVersionInfo fileinfo = FileVersionInfo.GetVersionInfo(ass.Location);

            Console.WriteLine("*** GalreTia Server v" + fileinfo.FileMajorPart + "." + fileinfo.FileMinorPart + " ***");

            Console.WriteLine();

            Console.WriteLine("> Loading server configuration");

            try
            {
                string server = "Diamonds";
                // Appending the process id makes the pipe name unique per process, so several
                // server instances can run side by side without colliding.
                int processid = Process.GetCurrentProcess().Id;
                GalreTia.Remoting.Tools.RegisterIPCChannel("PipeDiamonds.2026.0-" + processid.ToString(),
                    "ipc diamonds core", 20, server, false);
                // Singleton mode means one factory instance answers every client call, and with
                // the null lease in GalreTiaFactory it lives for the whole process. The type is
                // found by its assembly-qualified name, so renaming the class or assembly requires
                // changing this string.
                RemotingConfiguration.RegisterWellKnownServiceType(Type.GetType("EvnoZo.GalreTiaFactory, EvnoZo"), "BSFactory", WellKnownObjectMode.Singleton);
                Console.WriteLine("> Server started on named pipe: PipeDiamonds.2026.0-" + processid.ToString());
            }
            catch (RemotingException remotingex)
            {
                Console.WriteLine("ERROR: remoting");
                Console.WriteLine(remotingex.Message);
                MessageBox.Show("A remoting exception occurred while starting EvnoZo.\n\nAre you trying to start multiple versions of our software? If so, please make sure that the tcp-ports are configured properly.\n\nIf not try to reinstall Diamonds or contact our customer service.");
            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: couldn't start server");
                Console.WriteLine(ex.Message);
            }

            // Starting from an empty string lets the loop run at least once.
            String input = "";
            while (input.ToLower() != "x")
            {
                Console.Write("> ");
                // ReadLine returns null when standard input is closed. Mapping that to "x" ends
                // the loop instead of failing on ToLower.
                input = Console.ReadLine() ?? "x";

                // Matching ignores case but is otherwise exact, so "Help" works while " help" with
                // a leading space falls to the default case.
                switch (input.ToLower())
                {
                    case "help":
                        Console.WriteLine("> Commands");
                        Console.WriteLine("  - errors   : toggle showing errors");
                        Console.WriteLine("  - excel    : allow reporting to excel (add-in required)");
                        Console.WriteLine("  - help     : display a list of possible commands");
                        Console.WriteLine("  - msg      : toggle displaying messages of calculation core");
                        Console.WriteLine("  - restxt   : toggle generating txt files for all results");
                        Console.WriteLine("  - nodaldispl   : toggle generating report for nodal displacements");
                        Console.WriteLine("  - meshreport : toggle whether or not to make a model report");
                        Console.WriteLine("  - warnings : toggle showing warnings");
                        Console.WriteLine("  - x        : exit");
                        break;
                    case "excel":
                        // Each toggle case flips one static flag on Tools and prints its new
                        // state. Because the flags are static, one setting is shared across the
                        // process.
                        Tools.MakeExcelReport = !Tools.MakeExcelReport;
                        if (Tools.MakeExcelReport)
                            Console.WriteLine("> An excel report will be made if Excel 2013 is running with Add-in");
                        else
                            Console.WriteLine("> No model report will be made");
                        break;
                    case "meshreport":
                        Tools.MakeMeshReport = !Tools.MakeMeshReport;
                        if (Tools.MakeMeshReport)
                            Console.WriteLine("> A mesh report will be made (" + Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BSS-Debug\\MeshReport.txt)");
                        else
                            Console.WriteLine("> No model report will be made");
                        break;
                    case "msg":
                        Tools.ShowMessages = !Tools.ShowMessages;
                        if (Tools.ShowMessages)
                            Console.WriteLine("> Messages have been switched on");
                        else
                            Console.WriteLine("> Messages have been switched off");
                        break;
                    case "restxt":
                        Tools.ExportAllResultsToTxt = !Tools.ExportAllResultsToTxt;
                        if (Tools.ExportAllResultsToTxt)
                            Console.WriteLine("> All results will also be exported as *.txt");
                        else
                            Console.WriteLine("> Results will no longer be exported as *.txt");
                        break;
                    case "nodaldispl":
                        Tools.MakeNodalDisplacementReport = !Tools.MakeNodalDisplacementReport;
                        if (Tools.MakeNodalDisplacementReport)
                            Console.WriteLine("> All nodal displacements will also be exported as *.txt in " + Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\BSS-Debug\\displacements.txt");
                        else
                            Console.WriteLine("> Nodal displacements will no longer be exported as *.txt");
                        break;
                    case "errors":
                        Tools.ShowErrors = !Tools.ShowErrors;
                        if (Tools.ShowErrors)
                            Console.WriteLine("> Displaying errors has been switched on");
                        else
                            Console.WriteLine("> Displaying errors has been switched off");
                        break;
                    case "warnings":
                        Tools.ShowWarnings = !Tools.ShowWarnings;
                        if (Tools.ShowWarnings)
                            Console.WriteLine("> Displaying warnings has been switched on");
                        else
                            Console.WriteLine("> Displaying warnings has been switched off");
                        break;
                    // An explicit x case keeps the exit command from printing the unknown-command
                    // message, and the while condition then ends the loop.
                    case "x": { }
                        break;
                    default:
                        Console.WriteLine("> Unknown command (type \"help\" to display a list of possible commands)");
                        break;
                }
            }

        }

    }
}
