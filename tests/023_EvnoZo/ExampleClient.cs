/*
 * Runs the example client end to end against a separate server process, and supplies the
 * StartServer helper that the other server tests reuse. The test reads the server's output until
 * the startup line, connects to its factory over IPC and creates a model in a fresh temporary
 * folder. It routes the model's events to local lists, gives the model a cantilever with an added
 * time-varying load case and two combinations, and runs the analyses in sequence, each of which
 * must succeed. Two values are then read back from the result table files and compared with the
 * cantilever's hand values. The finally block always stops the server, killing it if it does not
 * exit in time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using DiamondsLibrary;
using DiamondsLibrary.Loads;
using DiamondsLibrary.Loads.Combinations;
using DiamondsLibrary.Loads.LoadCases;
using DiamondsLibrary.Results.Database;
using ObvaNia.Database;
using QuanoNia;
using Tests.DiamondsLibraryTests;
using Xunit;
using Xunit.Abstractions;

namespace Tests.EvnoZoTests
{
    /// <summary>
    /// The example client of the README: starts the server, finds it by its process id, creates a
    /// model, gives it a cantilever with an end load, runs the analyses and prints what comes back.
    /// The clients of the server share one IPC channel, registered by the first.
    /// </summary>
    [Collection("EvnoZo clients")]
    public class ExampleClient
    {
        /// <summary>
        /// xUnit output sink; the warnings, errors, tables and progress lines are written here.
        /// </summary>
        private readonly ITestOutputHelper _out;

        public ExampleClient(ITestOutputHelper output)
        {
            _out = output;
        }

        /// <summary>Starts the server (or another program of the output folder) with redirected input and output.</summary>
        public static Process StartServer(string program = "EvnoZo.exe", string arguments = "")
        {
            // Under Mono the program is started as "mono" with the quoted exe path placed before
            // the arguments; otherwise the exe runs directly.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, program);
            bool mono = Type.GetType("Mono.Runtime") != null;
            // Redirection needs UseShellExecute false; the tests read the server's standard output
            // line by line and type commands into its standard input.
            ProcessStartInfo psi = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            // The caller owns the returned process and must stop and dispose it.
            return Process.Start(psi);
        }

        /// <summary>
        /// Opens the table's file, reads its whole results array and picks one cell; a null table
        /// from a failed Find throws here.
        /// </summary>
        private static double Value(Table t, TableDataObject kind, int row, int column)
        {
            using (FileStream fs = new FileStream(t.Path, FileMode.Open))
                return kind.ReadResultsAsArray(fs)[row][column];
        }

        [Fact]
        public void RunsTheAnalysesOfACantileverOnTheServer()
        {
            using (Process server = StartServer())
            {
                try
                {
                    string line;
                    // Skips lines until one contains "Server started"; if the output ends first,
                    // line is null and the next assertion fails.
                    while ((line = server.StandardOutput.ReadLine()) != null && !line.Contains("Server started")) { }
                    // The pipe name ends in the server's process id, which is what lets the client
                    // address this particular server.
                    Assert.Contains("PipeDiamonds.2026.0-" + server.Id, line);

                    GalreTia.Remoting.Tools.RegisterIPCChannel("PipeDiamondsClient-" + Process.GetCurrentProcess().Id, "ipc diamonds client", 20, "Diamonds", false);
                    IGalreTiaFactory factory = (IGalreTiaFactory)Activator.GetObject(typeof(IGalreTiaFactory),
                        "ipc://" + DiamondsSettings.PipeName + "-" + server.Id + "/" + DiamondsSettings.FactoryName);
                    factory.SetCulture("en-US");
                    // This server refuses the CreatePowerConnect factory method.
                    Assert.Throws<NotSupportedException>(() => factory.CreatePowerConnect());
                    // A new folder per run, so runs never share a database.
                    string dir = Path.Combine(Path.GetTempPath(), "evnozo_client_" + Guid.NewGuid().ToString("N"));
                    IDiamondsModel model = factory.CreateDiamonds("Cantilever", dir);
                    // The database is named "DB_" followed by the model name.
                    Assert.Equal("DB_Cantilever", model.Database.Name);

                    GalreTiaModelEventProxy proxy = new GalreTiaModelEventProxy();
                    List<string> progress = new List<string>();
                    proxy.UpdateProgress += info => progress.Add(info[0].Text);
                    proxy.WarningGenerated += msg => _out.WriteLine("warning: " + msg);
                    proxy.ErrorGenerated += (msg, trace) => _out.WriteLine("error: " + msg);
                    // The remote model's events go to the proxy's On methods, which raise the
                    // proxy events handled above.
                    model.UpdateProgress += proxy.OnUpdateProgress;
                    model.WarningGenerated += proxy.OnWarningGenerated;
                    model.ErrorGenerated += proxy.OnErrorGenerated;

                    DiamondsLibrary.Structure s = Cantilever.Build();
                    LoadCase wave = new LoadCase("Wave", ActionType.DynamicLoad);
                    // The dynamic case Wave is given a clone of the first load case's first sub
                    // load case, set to a sine variation at frequency 5.
                    wave.SubLoadCases.Add((SubLoadCase)s.LoadCases[0].SubLoadCases[0].Clone());
                    wave.SubLoadCases[0].TimeVariation.Function = FunctionType.Sinus;
                    wave.SubLoadCases[0].TimeVariation.Frequency = 5;
                    s.LoadCases.Add(wave);
                    // Factors are given per load case in order: ULS weights the first case (End
                    // load) by 1.5, and "Wave twice" gives End load 0 and Wave 2.
                    s.CombinationTree.Combinations.Add(new Combination { Name = "ULS", Category = CombinationCategory.LoadCombination, Factors = { 1.5 } });
                    s.CombinationTree.Combinations.Add(new Combination { Name = "Wave twice", Category = CombinationCategory.CombinationInTime, Factors = { 0, 2 } });
                    model.Model = s;

                    double[] mass;
                    // Each step must return true, and they run in this order, starting with
                    // Initialize.
                    Assert.True(model.Initialize());
                    Assert.True(model.DetermineStiffnessMatrix());
                    Assert.True(model.DetermineMassMatrix(out mass));
                    Assert.True(model.StaticAnalysis());
                    Assert.True(model.ModalAnalysis());
                    Assert.True(model.BucklingAnalysis());
                    Assert.True(model.SeismicAnalysis());
                    Assert.True(model.DynamicAnalysis());
                    Assert.True(model.DetermineTimeDeformations(new[] { false, true }, false));
                    Assert.True(model.DetermineTimeCombinations());
                    model.ClearTimeDeformations();
                    Assert.True(model.SoilCalculation());

                    Database db = model.Database;
                    // Row 8 is the tip node (the ninth, labelled 9 in the report files); its
                    // column 1 is compared with the hand deflection.
                    double tip = Value(db.Tables.Find(t => t.Path.Contains(@"LoadCases\NodalDisplacement\End load")), new NodalDisplacement(), 8, 1);
                    double f1 = Value(db.Tables.Find(t => t.Path.Contains("ModalInfo")), new ModalInfo(), 0, 0);
                    _out.WriteLine("total mass X, Y, Z [t]: " + string.Join(", ", mass));
                    _out.WriteLine("tip deflection [m]: " + tip + " (PL3/3EI = " + -Cantilever.TipDeflection + ")");
                    _out.WriteLine("first frequency [Hz]: " + f1 + " (hand value " + Cantilever.FirstFrequency + ")");
                    foreach (Table t in db.Tables) _out.WriteLine("table: " + t.Path);
                    foreach (string p in progress) _out.WriteLine("progress: " + p);
                    // The computed value must equal the negated hand value PL3/3EI, rounded to 4
                    // decimals; the frequency below only needs to match to 1 decimal.
                    Assert.Equal(-Cantilever.TipDeflection, tip, 4);
                    Assert.Equal(Cantilever.FirstFrequency, f1, 1);
                    // At least one progress text from the buckling run reached the client through
                    // the event proxy.
                    Assert.Contains(progress, p => p.StartsWith("Buckling factor"));
                }
                finally
                {
                    // "x" is the server's exit command; after 10 seconds without exit the process
                    // is killed.
                    server.StandardInput.WriteLine("x");
                    if (!server.WaitForExit(10000)) server.Kill();
                }
            }
        }
    }
}
