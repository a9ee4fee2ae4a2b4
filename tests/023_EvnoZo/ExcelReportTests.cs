/*
 * Checks the server's excel report command in two ways. With a report add-in listening, the add-in
 * writes one CSV per result worksheet into a given folder, and the tests compare these with the
 * model's own result tables. Without an add-in, the server gives exactly one warning, and it
 * stores the same result table files it stores with the report switched off. Analyse opens a new
 * model over IPC, gives the cantilever a soil spring at its tip and runs the initialisation,
 * static and soil steps. The excel command must be typed, and confirmed, before Analyse runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using DiamondsLibrary;
using DiamondsLibrary.FEM.Elements;
using DiamondsLibrary.FEM.Elements.Info;
using DiamondsLibrary.FEM.Soil;
using DiamondsLibrary.Loads.Combinations;
using DiamondsLibrary.Results.Database;
using ObvaNia.Database;
using QuanoNia;
using Tests.DiamondsLibraryTests;
using Xunit;

namespace Tests.EvnoZoTests
{
    /// <summary>
    /// The server's command excel: a cantilever with a soil spring at its tip, analysed over IPC, is
    /// reported to the Excel add-in (the stand-in stubs/ExcelAddIn) when one runs.
    /// </summary>
    [Collection("EvnoZo clients")]
    public class ExcelReportTests
    {
        /// <summary>
        /// Consumes output lines up to the first containing text; lines read here are gone for
        /// later callers, and reaching the end of output fails the test.
        /// </summary>
        private static void WaitFor(Process p, string text)
        {
            string line;
            while ((line = p.StandardOutput.ReadLine()) != null && !line.Contains(text)) { }
            Assert.NotNull(line);
        }

        /// <summary>Static and soil analysis of the cantilever in a new model of the server.</summary>
        private static IDiamondsModel Analyse(Process server, string name, List<string> warnings)
        {
            // Registers the client channel and connects to the factory in the same way as the
            // example client.
            GalreTia.Remoting.Tools.RegisterIPCChannel("PipeDiamondsClient-" + Process.GetCurrentProcess().Id, "ipc diamonds client", 20, "Diamonds", false);
            IGalreTiaFactory factory = (IGalreTiaFactory)Activator.GetObject(typeof(IGalreTiaFactory),
                "ipc://" + DiamondsSettings.PipeName + "-" + server.Id + "/" + DiamondsSettings.FactoryName);
            IDiamondsModel model = factory.CreateDiamonds(name, Path.Combine(Path.GetTempPath(), "evnozo_excel_model_" + Guid.NewGuid().ToString("N")));
            GalreTiaModelEventProxy proxy = new GalreTiaModelEventProxy();
            // Each warning text raised through the proxy is appended to the caller's list.
            proxy.WarningGenerated += warnings.Add;
            model.WarningGenerated += proxy.OnWarningGenerated;

            Structure s = Cantilever.Build();
            // Index 8 is the tip node, reported as node 9 in the CSV files.
            Node tip = s.Mesh.Nodes[8];
            // One soil layer 1 thick with weight 18 under top level 0; these three numbers
            // reappear in Soil.csv.
            Region region = new Region { TopLevel = 0, LayerThickness = { 1 }, LayerWeight = { 18 }, LayerParameters = { new LinearConsolidation(5000) } };
            tip.Support = new Support(tip) { SoilInfo = new SoilSupport { Region = region, Area = 2, Kact = 1000 } };
            s.CombinationTree.Combinations.Add(new Combination { Name = "ULS", Category = CombinationCategory.LoadCombination, Factors = { 1.5 } });
            model.Model = s;
            // The settings are read, changed and assigned back as a whole to switch soil on.
            DiamondsSettings settings = model.Settings;
            settings.Soil.HasSoil = true;
            model.Settings = settings;
            Assert.True(model.Initialize());
            Assert.True(model.StaticAnalysis());
            Assert.True(model.SoilCalculation());
            return model;
        }

        /// <summary>
        /// Uses the first table whose path contains path, then reads one cell as in
        /// ExampleClient.Value.
        /// </summary>
        private static double TableValue(Database db, string path, TableDataObject kind, int row, int column)
        {
            using (FileStream fs = new FileStream(db.Tables.Find(t => t.Path.Contains(path)).Path, FileMode.Open))
                return kind.ReadResultsAsArray(fs)[row][column];
        }

        [Fact]
        public void TheAddInGetsTheWorksheetsItsSettingsAskFor()
        {
            string folder = Path.Combine(Path.GetTempPath(), "evnozo_excel_" + Guid.NewGuid().ToString("N"));
            // The first argument is the output folder; the rest name the worksheets and options
            // the add-in asks for, including node 9 as the selected node.
            using (Process addin = ExampleClient.StartServer("ExcelAddIn.exe", folder + " Nodes Lines LoadCases SelectedNodes=9 ShowStresses ShowLayers"))
            using (Process server = ExampleClient.StartServer())
            {
                try
                {
                    // The add-in must be listening before the server reports to it.
                    WaitFor(addin, "listening");
                    // "excel" toggles the report; the confirmation line shows it is now on.
                    server.StandardInput.WriteLine("excel");
                    WaitFor(server, "An excel report will be made");
                    List<string> warnings = new List<string>();
                    Database db = Analyse(server, "Reported", warnings).Database;

                    // With an add-in answering, no warning is raised, unlike in the test without
                    // one.
                    Assert.Empty(warnings);
                    // Exactly these six files are written, compared by name without extension in
                    // sorted order.
                    Assert.Equal(new[] { "LineInternalForces", "Lines", "NodalDisplacement", "NodalReaction", "Nodes", "Soil" },
                        Directory.GetFiles(folder).Select(Path.GetFileNameWithoutExtension).OrderBy(n => n));
                    string[][] displacements = File.ReadAllLines(Path.Combine(folder, "NodalDisplacement.csv")).Select(l => l.Split(',')).ToArray();
                    Assert.Equal(new[] { "LoadCases: End load" }, displacements[0]);
                    Assert.Equal("9", displacements[11][0]);
                    double tip = TableValue(db, @"LoadCases\NodalDisplacement\End load", new NodalDisplacement(), 8, 1);
                    Assert.Equal(tip, double.Parse(displacements[11][2], CultureInfo.InvariantCulture));

                    string[] soil = File.ReadAllLines(Path.Combine(folder, "Soil.csv"))[2].Split(',');
                    double pressure = TableValue(db, "Soil pressure", new NodalReaction(), 8, 1);
                    Assert.Equal(new[] { "9", "0", "1", "18" }, new[] { soil[0], soil[2], soil[3], soil[4] });
                    Assert.Equal(pressure, double.Parse(soil[1], CultureInfo.InvariantCulture), 3);
                }
                finally
                {
                    // The server exits on "x" and the add-in on an empty line; each gets 10
                    // seconds before it is killed.
                    server.StandardInput.WriteLine("x");
                    addin.StandardInput.WriteLine();
                    if (!server.WaitForExit(10000)) server.Kill();
                    if (!addin.WaitForExit(10000)) addin.Kill();
                }
            }
        }

        [Fact]
        public void WithoutAnAddInTheServerWarnsOnceAndWritesTheSameTables()
        {
            using (Process server = ExampleClient.StartServer())
            {
                try
                {
                    WaitFor(server, "Server started");
                    server.StandardInput.WriteLine("excel");
                    WaitFor(server, "An excel report will be made");
                    List<string> warnings = new List<string>();
                    Database on = Analyse(server, "ExcelOn", warnings).Database;
                    // Assert.Single requires exactly one warning, whose text starts with the
                    // failed localhost address.
                    Assert.StartsWith("Excel report: no add-in answers at http://localhost:", Assert.Single(warnings));

                    // A second "excel" toggles the report off again.
                    server.StandardInput.WriteLine("excel");
                    WaitFor(server, "No model report will be made");
                    warnings.Clear();
                    Database off = Analyse(server, "ExcelOff", warnings).Database;
                    Assert.Empty(warnings);
                    // Removing each database's directory prefix compares the table paths relative
                    // to their databases, in the same order.
                    Assert.Equal(off.Tables.Select(t => t.Path.Substring(off.Directory.Length)), on.Tables.Select(t => t.Path.Substring(on.Directory.Length)));
                    // Because the paths match in order, index i pairs the same table; byte
                    // equality shows the failed report left the stored results unchanged.
                    for (int i = 0; i < on.Tables.Count; i++)
                        Assert.Equal(File.ReadAllBytes(off.Tables[i].Path), File.ReadAllBytes(on.Tables[i].Path));
                }
                finally
                {
                    server.StandardInput.WriteLine("x");
                    if (!server.WaitForExit(10000)) server.Kill();
                }
            }
        }
    }
}
