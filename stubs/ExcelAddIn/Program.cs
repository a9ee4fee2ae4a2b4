// Stand-in for the calculation server's Excel add-in, which runs inside Excel (a host program, not
// rebuilt). It hosts ReporterContracts.IEvnoZoExcelReportService (036) at the setting
// ExcelAddInAddress of ExcelAddIn.exe.config, answers the report settings given on its command line
// and writes each worksheet it receives to <folder>/<worksheet>.csv, each value at its row and
// column (from 1). Start:
//   ExcelAddIn.exe <folder> [Nodes] [Lines] [Triangles] [LoadCases] [Combinations]
//                  [SelectedNodes=1,2,...] [ShowLayers] [ShowStresses] [ShowSprings] [ShowSettlement]
// A part is on when any of its flags is given (the soil part when nodes are selected); Enter stops it.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml;
using ReporterContracts;

[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
class ExcelAddIn : IEvnoZoExcelReportService
{
    readonly string _folder;
    readonly string[] _flags;
    readonly int[] _selected;
    /// <summary>The worksheets written through the service, rows of cells.</summary>
    readonly Dictionary<string, List<List<string>>> _sheets = new Dictionary<string, List<List<string>>>();

    public ExcelAddIn(string folder, string[] flags)
    {
        _folder = folder;
        _flags = flags;
        string nodes = flags.FirstOrDefault(f => f.StartsWith("SelectedNodes="));
        _selected = nodes == null ? new int[0] : nodes.Substring(14).Split(',').Select(int.Parse).ToArray();
    }

    bool On(string flag) => _flags.Contains(flag);

    public MeshSettings GetMeshSettings() =>
        new MeshSettings { IsOn = On("Nodes") || On("Lines") || On("Triangles"), Nodes = On("Nodes"), Lines = On("Lines"), Triangles = On("Triangles") };

    public LoadSettings GetLoadSettings() =>
        new LoadSettings { IsOn = On("LoadCases") || On("Combinations"), LoadCases = On("LoadCases"), Combinations = On("Combinations") };

    public SoilSettings GetSoilSettings() =>
        new SoilSettings { IsOn = _selected.Length > 0, SelectedNodes = _selected, ShowLayers = On("ShowLayers"), ShowStresses = On("ShowStresses"), ShowSprings = On("ShowSprings"), ShowSettlement = On("ShowSettlement") };

    public void ChangeExcelDisplaySettings(bool value) => Console.WriteLine("Display " + (value ? "on" : "off"));

    public void DeleteGeneratedWorksheets()
    {
        foreach (string name in _sheets.Keys) File.Delete(Path.Combine(_folder, name + ".csv"));
        _sheets.Clear();
    }

    public void ResetWorksheet(string worksheet)
    {
        _sheets[worksheet] = new List<List<string>>();
        Save(worksheet);
    }

    public void AddBooleansToReport(string worksheet, int row, int col, BooleanMatrix values) => Add(worksheet, row, col, values.Items, v => v ? "TRUE" : "FALSE");

    public void AddDoublesToReport(string worksheet, int row, int col, DoubleMatrix values) => Add(worksheet, row, col, values.Items, v => v.ToString("R", CultureInfo.InvariantCulture));

    public void AddStringsToReport(string worksheet, int row, int col, StringMatrix values) =>
        Add(worksheet, row, col, values.Items, v => v.IndexOfAny(new[] { ',', '"' }) < 0 ? v : "\"" + v.Replace("\"", "\"\"") + "\"");

    public void AddFormulasToReport(string worksheet, int row, int col, StringMatrix values) => AddStringsToReport(worksheet, row, col, values);

    /// <summary>Writes the values into the worksheet from row and col on, and saves it.</summary>
    void Add<T>(string worksheet, int row, int col, T[][] items, Func<T, string> text)
    {
        List<List<string>> sheet;
        if (!_sheets.TryGetValue(worksheet, out sheet)) _sheets[worksheet] = sheet = new List<List<string>>();
        for (int i = 0; items != null && i < items.Length; i++)
            for (int j = 0; j < items[i].Length; j++)
            {
                while (sheet.Count < row + i) sheet.Add(new List<string>());
                List<string> cells = sheet[row + i - 1];
                while (cells.Count < col + j) cells.Add("");
                cells[col + j - 1] = text(items[i][j]);
            }
        Save(worksheet);
    }

    void Save(string worksheet) => File.WriteAllLines(Path.Combine(_folder, worksheet + ".csv"), _sheets[worksheet].Select(r => string.Join(",", r)));
}

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.WriteLine("usage: ExcelAddIn <folder> [Nodes] [Lines] [Triangles] [LoadCases] [Combinations] [SelectedNodes=1,2,...] [ShowLayers] [ShowStresses] [ShowSprings] [ShowSettlement]");
            return 1;
        }
        Directory.CreateDirectory(args[0]);
        string address = ConfigurationManager.AppSettings["ExcelAddInAddress"];
        BasicHttpBinding binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = XmlDictionaryReaderQuotas.Max };
        ServiceHost host = new ServiceHost(new ExcelAddIn(args[0], args.Skip(1).ToArray()), new Uri(address));
        host.AddServiceEndpoint(typeof(IEvnoZoExcelReportService), binding, "");
        host.Open();
        Console.WriteLine("Excel add-in stand-in listening on " + address + ", worksheets in " + args[0] + "; press Enter to stop.");
        Console.ReadLine();
        host.Close();
        return 0;
    }
}
