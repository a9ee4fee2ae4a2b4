using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.ServiceModel;
using DiamondsLibrary.FEM.Elements;
using DiamondsLibrary.FEM.Soil;
using DiamondsLibrary.Results;
using DiamondsLibrary.Results.Database;
using Declarations4.Debug;
using ObvaNia.Database;
using ReporterContracts;

namespace DiamondsCalculations
{
    /// <summary>
    /// The report to the Excel add-in (the server's command excel, Tools.MakeExcelReport): after an
    /// analysis has written result tables, the add-in's settings say which worksheets it wants, and
    /// they are written from the mesh and the tables. The add-in hosts IEvnoZoExcelReportService at
    /// the address of the setting ExcelAddInAddress in the server's configuration.
    /// </summary>
    public partial class DiamondsModel
    {
        private const string DefaultExcelAddInAddress = "http://localhost:8734/EvnoZoExcelReport/";
        /// <summary>Set by WriteTable: the running analysis has written result tables.</summary>
        private bool _tablesWritten;
        /// <summary>The warning that no add-in answers has been given (once per model).</summary>
        private bool _excelWarned;

        private void ReportToExcel()
        {
            string address = ConfigurationManager.AppSettings["ExcelAddInAddress"] ?? DefaultExcelAddInAddress;
            ChannelFactory<IEvnoZoExcelReportService> factory = new ChannelFactory<IEvnoZoExcelReportService>(new BasicHttpBinding(), address);
            try
            {
                IEvnoZoExcelReportService excel = factory.CreateChannel();
                MeshSettings mesh = excel.GetMeshSettings();
                LoadSettings load = excel.GetLoadSettings();
                ReporterContracts.SoilSettings soil = excel.GetSoilSettings();
                excel.ChangeExcelDisplaySettings(false);
                try
                {
                    excel.DeleteGeneratedWorksheets();
                    if (mesh.IsOn) ReportMesh(excel, mesh);
                    if (load.IsOn) ReportLoads(excel, load);
                    if (soil.IsOn) ReportSoil(excel, soil);
                }
                finally
                {
                    excel.ChangeExcelDisplaySettings(true);
                }
                factory.Close();
            }
            catch (Exception ex) when (ex is CommunicationException || ex is TimeoutException)
            {
                factory.Abort();
                if (!_excelWarned) PublishWarning("Excel report: no add-in answers at " + address);
                _excelWarned = true;
            }
        }

        /// <summary>A new worksheet: its header rows from the first row, the values below them.</summary>
        private static void Worksheet(IEvnoZoExcelReportService excel, string name, string[][] header, double[][] values)
        {
            excel.ResetWorksheet(name);
            excel.AddStringsToReport(name, 1, 1, new StringMatrix { Items = header });
            excel.AddDoublesToReport(name, 1 + header.Length, 1, new DoubleMatrix { Items = values });
        }

        private void ReportMesh(IEvnoZoExcelReportService excel, MeshSettings mesh)
        {
            List<Node> nodes = Model.Mesh.Nodes;
            if (mesh.Nodes)
            {
                Worksheet(excel, "Nodes", new[] { new[] { "ID", "X", "Y", "Z", "Supported" }, new[] { "", "[m]", "[m]", "[m]" } },
                    nodes.Select(n => new[] { n.ID, n.Location.X, n.Location.Y, n.Location.Z }).ToArray());
                excel.AddBooleansToReport("Nodes", 3, 5, new BooleanMatrix { Items = nodes.Select(n => new[] { n.Support != null && n.Support.Supported }).ToArray() });
            }
            if (mesh.Lines)
                Worksheet(excel, "Lines", new[] { new[] { "ID", "Node 1", "Node 2" } },
                    Model.Mesh.Lines.Select(l => new double[] { l.ID, l.Node1.ID, l.Node2.ID }).ToArray());
            if (mesh.Triangles)
                Worksheet(excel, "Triangles", new[] { new[] { "ID", "Node 1", "Node 2", "Node 3" } },
                    Model.Mesh.Triangles.Select(t => new double[] { t.ID, t.Node1.ID, t.Node2.ID, t.Node3.ID }).ToArray());
        }

        /// <summary>
        /// One worksheet per result group (NodalDisplacement, …): the tables of the load cases, then
        /// those of the combinations, side by side, each under its title and the table's header.
        /// </summary>
        private void ReportLoads(IEvnoZoExcelReportService excel, LoadSettings load)
        {
            List<string> categories = new List<string>();
            if (load.LoadCases) categories.Add(LoadCasesSubDirectory);
            if (load.Combinations) categories.Add(Constants.CombinationsSubDirectory());
            var tables = from c in categories
                         from t in Database.Tables
                         let info = (ResultTableInfo)t.Information
                         where info.Category == c && RowKind(info.Group) != null
                         group t by info.Group;
            foreach (var sheet in tables)
            {
                string name = sheet.Key.ToString();
                TableDataObject kind = RowKind(sheet.Key);
                excel.ResetWorksheet(name);
                int col = 1;
                foreach (Table t in sheet)
                {
                    ResultTableInfo info = (ResultTableInfo)t.Information;
                    string[][] header = new[] { new[] { info.Category + ": " + info.Name } }
                        .Concat(kind.TableHeader.Split(new[] { "\r\n" }, StringSplitOptions.None).Select(h => h.Split('\t'))).ToArray();
                    excel.AddStringsToReport(name, 1, col, new StringMatrix { Items = header });
                    excel.AddDoublesToReport(name, 1 + header.Length, col, new DoubleMatrix { Items = TableRows(t, kind) });
                    col += kind.Size + 2;
                }
            }
        }

        /// <summary>The row kind of the groups the load cases and combinations write.</summary>
        private static TableDataObject RowKind(ResultGroup group)
        {
            switch (group)
            {
                case ResultGroup.NodalDisplacement: return new NodalDisplacement();
                case ResultGroup.NodalReaction: return new NodalReaction();
                case ResultGroup.LineInternalForces: return new LineInternalForces();
                case ResultGroup.TriangleInternalForces: return new TriangleInternalForces();
                case ResultGroup.TriangleStress: return new TriangleStress();
                default: return null;
            }
        }

        /// <summary>The rows of a table as written, each after its number (from 1).</summary>
        private static double[][] TableRows(Table t, TableDataObject kind)
        {
            using (FileStream fs = new FileStream(t.Path, FileMode.Open, FileAccess.Read))
                return kind.ReadResultsAsArray(fs).Select((r, i) => new double[] { i + 1 }.Concat(Enumerable.Range(0, r.Size).Select(j => r[j])).ToArray()).ToArray();
        }

        /// <summary>
        /// The soil results of the selected nodes, once the soil calculation has written them: the
        /// pressure, the settlement, the spring, and the region's layers (top level, then thickness
        /// and unit weight of each layer), as the settings ask.
        /// </summary>
        private void ReportSoil(IEvnoZoExcelReportService excel, ReporterContracts.SoilSettings soil)
        {
            Table settlement = Database.Tables.Find(t => t.Information is ResultTableInfo info
                && info.Category == Constants.ModelInfoSubDirectory() && info.Group == ResultGroup.NodalDisplacement && info.Name == "Soil settlement");
            if (settlement == null || soil.SelectedNodes == null) return;
            double[][] s = TableRows(settlement, new NodalDisplacement());
            List<string> names = new List<string> { "Node" }, units = new List<string> { "" };
            if (soil.ShowStresses) { names.Add("Pressure"); units.Add("[kN/m2]"); }
            if (soil.ShowSettlement) { names.Add("Settlement"); units.Add("[m]"); }
            if (soil.ShowSprings) { names.Add("Spring"); units.Add("[kN/m]"); }
            if (soil.ShowLayers) { names.Add("Top level"); units.Add("[m]"); names.Add("Thickness and unit weight of each layer"); units.Add("[m] [kN/m3]"); }
            List<double[]> rows = new List<double[]>();
            foreach (int id in soil.SelectedNodes)
            {
                Node n = Model.Mesh.Nodes.Find(x => x.ID == id);
                SoilSupport ss = n == null || n.Support == null ? null : n.Support.SoilInfo;
                if (ss == null) continue;
                List<double> r = new List<double> { id };
                if (soil.ShowStresses) r.Add(ss.Pressure);
                if (soil.ShowSettlement) r.Add(-s[id - 1][2]);
                if (soil.ShowSprings) r.Add(ss.Kact);
                if (soil.ShowLayers && ss.Region != null)
                {
                    r.Add(ss.Region.TopLevel);
                    for (int i = 0; i < ss.Region.LayerThickness.Count; i++) r.AddRange(new[] { ss.Region.LayerThickness[i], ss.Region.LayerWeight[i] });
                }
                rows.Add(r.ToArray());
            }
            Worksheet(excel, "Soil", new[] { names.ToArray(), units.ToArray() }, rows.ToArray());
        }
    }
}
