/*
 * Starts an external program and blocks the caller until it exits, pumping the application's
 * message queue meanwhile so forms keep repainting.
 */
namespace GalreTia.Units
{
    using Borland.Vcl.Units;
    using System.Diagnostics;

    public sealed class ExternalApplicationTools
    {
        /// <summary>
        /// Returns the started process's id, not its exit code, or -1 when no file name is given.
        /// Exceptions from starting the process are not caught here.
        /// </summary>
        public static int WinExecAndWait(string FName, string Arguments, bool Show)
        {
            int processId;
            // A null or empty name skips launching altogether and falls through to the -1 result.
            if (!string.IsNullOrEmpty(FName))
            {
                Process process = new Process {
                    StartInfo = { FileName = FName, Arguments = Arguments }
                };
                // Show only picks the window style; Normal versus Hidden is the sole difference.
                if (Show)
                {
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                }
                else
                {
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                }
                process.Start();
                // The id is read while the Process object is still open, since it is released by
                // Close below.
                processId = process.Id;
                // Polls HasExited in a loop and calls ProcessMessages on each pass, so the UI
                // keeps handling messages during the wait.
                while (!process.HasExited)
                {
                    Forms.Application.ProcessMessages();
                }
                // Frees the Process object's resources once the program has exited; it does not
                // end the program.
                process.Close();
            }
            else
            {
                processId = -1;
            }
            return processId;
        }
    }
}
