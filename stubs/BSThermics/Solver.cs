// Stand-in for the solver of the BSThermics thermal-analysis library (not in the repo and not
// served): a two-dimensional transient nonlinear heat conduction solve on linear triangles,
// backward Euler in time with Picard iterations for the temperature-dependent c(T), k(T) and the
// convective and radiative exchange with the fire.
using System;
using System.Collections.Generic;
using System.IO;
using BSBasicTools.Materials.Calculation;
using BSThermics.FEM2D.Components.Boundary;
using BSThermics.FEM2D.Components.Exchange;
using BSThermics.FEM2D.Components.Exchange.Model;
using BSThermics.FEM2D.Core;
using BSThermics.FEM2D.TDM;
using BSThermics.Tools;

namespace BSThermics.FEM2D
{
    /// <summary>
    /// One thermal problem ready to solve: nodes in m, triangles with their materials, the
    /// exposed edges, the fire and the settings. The solver fills States.
    /// </summary>
    public class Thermics
    {
        public enum BinaryExportFormat { FileData, BST }

        public double[] X, Y;
        public List<int[]> Elements = new List<int[]>();
        public List<Material> Materials = new List<Material>();
        public List<ExposedEdge> ExposedEdges = new List<ExposedEdge>();
        public BoundaryCondition BoundaryCondition;
        public CalculationSettings CalculationSettings = new CalculationSettings();
        public double InitialTemperature = 293.0;
        public List<TemperatureState> States = new List<TemperatureState>();

        /// <summary>
        /// FileData: node count, node x y (m), element count, element nodes, state count, then
        /// each state's time (s) and node temperatures (K, float). BST: state count, node count,
        /// then each state's time and node temperatures (double), without the mesh.
        /// </summary>
        public void WriteBinary(string path, BinaryExportFormat format)
        {
            using (var w = new BinaryWriter(File.Create(path)))
            {
                if (format == BinaryExportFormat.FileData)
                {
                    w.Write(X.Length);
                    for (int i = 0; i < X.Length; i++) { w.Write(X[i]); w.Write(Y[i]); }
                    w.Write(Elements.Count);
                    foreach (int[] e in Elements) { w.Write(e[0]); w.Write(e[1]); w.Write(e[2]); }
                    w.Write(States.Count);
                    foreach (TemperatureState s in States)
                    {
                        w.Write(s.Time);
                        foreach (double t in s.Temperatures) w.Write((float)t);
                    }
                }
                else
                {
                    w.Write(States.Count);
                    w.Write(X.Length);
                    foreach (TemperatureState s in States)
                    {
                        w.Write(s.Time);
                        foreach (double t in s.Temperatures) w.Write(t);
                    }
                }
            }
        }
    }
}

namespace BSThermics.FEM2D.Core
{
    public class CalculationSettings
    {
        public double TimeStep = 30;
        public double Duration = 3600;
        public int MaxIterations = 30;
        public double Tolerance = 0.01;
    }

    public class ThermicSolver2D
    {
        private volatile bool _TerminateCalculation;

        public Thermics Thermics { get; set; }
        public CalculationSettings Settings { get; set; }
        public bool TerminateCalculation
        {
            get { return _TerminateCalculation; }
            set { _TerminateCalculation = value; }
        }
        public event OperationNotifier CalculationProgress;

        public void SolveUnsteadyNonLinear()
        {
            Thermics th = Thermics;
            BoundaryCondition bc = th.BoundaryCondition;
            if (bc == null || bc.Temperature == null)
            {
                var ex = new InvalidOperationException("The fire has no temperature function.");
                ex.Data["ERROR_TYPE"] = CalculationProblem.MissingBoundaryFunctions;
                throw ex;
            }
            int n = th.X.Length;
            // Element geometry: b and c of the shape function gradients, and the area.
            int ne = th.Elements.Count;
            var gb = new double[ne][];
            var gc = new double[ne][];
            var area = new double[ne];
            for (int e = 0; e < ne; e++)
            {
                int[] v = th.Elements[e];
                double xa = th.X[v[0]], ya = th.Y[v[0]], xb = th.X[v[1]], yb = th.Y[v[1]], xc = th.X[v[2]], yc = th.Y[v[2]];
                gb[e] = new[] { yb - yc, yc - ya, ya - yb };
                gc[e] = new[] { xc - xb, xa - xc, xb - xa };
                area[e] = 0.5 * System.Math.Abs((xb - xa) * (yc - ya) - (xc - xa) * (yb - ya));
            }
            var T = new double[n];
            for (int i = 0; i < n; i++) T[i] = th.InitialTemperature;
            th.States.Clear();
            th.States.Add(new TemperatureState { Time = 0, Temperatures = (double[])T.Clone() });

            int steps = (int)System.Math.Ceiling(Settings.Duration / Settings.TimeStep - 1e-9);
            double time = 0;
            for (int s = 1; s <= steps; s++)
            {
                if (TerminateCalculation) throw new OperationCanceledException();
                double next = System.Math.Min(s * Settings.TimeStep, Settings.Duration);
                double dt = next - time;
                time = next;
                double Tgas = Material.Evaluate(bc.Temperature, time);
                double[] Tit = (double[])T.Clone();
                for (int it = 0; it < Settings.MaxIterations; it++)
                {
                    var A = new SparseMatrix(n);
                    var rhs = new double[n];
                    for (int e = 0; e < ne; e++)
                    {
                        int[] v = th.Elements[e];
                        Material m = th.Materials[e];
                        double Tm = (Tit[v[0]] + Tit[v[1]] + Tit[v[2]]) / 3.0;
                        double k = Material.Evaluate(m.k, Tm);
                        double mass = m.Density * Material.Evaluate(m.c, Tm) * area[e] / 3.0 / dt;
                        for (int i = 0; i < 3; i++)
                        {
                            for (int j = 0; j < 3; j++)
                                A.Add(v[i], v[j], k * (gb[e][i] * gb[e][j] + gc[e][i] * gc[e][j]) / (4.0 * area[e]));
                            A.Add(v[i], v[i], mass);
                            rhs[v[i]] += mass * T[v[i]];
                        }
                    }
                    foreach (ExposedEdge edge in th.ExposedEdges)
                    {
                        double Ts = 0.5 * (Tit[edge.NodeA] + Tit[edge.NodeB]);
                        double w = HeatExchangeModel.Coefficient(bc.ConvectionCoefficient, edge.Emissivity, Tgas, Ts) * edge.Length / 2.0;
                        A.Add(edge.NodeA, edge.NodeA, w);
                        A.Add(edge.NodeB, edge.NodeB, w);
                        rhs[edge.NodeA] += w * Tgas;
                        rhs[edge.NodeB] += w * Tgas;
                    }
                    double[] Tnew = A.SolveConjugateGradient(rhs, Tit);
                    double change = 0;
                    for (int i = 0; i < n; i++) change = System.Math.Max(change, System.Math.Abs(Tnew[i] - Tit[i]));
                    Tit = Tnew;
                    if (change < Settings.Tolerance) break;
                }
                T = Tit;
                th.States.Add(new TemperatureState { Time = time, Temperatures = (double[])T.Clone() });
                if (CalculationProgress != null) CalculationProgress(String.Format("{0:F0} s", time), (int)(100.0 * s / steps));
            }
        }
    }

    /// <summary>Symmetric sparse matrix by rows, solved by Jacobi-preconditioned conjugate gradients.</summary>
    internal class SparseMatrix
    {
        private readonly Dictionary<int, double>[] _Rows;

        public SparseMatrix(int n)
        {
            _Rows = new Dictionary<int, double>[n];
            for (int i = 0; i < n; i++) _Rows[i] = new Dictionary<int, double>();
        }

        public void Add(int i, int j, double value)
        {
            double old;
            _Rows[i].TryGetValue(j, out old);
            _Rows[i][j] = old + value;
        }

        private double[] Multiply(double[] x)
        {
            var y = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
                foreach (var entry in _Rows[i]) y[i] += entry.Value * x[entry.Key];
            return y;
        }

        public double[] SolveConjugateGradient(double[] b, double[] start)
        {
            int n = b.Length;
            var x = (double[])start.Clone();
            var diag = new double[n];
            for (int i = 0; i < n; i++) { double d; _Rows[i].TryGetValue(i, out d); diag[i] = d; }
            double[] Ax = Multiply(x);
            var r = new double[n];
            var z = new double[n];
            double bnorm = 0;
            for (int i = 0; i < n; i++) { r[i] = b[i] - Ax[i]; z[i] = r[i] / diag[i]; bnorm += b[i] * b[i]; }
            var p = (double[])z.Clone();
            double rz = Dot(r, z);
            for (int it = 0; it < 10 * n + 10 && Dot(r, r) > 1e-24 * bnorm; it++)
            {
                double[] Ap = Multiply(p);
                double alpha = rz / Dot(p, Ap);
                for (int i = 0; i < n; i++) { x[i] += alpha * p[i]; r[i] -= alpha * Ap[i]; z[i] = r[i] / diag[i]; }
                double rzNew = Dot(r, z);
                for (int i = 0; i < n; i++) p[i] = z[i] + rzNew / rz * p[i];
                rz = rzNew;
            }
            return x;
        }

        private static double Dot(double[] a, double[] b)
        {
            double s = 0;
            for (int i = 0; i < a.Length; i++) s += a[i] * b[i];
            return s;
        }
    }
}
