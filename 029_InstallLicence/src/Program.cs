/*
 * Installs a CodeMeter licence file from a directory passed on the command line, unless a matching
 * licence is already found. Main takes the directory from the first argument and asks
 * IsLicenceInstalled whether local access succeeds for fixed product and firm codes. Only if it
 * does not, Main reads the CodeMeter folder from the registry and launches cmu32.exe hidden with
 * an install command. The shared API object must exist before IsLicenceInstalled runs, so Main
 * creates it first.
 */
using System;
using System.Linq;
using System.Diagnostics;
using Microsoft.Win32;
using CodeMeter;

namespace InstallLicence
{
    class Program
    {
        private static CodeMeter.Api CodeMeterAPI { get; set; }

        static void Main(string[] args)
        {
            // With no arguments nothing happens and the API object is never created.
            if (args.Count() > 0)
            {
                CodeMeterAPI = new CodeMeter.Api();

                String installdir = args[0];
                // Quotes are stripped so a path passed as "C:\App" becomes C:\App before the
                // format string below quotes it again.
                installdir = installdir.Replace("\"", "");

                Logger("installdir = " + installdir);

                // The file name contains a space, so the whole path is quoted. For example, C:\App
                // becomes /i /f "C:\App\GalreTia Gateway.WibuCmRau".
                string arg = string.Format("/i /f \"{0}\\GalreTia Gateway.WibuCmRau\"",installdir);

                Logger("arg = " + arg);

                // The search is local with station-share access, and featurecode keeps its default
                // of 0.
                if (!IsLicenceInstalled(CmAccessOption.Local, CmAccess.Option.StationShare, 40, 5000011))
                {
                    var localMachineX32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                               RegistryView.Registry64);
                    string key = @"SOFTWARE\WIBU-SYSTEMS\CodeMeter\Server\CurrentVersion";
                    RegistryKey rk = localMachineX32.OpenSubKey(key, false);
                    // A missing key or ExePath value leaves cmPath null, and the install is
                    // skipped without a log message.
                    String cmPath = rk != null ? (String)rk.GetValue("ExePath") : null;

                    if (cmPath != null)
                    {
                        Logger("cmu32.exe found");
                        try
                        {
                            Logger("installing license");
                            Process process = new Process();
                            ProcessStartInfo info = new ProcessStartInfo();
                            info.WindowStyle = ProcessWindowStyle.Hidden;
                            info.FileName = cmPath + "\\cmu32.exe";
                            info.Arguments = arg;
                            process.StartInfo = info;
                            // The process is started but not awaited, so its exit code is never
                            // checked and only failures to start reach the catch.
                            process.Start();
                        } catch (Exception e)
                        {
                            Logger("error on install : " + e.Message);
                        }
                    }
                }
            }
        }


        static bool IsLicenceInstalled(CmAccessOption searchoption,CmAccess.Option accessoption, uint productcode = 0, uint firmcode = 0, uint featurecode = 0)
        {
            HCMSysEntry containerHandle = null;

            CmAccess2 filterDataAccess = new CmAccess2();
            // OR adds the access option to any control flags already set on the new object.
            filterDataAccess.Ctrl |= accessoption;
            filterDataAccess.ProductCode = productcode;                  //  use ProductCode, FirmCode and FeatureCode to create an 
            filterDataAccess.FirmCode = firmcode;                        //  AND filter
            filterDataAccess.FeatureCode = featurecode;

            // A null handle is read as no matching container, and the method returns whether a
            // handle came back.
            containerHandle = CodeMeterAPI.CmAccess2(searchoption, filterDataAccess);

            if (containerHandle != null)
            { 
                Logger("license is already installed");
            } else
            {
                Logger("no license installed yet");
            }

            return (containerHandle != null);
        }

        public static void Logger(String lines)
        {
        }

    }
}
