// Stand-in for the FEM data store of the BSThermics thermal-analysis library (not in the repo and
// not served). It reads a custom problem file (format in the README), meshes the section with
// GalreTia.Math's Mesher and builds one Thermics problem per boundary condition.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using BSBasicTools.Materials.Calculation;
using BSThermics.FEM2D.Components.Body;
using BSThermics.FEM2D.Components.Boundary;
using BSThermics.FEM2D.Components.Exchange;
using BSThermics.Tools;
using Declarations2.Math.Functions;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh;
using GalreTia.Math.Mesh.Entities;

namespace BSThermics.FEM2D
{
    /// <summary>A triangle of the mesh: its node indices and its region.</summary>
    public class FemElement
    {
        public int[] Nodes;
        public SectionRegion Region;
    }

    public class FemDataStore
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private volatile bool _CancelRequested;

        public FemDataStore(string ImportFile)
        {
            MeshingRegions = new List<SectionRegion>();
            Holes = new List<SectionRegion>();
            BoundaryConditions = new List<BoundaryCondition>();
            ExportFiles = new List<string>();
            Nodes = new List<Vertex>();
            Elements = new List<FemElement>();
            Mesher = new Mesher();
            MaxSideLength = 20;
            MinSideLength = 1;
            InitialTemperature = 293.0;
            Settings = new Core.CalculationSettings();
            CancelModelCreation = () => _CancelRequested = true;
            Name = Path.GetFileNameWithoutExtension(ImportFile);
            List<KeyValuePair<string, Dictionary<string, string>>> sections;
            try
            {
                sections = ReadSections(ImportFile);
            }
            catch (Exception)
            {
                SutFileFailed = true;
                return;
            }
            try
            {
                Read(sections, Path.GetDirectoryName(Path.GetFullPath(ImportFile)));
                Initialized = MeshingRegions.Count > 0;
            }
            catch (Exception)
            {
                Initialized = false;
            }
        }

        public string Name { get; set; }
        public bool Initialized { get; private set; }
        public bool SutFileFailed { get; private set; }
        public List<SectionRegion> MeshingRegions { get; private set; }
        public List<SectionRegion> Holes { get; private set; }
        public List<BoundaryCondition> BoundaryConditions { get; private set; }
        public List<string> ExportFiles { get; private set; }
        public double MaxSideLength { get; set; }
        public double MinSideLength { get; set; }
        /// <summary>Starting temperature of the section, K.</summary>
        public double InitialTemperature { get; set; }
        public Core.CalculationSettings Settings { get; private set; }
        public Mesher Mesher { get; private set; }
        /// <summary>Mesh nodes (mm) and triangles, filled by RegenerateMesh.</summary>
        public List<Vertex> Nodes { get; private set; }
        public List<FemElement> Elements { get; private set; }

        public event OperationNotifier MainOperationNotification;
        public event StatusNotifier StatusChanged;
        /// <summary>Asks a running GenerateThermics to give up.</summary>
        protected Action CancelModelCreation { get; private set; }

        #region Reading
        private static List<KeyValuePair<string, Dictionary<string, string>>> ReadSections(string file)
        {
            var sections = new List<KeyValuePair<string, Dictionary<string, string>>>();
            Dictionary<string, string> current = null;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#")) continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    sections.Add(new KeyValuePair<string, Dictionary<string, string>>(line.Substring(1, line.Length - 2).Trim().ToUpperInvariant(), current));
                }
                else if (current != null && line.Contains("="))
                {
                    int eq = line.IndexOf('=');
                    current[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
            return sections;
        }

        private void Read(List<KeyValuePair<string, Dictionary<string, string>>> sections, string folder)
        {
            foreach (var section in sections)
            {
                Dictionary<string, string> keys = section.Value;
                switch (section.Key)
                {
                    case "PROBLEM":
                        if (keys.ContainsKey("Name")) Name = keys["Name"];
                        Settings.TimeStep = Number(keys, "TimeStep", Settings.TimeStep);
                        MaxSideLength = Number(keys, "MaxSideLength", MaxSideLength);
                        MinSideLength = Number(keys, "MinSideLength", MinSideLength);
                        InitialTemperature = Number(keys, "InitialTemperature", 20) + 273.0;
                        break;
                    case "REGION":
                    case "HOLE":
                        var region = new SectionRegion { Name = keys.ContainsKey("Name") ? keys["Name"] : section.Key, IsHole = section.Key == "HOLE" };
                        foreach (string point in keys["Polygon"].Split(';'))
                        {
                            string[] xy = point.Split(',');
                            region.Polygon.Add(new Vertex(-1, double.Parse(xy[0], Inv), double.Parse(xy[1], Inv)));
                        }
                        if (region.IsHole)
                        {
                            Holes.Add(region);
                            break;
                        }
                        region.Material = new Material
                        {
                            Name = region.Name,
                            c = MaterialFunction(keys, "c"),
                            k = MaterialFunction(keys, "k"),
                            Density = Number(keys, "Density", 0),
                            Emissivity = Number(keys, "Emissivity", 0)
                        };
                        MeshingRegions.Add(region);
                        break;
                    case "BOUNDARY":
                        var bc = new BoundaryCondition
                        {
                            Temperature = FireFunction(keys, BoundaryConditions.Count + 1),
                            ConvectionCoefficient = Number(keys, "Convection", double.NaN),
                            ExternalEmissivity = Number(keys, "Emissivity", double.NaN)
                        };
                        if (keys.ContainsKey("Sides") && keys["Sides"].Length > 0)
                            bc.ExposedSides.AddRange(keys["Sides"].Split(',').Select(s => int.Parse(s.Trim(), Inv)));
                        BoundaryConditions.Add(bc);
                        string export = keys.ContainsKey("Export") ? keys["Export"] : Name + "_" + BoundaryConditions.Count + ".bin";
                        ExportFiles.Add(Path.Combine(folder, export));
                        break;
                }
            }
        }

        private static double Number(Dictionary<string, string> keys, string key, double fallback)
        {
            return keys.ContainsKey(key) ? double.Parse(keys[key], Inv) : fallback;
        }

        /// <summary>Points "x:y;x:y" as a multilinear function, or one number as a constant.</summary>
        private static Function Table(string text, double xShift, double yShift)
        {
            if (!text.Contains(":")) return new ConstantFunction(double.Parse(text, Inv) + yShift);
            var points = text.Split(';').Select(p => p.Split(':'))
                .Select(p => new Vector2(double.Parse(p[0], Inv) + xShift, double.Parse(p[1], Inv) + yShift));
            return new MultiLinear(points.ToArray());
        }

        /// <summary>c or k of the temperature given in °C, stored against K.</summary>
        private static Function MaterialFunction(Dictionary<string, string> keys, string key)
        {
            return keys.ContainsKey(key) ? Table(keys[key], 273.0, 0) : null;
        }

        /// <summary>Gas temperature (°C, stored in K) of the time (s); ISO834 is the standard fire.</summary>
        private static Function FireFunction(Dictionary<string, string> keys, int number)
        {
            if (!keys.ContainsKey("Fire")) return null;
            Function fire;
            if (keys["Fire"].Trim().ToUpperInvariant() == "ISO834")
            {
                double duration = Number(keys, "Duration", 3600);
                var curve = new MultiLinear();
                for (double t = 0; t < duration + 15; t += 30)
                {
                    double time = System.Math.Min(t, duration);
                    curve.AddDataPoint(time, 20 + 345 * System.Math.Log10(8 * time / 60.0 + 1) + 273.0);
                }
                fire = curve;
                fire.Name = "ISO 834";
            }
            else
            {
                fire = Table(keys["Fire"], 0, 273.0);
                fire.Name = "Fire " + number;
            }
            if (keys.ContainsKey("FireName")) fire.Name = keys["FireName"];
            return fire;
        }
        #endregion

        #region Meshing
        /// <summary>
        /// Meshes the regions and holes with MaxSideLength on their sides and a grid of inner
        /// points, and keeps the triangles that lie in a region and not in a hole.
        /// </summary>
        public void RegenerateMesh()
        {
            try
            {
                Notify("Meshing", 0);
                Mesher = new Mesher();
                var graph = Mesher.PlanarGraph;
                graph.MergingRadius = MinSideLength;
                foreach (SectionRegion region in MeshingRegions.Concat(Holes))
                    graph.AddPolygon(region.Polygon.Select(v => new Vertex(-1, v.X, v.Y)).ToList(), true, MaxSideLength);
                foreach (SectionRegion region in MeshingRegions)
                    AddInnerPoints(region);
                Notify("Meshing", 30);
                Mesher.GenerateCDT(true);
                Notify("Meshing", 80);
                Nodes.Clear();
                Elements.Clear();
                var index = new Dictionary<Vertex, int>(new SameVertex());
                foreach (Triangle t in Mesher.Triangulation)
                {
                    double cx = (t.VertexA.X + t.VertexB.X + t.VertexC.X) / 3, cy = (t.VertexA.Y + t.VertexB.Y + t.VertexC.Y) / 3;
                    SectionRegion region = MeshingRegions.FirstOrDefault(r => r.Contains(cx, cy));
                    if (region == null || Holes.Any(h => h.Contains(cx, cy))) continue;
                    var element = new FemElement { Region = region, Nodes = new int[3] };
                    Vertex[] corners = { t.VertexA, t.VertexB, t.VertexC };
                    for (int i = 0; i < 3; i++)
                    {
                        if (!index.TryGetValue(corners[i], out element.Nodes[i]))
                        {
                            element.Nodes[i] = Nodes.Count;
                            index.Add(corners[i], Nodes.Count);
                            Nodes.Add(corners[i]);
                        }
                    }
                    Elements.Add(element);
                }
                if (Elements.Count == 0) throw new InvalidOperationException("The mesh has no triangles.");
                Notify("Meshing", 100);
                if (StatusChanged != null) StatusChanged(Status.Preprocessed, "");
            }
            catch (Exception ex)
            {
                Elements.Clear();
                if (StatusChanged != null) StatusChanged(Status.Warning, ex.Message);
            }
        }

        private void AddInnerPoints(SectionRegion region)
        {
            double s = MaxSideLength;
            double x0 = region.Polygon.Min(v => v.X), x1 = region.Polygon.Max(v => v.X);
            double y0 = region.Polygon.Min(v => v.Y), y1 = region.Polygon.Max(v => v.Y);
            for (double x = x0 + s; x < x1 - 0.5 * s; x += s)
                for (double y = y0 + s; y < y1 - 0.5 * s; y += s)
                    if (region.Contains(x, y) && !Holes.Any(h => h.Contains(x, y)) && DistanceToSides(region, x, y) > 0.5 * s
                        && Holes.All(h => DistanceToSides(h, x, y) > 0.5 * s))
                        Mesher.PlanarGraph.AddVertex(new Vertex(-1, x, y));
        }

        private static double DistanceToSides(SectionRegion region, double x, double y)
        {
            double d = double.MaxValue;
            for (int i = 0; i < region.Polygon.Count; i++)
            {
                Vertex a = region.Polygon[i], b = region.Polygon[(i + 1) % region.Polygon.Count];
                d = System.Math.Min(d, DistanceToSegment(a.X, a.Y, b.X, b.Y, x, y));
            }
            return d;
        }

        private static double DistanceToSegment(double ax, double ay, double bx, double by, double x, double y)
        {
            double dx = bx - ax, dy = by - ay, l2 = dx * dx + dy * dy;
            double t = l2 > 0 ? System.Math.Max(0, System.Math.Min(1, ((x - ax) * dx + (y - ay) * dy) / l2)) : 0;
            double px = ax + t * dx - x, py = ay + t * dy - y;
            return System.Math.Sqrt(px * px + py * py);
        }

        private void Notify(string caption, int progress)
        {
            if (MainOperationNotification != null) MainOperationNotification(caption, progress);
        }

        /// <summary>Mesh vertices compared by position, since the triangulation may copy them.</summary>
        private class SameVertex : IEqualityComparer<Vertex>
        {
            public bool Equals(Vertex a, Vertex b) { return a.X == b.X && a.Y == b.Y; }
            public int GetHashCode(Vertex v) { return v.X.GetHashCode() ^ (v.Y.GetHashCode() * 31); }
        }
        #endregion

        /// <summary>
        /// The thermal problem of boundary condition i on the current mesh, or null when there is
        /// no mesh or CancelModelCreation was called meanwhile. Edges on the sides of a hole are
        /// adiabatic; of the outer edges, those on ExposedSides (all when empty) face the fire.
        /// </summary>
        public Thermics GenerateThermics(int i)
        {
            _CancelRequested = false;
            if (Elements.Count == 0 || i < 0 || i >= BoundaryConditions.Count) return null;
            BoundaryCondition bc = BoundaryConditions[i];
            var th = new Thermics
            {
                X = Nodes.Select(v => v.X / 1000.0).ToArray(),
                Y = Nodes.Select(v => v.Y / 1000.0).ToArray(),
                BoundaryCondition = bc,
                InitialTemperature = InitialTemperature
            };
            th.CalculationSettings.TimeStep = Settings.TimeStep;
            th.CalculationSettings.Duration = bc.Temperature != null ? bc.Temperature.Xmax : 0;
            var edgeCount = new Dictionary<long, int>();
            var edgeElement = new Dictionary<long, FemElement>();
            foreach (FemElement e in Elements)
            {
                if (_CancelRequested) return null;
                th.Elements.Add(e.Nodes);
                th.Materials.Add(e.Region.Material);
                for (int j = 0; j < 3; j++)
                {
                    int a = System.Math.Min(e.Nodes[j], e.Nodes[(j + 1) % 3]), b = System.Math.Max(e.Nodes[j], e.Nodes[(j + 1) % 3]);
                    long key = (long)a * Nodes.Count + b;
                    int count;
                    edgeCount.TryGetValue(key, out count);
                    edgeCount[key] = count + 1;
                    edgeElement[key] = e;
                }
            }
            double tol = System.Math.Max(MinSideLength, 1e-6);
            List<Vertex> first = MeshingRegions[0].Polygon;
            foreach (var edge in edgeCount.Where(p => p.Value == 1))
            {
                Vertex a = Nodes[(int)(edge.Key / Nodes.Count)], b = Nodes[(int)(edge.Key % Nodes.Count)];
                double mx = 0.5 * (a.X + b.X), my = 0.5 * (a.Y + b.Y);
                if (Holes.Any(h => DistanceToSides(h, mx, my) < tol)) continue;
                if (bc.ExposedSides.Count > 0 && !bc.ExposedSides.Any(s => s >= 0 && s < first.Count
                        && DistanceToSegment(first[s].X, first[s].Y, first[(s + 1) % first.Count].X, first[(s + 1) % first.Count].Y, mx, my) < tol))
                    continue;
                th.ExposedEdges.Add(new ExposedEdge
                {
                    NodeA = (int)(edge.Key / Nodes.Count),
                    NodeB = (int)(edge.Key % Nodes.Count),
                    Length = System.Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y)) / 1000.0,
                    Emissivity = bc.ExternalEmissivity * edgeElement[edge.Key].Region.Material.Emissivity
                });
            }
            return th;
        }
    }
}
