/*
 * Finds the TCP port a named local process listens on by matching its process IDs against the
 * listening sockets that netstat reports. find collects the IDs of every process with the given
 * name and passes them to findByPIDs. findByPIDs parses netstat's text line by line and keeps the
 * port of each TCP LISTENING row whose PID is in the set. netstat runs the tool and returns its
 * output, or an empty string on a non-zero exit code, which yields no ports.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace ReinforcementDesign
{
    internal class PortFinder
    {
        public int find(string name)
        {
            Process[] all = Process.GetProcessesByName(name);
            var pids = new List<Int32>();
            foreach (var process in all)
            {
                pids.Add(process.Id);
            }

            // Ports come back in netstat's row order, and only the first is used; 0 means no
            // listening port was found, including when no process has that name.
            int[] ports = findByPIDs(pids.ToArray());
            if (ports.Length > 0)
            {
                return ports[0];
            }
            return 0;
        }

        public int[] findByPIDs(int[] pids)
        {
            var list = new List<int>();
            string[] lines = Regex.Split(netstat(), "\r?\n");
            foreach (var line in lines)
            {
                // A netstat row starts with whitespace, so the split yields an empty first
                // segment; protocol, local address, state and PID therefore land at indexes 1, 2,
                // 4 and 5.
                string[] segments = Regex.Split(line, @"\s+");
                if (segments.Length > 4)
                {
                    string type = segments[1];
                    string state = segments[4];
                    if (type.Equals("TCP") && state.Equals("LISTENING"))
                    {
                        try
                        {
                            // A missing or non-numeric PID column drops the row.
                            int id = Int32.Parse(segments[5]);
                            if (!Array.Exists<int>(pids, pid => pid == id))
                            {
                                continue;
                            }
                        }
                        catch
                        {
                            continue;
                        }
                        string addresses = segments[2];
                        try
                        {
                            int port = Int32.Parse(Regex.Split(addresses, ":")[1]);
                            list.Add(port);
                        }
                        catch { }
                    }
                }
            }
            return list.ToArray();
        }

        private string netstat()
        {
            var process = new Process()
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = "netstat.exe",
                    Arguments = "-a -n -o",
                    UseShellExecute = false,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                }
            };
            process.Start();
            var stdOutput = process.StandardOutput;
            var stdError = process.StandardError;
            // Standard output is read to the end before waiting for exit, so the child can finish
            // writing and is not left blocked on a full pipe.
            var output = stdOutput.ReadToEnd() + stdError.ReadToEnd();
            process.WaitForExit();
            string exitCode = process.ExitCode.ToString();
            if (exitCode != "0")
            {
                return "";
            }
            return output;
        }
    }
}
