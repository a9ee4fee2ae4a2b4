/*
 * Runs finite element analyses of a mesh of nodes, lines and triangles and stores the results as
 * tables in Database. Each public analysis goes through Run, which resets Cancelled and the
 * tables-written flag, publishes progress and turns exceptions into published errors. Initialize
 * checks the node IDs that the DOF numbering 6*(ID−1) relies on, gives lines and triangles without
 * axes their axes and clears the cached matrices and results. The static analysis assembles the
 * element stiffness, then FreeDofs adds support and soil springs, SolveFree solves for the free
 * DOFs, and Solve repeats this while nonlinear lines and supports change state. The result writers
 * then turn the displacements and reactions into displacement, reaction, line-force and triangle
 * tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DiamondsLibrary;
using DiamondsLibrary.FEM.Elements;
using DiamondsLibrary.FEM.Elements.Info;
using DiamondsLibrary.Loads;
using DiamondsLibrary.Loads.Combinations;
using DiamondsLibrary.Loads.LoadCases;
using DiamondsLibrary.Results;
using DiamondsLibrary.Results.Database;
using Declarations4.Debug;
using GalreTia.Math.LinAlg;
using ObvaNia.Database;
using QuanoNia;
using MN = MathNet.Numerics.LinearAlgebra;

namespace DiamondsCalculations
{
    /// <summary>
    /// The calculation model the server hands to its clients: the analyses of IDiamondsModel on
    /// the Structure in Model, with the result tables written to Database. Global DOFs are six per
    /// node at 6*(ID-1) in the order Y, RX, RZ, X, Z, RY; the solves are done by MathNet.Numerics.
    /// </summary>
    public partial class DiamondsModel : MarshalByRefObject, IDiamondsModel
    {
        /// <summary>Block offset of the support directions Tx, Ty, Tz, Rx, Ry, Rz.</summary>
        private static readonly int[] SupportDof = { 3, 0, 4, 1, 5, 2 };
        /// <summary>
        /// Category name of the load-case result tables; the Excel report selects tables by the
        /// same name.
        /// </summary>
        private const string LoadCasesSubDirectory = "LoadCases";

        /// <summary>
        /// The three events are raised after the console output in PublishProgress, PublishError
        /// and PublishWarning; each is checked for null first, so no subscriber is needed.
        /// </summary>
        public event UpdateProgressEvent UpdateProgress;
        public event ErrorGeneratedEvent ErrorGenerated;
        public event WarningGeneratedEvent WarningGenerated;

        public string Name { get; set; }
        /// <summary>
        /// Run resets this flag at the start of each analysis. The loops in StaticAnalysis and
        /// Solve stop once it is set, and Run then publishes a warning and returns false.
        /// </summary>
        public bool Cancelled { get; set; }
        public Structure Model { get; set; }
        public DiamondsSettings Settings { get; set; }
        public Database Database { get; set; }

        /// <summary>
        /// MinValue lets the very first progress report through the throttle in PublishProgress.
        /// </summary>
        private DateTime _lastprogress = DateTime.MinValue;
        /// <summary>
        /// Element stiffness without supports. DetermineStiffnessMatrix or Stiffness fill it, and
        /// Initialize and StaticAnalysis set it back to null.
        /// </summary>
        private MN.Matrix<double> _K;
        /// <summary>
        /// Mass matrix built by DetermineMassMatrix, with row sums moved onto the diagonal when the
        /// dynamic settings ask for lumped mass.
        /// </summary>
        private MN.Matrix<double> _M;
        /// <summary>Displacements of each static load case, by load case index.</summary>
        private readonly Dictionary<int, MN.Vector<double>> _static = new Dictionary<int, MN.Vector<double>>();
        /// <summary>Circular frequencies [rad/s] and mode shapes (columns, full DOF vectors).</summary>
        private double[] _omega;
        private MN.Matrix<double> _modes;

        /// <summary>Critical load factor of each buckling combination of the last buckling analysis.</summary>
        public List<double> BucklingFactors = new List<double>();

        public DiamondsModel()
        {
            Model = new Structure();
            Settings = new DiamondsSettings(CalculationType.FirstOrder, 20, false);
        }

        public override object InitializeLifetimeService()
        {
            // In .NET remoting a null lifetime service means no lease, so the remote object is not
            // collected while clients hold it through long analyses.
            return null;
        }

        #region Publishing
        public void PublishProgress(ProgressInfo info, int timelimit = 200)
        {
            // A report that comes less than timelimit ms after the previous one is dropped unless
            // slot 0 has reached 100%. Example: with a limit of 200, reports at 0, 50 and 250 ms
            // publish the first and the last.
            if ((DateTime.Now - _lastprogress).TotalMilliseconds < timelimit && info[0].Progress < 100) return;
            _lastprogress = DateTime.Now;
            if (Tools.ShowMessages) Console.WriteLine("> " + Name + ": " + info[0].Text + " (" + info[0].Progress + "%)");
            if (UpdateProgress != null) UpdateProgress(info);
        }

        public void PublishError(string msg, string trace)
        {
            if (Tools.ShowErrors) Console.WriteLine("ERROR: " + msg + Environment.NewLine + trace);
            if (ErrorGenerated != null) ErrorGenerated(msg, trace);
        }

        public void PublishWarning(string msg)
        {
            if (Tools.ShowWarnings) Console.WriteLine("WARNING: " + msg);
            if (WarningGenerated != null) WarningGenerated(msg);
        }

        private void Progress(int prref, string text, int percent)
        {
            ProgressInfo info = new ProgressInfo();
            info[prref].Text = text;
            info[prref].Progress = percent;
            // Slot 0 mirrors the sub-slot's text and percent, so a 100% in a sub-slot also passes
            // the check on info[0] in PublishProgress.
            if (prref != 0) { info[0].Text = text; info[0].Progress = percent; }
            // A limit of 0 for 100% makes sure the completion report is never throttled away.
            PublishProgress(info, percent >= 100 ? 0 : 200);
        }

        /// <summary>
        /// Runs one analysis: progress at start and end, exceptions reported as errors, false when
        /// cancelled; the report to Excel when it has written result tables and the server asks.
        /// </summary>
        private bool Run(string what, int prref, Func<bool> body)
        {
            // Both flags are per analysis. WriteTable sets _tablesWritten, so a value left over
            // from an earlier run would otherwise trigger the Excel report.
            Cancelled = false;
            _tablesWritten = false;
            Progress(prref, what, 0);
            try
            {
                bool ok = body();
                // A cancelled run publishes a warning and returns false without a 100% report,
                // whatever the body returned.
                if (Cancelled)
                {
                    PublishWarning(what + " cancelled");
                    return false;
                }
                // ReportToExcel catches communication failures and timeouts itself; any other
                // exception it throws lands in the catch below and makes the run return false.
                if (ok && _tablesWritten && Tools.MakeExcelReport) ReportToExcel();
                Progress(prref, what, 100);
                return ok;
            }
            catch (Exception ex)
            {
                // The caller only sees false; the message and stack trace go out through
                // PublishError.
                PublishError(what + ": " + ex.Message, ex.StackTrace);
                return false;
            }
        }
        #endregion

        #region Numbering and assembly
        private int Dofs
        {
            // Six DOFs per node, in block order Y, RX, RZ, X, Z, RY; the index 6*(ID−1) assumes
            // the IDs 1..Count that Initialize checks.
            get { return 6 * Model.Mesh.Nodes.Count; }
        }

        private static MN.Matrix<double> ToMatrix(DenseMatrix m)
        {
            // Copies the GalreTia dense matrix entry by entry into a MathNet dense matrix of the
            // same size.
            return MN.Matrix<double>.Build.Dense(m.Rows, m.Cols, (i, j) => m[i, j]);
        }

        private static Vector ToVector(MN.Vector<double> v, int start, int count)
        {
            // Copies count entries starting at start; NodalDisplacements passes 0 and u.Count to
            // copy the whole vector.
            Vector r = new Vector(count);
            for (int i = 0; i < count; i++) r[i] = v[start + i];
            return r;
        }

        private static MN.Vector<double> ToVector(Vector v)
        {
            MN.Vector<double> r = MN.Vector<double>.Build.Dense(v.Rows);
            for (int i = 0; i < v.Rows; i++) r[i] = v[i];
            return r;
        }

        /// <summary>Global DOF indices of the element's nodes, in the element's order.</summary>
        private static int[] ElementDofs(params Node[] nodes)
        {
            // Node k of the element fills slots 6k..6k+5. Example: nodes with IDs 3 and 1 give
            // global DOFs 12..17, then 0..5.
            int[] d = new int[6 * nodes.Length];
            for (int k = 0; k < nodes.Length; k++)
                for (int j = 0; j < 6; j++) d[6 * k + j] = 6 * (nodes[k].ID - 1) + j;
            return d;
        }

        private static void Scatter(MN.Matrix<double> G, DenseMatrix local, DenseMatrix T, int[] dofs)
        {
            // T takes global element DOFs to local ones, so T^T k T is the element matrix in
            // global axes. Entries are added rather than assigned, so G must start at zero, and
            // elements sharing a DOF sum their terms.
            DenseMatrix g = T.Transpose() * local * T;
            for (int i = 0; i < dofs.Length; i++)
                for (int j = 0; j < dofs.Length; j++)
                    G[dofs[i], dofs[j]] += g[i, j];
        }

        /// <summary>Element displacements of a line in its local axes.</summary>
        private static Vector LocalDisplacements(Line l, MN.Vector<double> u)
        {
            // Gathers the 12 global DOFs of both ends and rotates them into the line's axes.
            // Offsets 3 and 9 are then the axial displacements of node 1 and node 2, as
            // UpdateNonlinear and AxialForces use them.
            int[] d = ElementDofs(l.Node1, l.Node2);
            Vector ue = new Vector(12);
            for (int i = 0; i < 12; i++) ue[i] = u[d[i]];
            return l.TransformationMatrix * ue;
        }

        /// <summary>
        /// Stiffness of a fictitious connection from the current stiffness of its DOFs, in the
        /// order of FictitiousConnection.Stiffness.
        /// </summary>
        private static DenseMatrix CurrentStiffness(FictitiousConnection fc)
        {
            DenseMatrix k = new DenseMatrix(12);
            // Listed in the block order Y, RX, RZ, X, Z, RY, so index i matches DOF i of each
            // node.
            FictitiousConnection.FictitiousConnectionDOF[] dof = { fc.Ky, fc.KRx, fc.KRz, fc.Kx, fc.Kz, fc.KRy };
            for (int i = 0; i < 6; i++)
            {
                // Each DOF becomes an uncoupled two-node spring between slot i of node 1 and slot
                // i+6 of node 2. Example: Actual 5 puts 5 on both diagonals and −5 on both
                // couplings.
                k[i, i] = dof[i].Actual; k[i + 6, i + 6] = dof[i].Actual;
                k[i, i + 6] = -dof[i].Actual; k[i + 6, i] = -dof[i].Actual;
            }
            return k;
        }

        /// <summary>
        /// Stiffness of the elements (no supports); with axial forces given, the geometric
        /// stiffness of the lines is added.
        /// </summary>
        private MN.Matrix<double> AssembleStiffness(double[] axial = null, bool iterated = false)
        {
            MN.Matrix<double> K = MN.Matrix<double>.Build.Dense(Dofs, Dofs);
            for (int i = 0; i < Model.Mesh.Lines.Count; i++)
            {
                Line l = Model.Mesh.Lines[i];
                // Only when iterated, i.e. from the second pass of Solve on, do fictitious
                // connections use the stiffness that UpdateNonlinear last set; the first pass uses
                // LocalStiffness.
                DenseMatrix k = iterated && l.IsFictitiousConnection ? CurrentStiffness((FictitiousConnection)l.Info) : l.LocalStiffness();
                // axial is indexed like Model.Mesh.Lines, as AxialForces builds it, so axial[i]
                // belongs to line i.
                if (axial != null) k = k + l.SecondOrderLocalStiffnessChange(axial[i], 0, 0, 0, 0);
                Scatter(K, k, l.TransformationMatrix, ElementDofs(l.Node1, l.Node2));
            }
            // Triangles add 18×18 matrices over their three nodes; supports are left to FreeDofs.
            foreach (Triangle t in Model.Mesh.Triangles)
                Scatter(K, t.LocalStiffness(), t.TransformationMatrix, ElementDofs(t.Node1, t.Node2, t.Node3));
            return K;
        }

        private MN.Matrix<double> AssembleMass()
        {
            MN.Matrix<double> M = MN.Matrix<double>.Build.Dense(Dofs, Dofs);
            foreach (Line l in Model.Mesh.Lines)
                Scatter(M, l.LocalMass(), l.TransformationMatrix, ElementDofs(l.Node1, l.Node2));
            foreach (Triangle t in Model.Mesh.Triangles)
                Scatter(M, t.LocalMass(), t.TransformationMatrix, ElementDofs(t.Node1, t.Node2, t.Node3));
            if (Settings.DynamicSettings.WithLumpedMass)
            {
                // Each row's sum goes onto its diagonal.
                for (int i = 0; i < M.RowCount; i++)
                {
                    // Example: a row 2, 1, 0 becomes 3, 0, 0.
                    double s = M.Row(i).Sum();
                    M.SetRow(i, new double[M.ColumnCount]);
                    M[i, i] = s;
                }
            }
            return M;
        }

        /// <summary>
        /// The free DOFs (not fixed, with stiffness) and the element stiffness with the springs
        /// of supports and soil added.
        /// </summary>
        private List<int> FreeDofs(MN.Matrix<double> K, out MN.Matrix<double> Ks)
        {
            // Springs go into a clone, so K stays the bare element stiffness that Solve needs for
            // the reactions K u − F.
            Ks = K.Clone();
            bool[] fixd = new bool[Dofs];
            foreach (Node n in Model.Mesh.Nodes)
            {
                if (n.Support == null) continue;
                int b = 6 * (n.ID - 1);
                for (int d = 0; d < 6; d++)
                {
                    SupportCondition sc = n.Support.GetSupportByIndex(d);
                    // SupportDof maps support direction d to its block offset, e.g. Ty (d = 1) to
                    // offset 0, the Y DOF. A fixed direction leaves the system, and a non-fixed
                    // one with positive Actual adds its spring to the diagonal.
                    if (sc.IsFixed) fixd[b + SupportDof[d]] = true;
                    else if (sc.Actual > 0) Ks[b + SupportDof[d], b + SupportDof[d]] += sc.Actual;
                }
                // The soil spring always acts on offset 0, the node's Y DOF.
                if (n.Support.SoilInfo != null) Ks[b, b] += n.Support.SoilInfo.Kact;
            }
            List<int> free = new List<int>();
            // A DOF is dropped if it is fixed or its diagonal is (near) zero, as for a node that
            // no element or spring touches. Dropped DOFs keep zero displacement.
            for (int i = 0; i < Dofs; i++)
                if (!fixd[i] && Math.Abs(Ks[i, i]) > 1e-9) free.Add(i);
            return free;
        }

        private static MN.Matrix<double> Sub(MN.Matrix<double> A, List<int> free)
        {
            // Reduced matrix of the free rows and columns, in the order of free.
            return MN.Matrix<double>.Build.Dense(free.Count, free.Count, (i, j) => A[free[i], free[j]]);
        }

        private MN.Vector<double> SolveFree(MN.Matrix<double> Ks, List<int> free, MN.Vector<double> F)
        {
            // Loads on fixed or dropped DOFs are left out here; they show up in the reactions K u
            // − F.
            MN.Vector<double> f = MN.Vector<double>.Build.Dense(free.Count, i => F[free[i]]);
            // Cholesky, as the modal analysis factors the same matrix: a singular stiffness (a
            // mechanism) throws "Matrix must be positive definite." in place of giving NaN.
            MN.Vector<double> x = Sub(Ks, free).Cholesky().Solve(f);
            // Only free DOFs get solved values; all others stay at zero.
            MN.Vector<double> u = MN.Vector<double>.Build.Dense(Dofs);
            for (int i = 0; i < free.Count; i++) u[free[i]] = x[i];
            return u;
        }
        #endregion

        #region Loads
        /// <summary>Global load vector of a sub load case, thermal loads included.</summary>
        private MN.Vector<double> LoadVector(SubLoadCase slc)
        {
            // Mechanical loads of the sub load case on all DOFs, converted to MathNet.
            MN.Vector<double> F = ToVector(slc.LoadVector(Model.Mesh));
            if (slc.ContainsThermalLoads())
            {
                // Thermal line and triangle loads are added only when the sub load case has any.
                F += ToVector(slc.ThermalLineLoadVector(Model.Mesh));
                F += ToVector(slc.ThermalTriangleLoadVector(Model.Mesh));
            }
            return F;
        }

        /// <summary>The sum of the load cases with the combination's factors.</summary>
        private SubLoadCase CombinedLoads(Combination c)
        {
            SubLoadCase slc = new SubLoadCase(c.Name);
            // Load cases with factor 0 are skipped. Example: factors 1.35 and 0 for two load cases
            // add only the first one's total, scaled by 1.35.
            for (int i = 0; i < Model.LoadCases.Count; i++)
                if (c.Factor(i) != 0) slc.Add(Model.LoadCases[i].Total(), c.Factor(i));
            return slc;
        }

        #endregion

        #region Interface: preparation
        public bool Initialize(int prref = 0)
        {
            return Run("Initialize", prref, () =>
            {
                List<Node> nodes = Model.Mesh.Nodes;
                // Throws for any ID outside 1..Count or whose first occurrence is at another
                // index, so the IDs are exactly 1..Count. Example: IDs 1, 3, 3 fail at the third
                // node, whose first match is index 1.
                for (int i = 0; i < nodes.Count; i++)
                    if (nodes[i].ID < 1 || nodes[i].ID > nodes.Count || nodes.FindIndex(n => n.ID == nodes[i].ID) != i)
                        throw new InvalidOperationException("Node IDs must run 1.." + nodes.Count + " (node " + nodes[i].ID + ")");
                foreach (Line l in Model.Mesh.Lines)
                {
                    // Axes already set are kept; only missing ones are computed.
                    if (l.LocalCS == null) l.LocalCS = LineAxes(l);
                    l.WithSectionRotationOnMass = Settings.DynamicSettings.WithSectionRotationOnMass;
                    // On/off lines are initialized, and fictitious connections take the settings'
                    // connection behaviour and plasticity limit, before Solve iterates them.
                    if (l.Info is LineOnOff) ((LineOnOff)l.Info).Initialize();
                    if (l.IsFictitiousConnection)
                        ((FictitiousConnection)l.Info).AdjustConnectionBehaviour(Settings.ConnectBehaviour, Settings.AvoidPlasticityLimit);
                }
                foreach (Triangle t in Model.Mesh.Triangles)
                {
                    if (t.LocalCS == null) t.LocalCS = TriangleAxes(t);
                    t.WithTorsionOnMass = Settings.DynamicSettings.WithTorsionOnMass;
                }
                // Two rows per line, matching the start and end rows that LineForces writes.
                Model.Results.LineResultCount = 2 * Model.Mesh.Lines.Count;
                Model.Results.TriangleResultCount = Model.Mesh.Triangles.Count;
                // Cached matrices and results belong to the previous mesh and state, so they are
                // dropped.
                _K = null;
                _M = null;
                _static.Clear();
                _omega = null;
                if (Tools.MakeMeshReport) WriteMeshReport(Tools.ReportPath("MeshReport.txt"));
                return true;
            });
        }

        /// <summary>
        /// Line axes: x along the line, z in the vertical plane (global Y up) and y horizontal, so
        /// that vertical loads bend the line about its strong axis (Line stiffens local z with Iu); a
        /// vertical line takes y along -Z, as a line along +X has it. Global axes for a line of no length.
        /// </summary>
        private static Declarations2.Math.CoordinateSystem LineAxes(Line l)
        {
            Vector3 x = l.Node2.Location - l.Node1.Location;
            // A line of zero length keeps default axes rather than dividing by a zero norm.
            if (x.Norm < 1e-9) return new Declarations2.Math.CoordinateSystem();
            x = x / x.Norm;
            // y = up × x is horizontal, and z = x × y then lies in the vertical plane. Example: x
            // = (1,0,0) gives y = (0,0,−1) and z = (0,1,0).
            Vector3 up = new Vector3(0, 1, 0);
            Vector3 y = Vector3.CrossProduct(up, x);
            // For a vertical line up × x is about zero, so y falls back to −Z, as it is for a line
            // along +X.
            if (y.Norm < 1e-9) y = new Vector3(0, 0, -1);
            y = y / y.Norm;
            Vector3 z = Vector3.CrossProduct(x, y);
            return new Declarations2.Math.CoordinateSystem((Vector3)l.Node1.Location.Clone(), x, y, z);
        }

        /// <summary>Triangle axes: x along edge 1-2, y normal to the plane, z in the plane.</summary>
        private static Declarations2.Math.CoordinateSystem TriangleAxes(Triangle t)
        {
            Vector3 e1 = t.Node2.Location - t.Node1.Location;
            Vector3 e2 = t.Node3.Location - t.Node1.Location;
            Vector3 x = e1 / e1.Norm;
            // Example: nodes (0,0,0), (1,0,0) and (0,0,1) give e1 = (1,0,0) and e2 = (0,0,1),
            // hence x = (1,0,0), y = e2 × e1 = (0,1,0) and z = (0,0,1).
            Vector3 y = Vector3.CrossProduct(e2, e1);
            y = y / y.Norm;
            Vector3 z = Vector3.CrossProduct(x, y);
            return new Declarations2.Math.CoordinateSystem((Vector3)t.Node1.Location.Clone(), x, y, z);
        }

        private void WriteMeshReport(string path)
        {
            // The file is overwritten on each Initialize: the counts, then one line per node, line
            // and triangle.
            using (StreamWriter sw = new StreamWriter(path))
            {
                sw.WriteLine("Model " + Name + ": " + Model.Mesh.Nodes.Count + " nodes, " + Model.Mesh.Lines.Count + " lines, " + Model.Mesh.Triangles.Count + " triangles");
                foreach (Node n in Model.Mesh.Nodes) sw.WriteLine("Node " + n + (n.Support != null && n.Support.Supported ? " supported" : ""));
                foreach (Line l in Model.Mesh.Lines) sw.WriteLine("Line " + l);
                foreach (Triangle t in Model.Mesh.Triangles) sw.WriteLine("Triangle " + t);
            }
        }

        public bool DetermineStiffnessMatrix(int prref = 0)
        {
            return Run("Stiffness matrix", prref, () =>
            {
                _K = AssembleStiffness();
                return true;
            });
        }

        /// <summary>
        /// The element stiffness matrix, assembled once after Initialize or a static analysis
        /// (which may switch lines and supports).
        /// </summary>
        private MN.Matrix<double> Stiffness()
        {
            // Assembled on first use and reused until Initialize or StaticAnalysis sets _K to
            // null.
            return _K ?? (_K = AssembleStiffness());
        }

        public bool DetermineMassMatrix(out double[] totalmass, int prref = 0)
        {
            // An out parameter cannot be used inside a lambda, so the masses go through tm. If Run
            // fails, totalmass stays zero or partly filled.
            double[] tm = new double[3];
            bool ok = Run("Mass matrix", prref, () =>
            {
                _M = AssembleMass();
                for (int d = 0; d < 3; d++)
                {
                    MN.Vector<double> r = Influence(d == 0 ? 1 : 0, d == 1 ? 1 : 0, d == 2 ? 1 : 0);
                    // r^T M r is the mass moved by a unit rigid translation in direction d (0 = X,
                    // 1 = Y, 2 = Z).
                    tm[d] = r * (_M * r);
                }
                return true;
            });
            totalmass = tm;
            return ok;
        }

        /// <summary>Unit rigid translation of all nodes in global direction (x, y, z).</summary>
        private MN.Vector<double> Influence(double x, double y, double z)
        {
            MN.Vector<double> r = MN.Vector<double>.Build.Dense(Dofs);
            for (int b = 0; b < Dofs; b += 6)
            {
                // Offsets 3, 0 and 4 are each node's X, Y and Z DOFs; the rotations stay zero.
                r[b + 3] = x;
                r[b] = y;
                r[b + 4] = z;
            }
            return r;
        }
        #endregion

        #region Static analysis
        /// <summary>
        /// Solves K u = F, iterating the on/off lines, one-sided and multilinear supports and
        /// fictitious connections until none changes, and the second order when the settings ask.
        /// </summary>
        private MN.Vector<double> Solve(MN.Vector<double> F, out MN.Vector<double> reactions, bool? secondorder = null)
        {
            // An explicit secondorder argument overrides the settings. Example: MaxIterations 10
            // and SecondOrderIterations 30 give 30 passes at most in second order and 10
            // otherwise, and never fewer than 1.
            bool second = secondorder ?? Settings.CalcType == CalculationType.SecondOrder;
            int maxit = Math.Max(1, Math.Max(Settings.MaxIterations, second ? Settings.SecondOrderIterations : 1));
            double[] axial = null;
            MN.Vector<double> u = null, uold = null;
            MN.Matrix<double> K = null;
            for (int it = 0; it < maxit && !Cancelled; it++)
            {
                // Each pass reassembles with the previous pass's axial forces. FreeDofs re-reads
                // the supports, so states changed by UpdateNonlinear take effect in the next pass.
                K = AssembleStiffness(axial, it > 0);
                MN.Matrix<double> Ks;
                List<int> free = FreeDofs(K, out Ks);
                u = SolveFree(Ks, free, F);
                // Residual of the spring-free stiffness: the forces taken by fixed supports,
                // springs and soil, and zero to solve accuracy at free DOFs without springs.
                MN.Vector<double> R = K * u - F;
                bool changed = UpdateNonlinear(u, R);
                bool converged = true;
                if (second)
                {
                    axial = AxialForces(u);
                    // The first pass has no uold, so second order needs at least two passes unless
                    // maxit is 1. Example: precision 0.001 and ‖u‖ = 2 accept a change of up to
                    // 0.002.
                    converged = uold != null && (u - uold).L2Norm() <= Settings.SecondOrderPrecision * u.L2Norm();
                    uold = u;
                }
                // The loop stops once no line or support changed state and second order, if used,
                // has converged; otherwise it ends at maxit.
                if (!changed && converged) break;
            }
            // The reactions and displacements are those of the last pass.
            reactions = K * u - F;
            return u;
        }

        private bool UpdateNonlinear(MN.Vector<double> u, MN.Vector<double> R)
        {
            bool changed = false, stab;
            foreach (Line l in Model.Mesh.Lines)
            {
                if (l.Info is LineOnOff)
                {
                    LineOnOff lo = (LineOnOff)l.Info;
                    Vector d = LocalDisplacements(l, u);
                    byte old = lo.Active;
                    // The elongation d[9] − d[3] decides whether the line is active; a switch of
                    // Active counts as a change.
                    lo.LocalStiffness(d[9] - d[3]);
                    changed |= old != lo.Active;
                }
                else if (l.IsFictitiousConnection)
                {
                    FictitiousConnection fc = (FictitiousConnection)l.Info;
                    Vector d = LocalDisplacements(l, u);
                    double[] before = { fc.Kx.Actual, fc.Ky.Actual, fc.Kz.Actual, fc.KRx.Actual, fc.KRy.Actual, fc.KRz.Actual };
                    // Relative displacements of node 2 against node 1 in local x, y, z, rx, ry,
                    // rz, taken from block offsets 3, 0, 4, 1, 5, 2.
                    fc.DetermineStiffness(d[9] - d[3], d[6] - d[0], d[10] - d[4], d[7] - d[1], d[11] - d[5], d[8] - d[2], out stab);
                    double[] after = { fc.Kx.Actual, fc.Ky.Actual, fc.Kz.Actual, fc.KRx.Actual, fc.KRy.Actual, fc.KRz.Actual };
                    // A change counts when it exceeds 0.1% of the previous stiffness; when the
                    // previous value is 0, any nonzero value counts.
                    for (int i = 0; i < 6; i++) changed |= Math.Abs(after[i] - before[i]) > 1e-3 * Math.Abs(before[i]);
                }
            }
            foreach (Node n in Model.Mesh.Nodes)
            {
                if (n.Support == null) continue;
                int b = 6 * (n.ID - 1);
                // A fixed direction is judged by its reaction (the displacement it prevents), a
                // free one by its displacement.
                double[] val = new double[6];
                for (int d = 0; d < 6; d++)
                    val[d] = n.Support.GetSupportByIndex(d).IsFixed ? -R[b + SupportDof[d]] : u[b + SupportDof[d]];
                // The values follow SupportDof's order Tx, Ty, Tz, Rx, Ry, Rz, and the support
                // reports whether its state changed.
                changed |= n.Support.DetermineStiffness(val[0], val[1], val[2], val[3], val[4], val[5], out stab);
            }
            return changed;
        }

        /// <summary>Axial force (tension positive) of each line.</summary>
        private double[] AxialForces(MN.Vector<double> u)
        {
            double[] N = new double[Model.Mesh.Lines.Count];
            for (int i = 0; i < N.Length; i++)
            {
                Line l = Model.Mesh.Lines[i];
                if (l.Section == null || l.Material == null) continue;
                // Offset 9 of the local end forces is the axial force at node 2; lines without a
                // section or material keep 0.
                N[i] = (l.LocalStiffness() * LocalDisplacements(l, u))[9];
            }
            return N;
        }

        public bool StaticAnalysis(int prref = 0)
        {
            return Run("Static analysis", prref, () =>
            {
                _static.Clear();
                // Progress counts load cases and combinations together but only advances in the
                // load-case loop. Example: 3 load cases and 2 combinations report 20%, 40% and
                // 60%; Max(1, …) avoids dividing by zero.
                int total = Model.LoadCases.Count + Model.CombinationTree.Combinations.Count;
                for (int i = 0; i < Model.LoadCases.Count && !Cancelled; i++)
                {
                    // Only static load cases are solved. The key i keeps _static aligned with
                    // Model.LoadCases.
                    if (Model.LoadCases[i].Action != ActionType.StaticLoad) continue;
                    SubLoadCase slc = Model.LoadCases[i].Total();
                    MN.Vector<double> R;
                    MN.Vector<double> u = Solve(LoadVector(slc), out R);
                    _static[i] = u;
                    WriteStaticResults(LoadCasesSubDirectory, Model.LoadCases[i].Name, u, R, slc);
                    Progress(prref, "Static analysis: " + Model.LoadCases[i].Name, 100 * (i + 1) / Math.Max(1, total));
                }
                for (int c = 0; c < Model.CombinationTree.Combinations.Count && !Cancelled; c++)
                {
                    Combination comb = Model.CombinationTree.Combinations[c];
                    // Only combinations of category LoadCombination are solved; their
                    // displacements are not kept in _static.
                    if (comb.Category != CombinationCategory.LoadCombination) continue;
                    SubLoadCase slc = CombinedLoads(comb);
                    MN.Vector<double> R;
                    MN.Vector<double> u = Solve(LoadVector(slc), out R);
                    WriteStaticResults(Constants.CombinationsSubDirectory(), comb.Name, u, R, slc);
                }
                // Solve may have switched lines and supports, so the next Stiffness call assembles
                // again.
                _K = null;
                return true;
            });
        }
        #endregion

        #region Result tables
        /// <summary>
        /// Writes a result table, when the settings ask for its group (all groups when they name none).
        /// </summary>
        private void WriteTable(ResultGroup group, string category, string name, TableDataContainer rows)
        {
            // Example: OutputTypes holding only NodalDisplacement skips the other four groups;
            // null or empty writes them all.
            if (Settings.OutputTypes != null && Settings.OutputTypes.Length > 0 && Array.IndexOf(Settings.OutputTypes, group) < 0) return;
            Table t = new Table(Database, new ResultTableInfo(group, category, name));
            t.Write(rows, Settings.AsText || Tools.ExportAllResultsToTxt);
            // An existing table with the same path is replaced rather than listed twice.
            Database.Tables.RemoveAll(x => x.Path == t.Path);
            Database.Tables.Add(t);
            // Run reads this flag to decide on the Excel report.
            _tablesWritten = true;
        }

        private ResultContainer NodalDisplacements(MN.Vector<double> u)
        {
            ResultContainer rc = new ResultContainer();
            Vector v = ToVector(u, 0, u.Count);
            for (int i = 0; i < Model.Mesh.Nodes.Count; i++) rc.Add(new NodalDisplacement(v, i));
            return rc;
        }

        /// <summary>Reactions of the supported nodes (zero rows for the others).</summary>
        private ResultContainer NodalReactions(MN.Vector<double> R)
        {
            ResultContainer rc = new ResultContainer();
            foreach (Node n in Model.Mesh.Nodes)
            {
                int b = 6 * (n.ID - 1);
                // Reactions are read at offsets 3, 0, 4, 1, 5, 2, the order of SupportDof.
                // Unsupported nodes get a zero row, so there is still one row per node.
                if (n.Support != null && n.Support.Supported)
                    rc.Add(new NodalReaction(R[b + 3], R[b], R[b + 4], R[b + 1], R[b + 5], R[b + 2]));
                else
                    rc.Add(new NodalReaction());
            }
            return rc;
        }

        /// <summary>Internal forces at both ends of each line: start row, then end row.</summary>
        private ResultContainer LineForces(MN.Vector<double> u, SubLoadCase slc)
        {
            ResultContainer rc = new ResultContainer();
            for (int i = 0; i < Model.Mesh.Lines.Count; i++)
            {
                Line l = Model.Mesh.Lines[i];
                // A line load belongs to line i only by index; a sub load case with fewer line
                // loads gives null.
                LineLoad ll = slc != null && i < slc.LineLoads.Count ? slc.LineLoads[i] : null;
                // Lines without a section get zero forces at both ends.
                Vector f = l.Section == null ? new Vector(12) : l.NodalForcesMainBendingCS(l.SectionRotationMatrix * LocalDisplacements(l, u), ll);
                // The start row takes node 1's forces (0..5) negated, and the end row takes node
                // 2's forces (6..11) as they are, both picked in the order 3, 1, 5, 2, 0, 4.
                rc.Add(new LineInternalForces(-f[3], -f[1], -f[5], -f[2], -f[0], -f[4]));
                rc.Add(new LineInternalForces(f[9], f[7], f[11], f[8], f[6], f[10]));
            }
            return rc;
        }

        private void WriteStaticResults(string category, string name, MN.Vector<double> u, MN.Vector<double> R, SubLoadCase slc)
        {
            WriteTable(ResultGroup.NodalDisplacement, category, name, NodalDisplacements(u));
            WriteTable(ResultGroup.NodalReaction, category, name, NodalReactions(R));
            WriteTable(ResultGroup.LineInternalForces, category, name, LineForces(u, slc));
            if (Model.Mesh.Triangles.Count > 0)
            {
                ResultContainer forces = TriangleForces(u), stress = new ResultContainer();
                // TriangleForces lists triangles in mesh order, so forces[i] pairs with triangle
                // i's thickness.
                for (int i = 0; i < forces.Count; i++)
                    stress.Add(new TriangleStress((TriangleInternalForces)forces[i], Model.Mesh.Triangles[i].Section.Thickness));
                WriteTable(ResultGroup.TriangleInternalForces, category, name, forces);
                WriteTable(ResultGroup.TriangleStress, category, name, stress);
            }
            if (Tools.MakeNodalDisplacementReport)
            {
                // The file is opened for appending, so each load case and combination adds its
                // block after the earlier ones.
                using (StreamWriter sw = new StreamWriter(Tools.ReportPath("displacements.txt"), true))
                {
                    sw.WriteLine(category + " " + name);
                    ResultContainer rc = NodalDisplacements(u);
                    for (int i = 0; i < rc.Count; i++) sw.WriteLine((i + 1) + "\t" + rc[i].TableValues);
                }
            }
        }

        /// <summary>Membrane forces and moments of each triangle.</summary>
        private ResultContainer TriangleForces(MN.Vector<double> u)
        {
            ResultContainer rc = new ResultContainer();
            foreach (Triangle t in Model.Mesh.Triangles)
            {
                int[] d = ElementDofs(t.Node1, t.Node2, t.Node3);
                Vector ue = new Vector(18);
                for (int i = 0; i < 18; i++) ue[i] = u[d[i]];
                Vector dl = t.TransformationMatrix * ue;
                Vector bend = new Vector(9), memb = new Vector(9);
                for (int k = 0; k < 3; k++)
                    for (int j = 0; j < 3; j++)
                    {
                        // For each node, local offsets 0..2 go to the bending vector and 3..5 to
                        // the membrane vector.
                        bend[3 * k + j] = dl[6 * k + j];
                        memb[3 * k + j] = dl[6 * k + 3 + j];
                    }
                Vector m = t.DetermineMoments(bend, null);
                Vector n = t.DetermineMembraneForces(memb, null);
                // Each component is the mean of the three nodes' values, e.g. n[0], n[3] and n[6]
                // for the first membrane force.
                rc.Add(new TriangleInternalForces((n[0] + n[3] + n[6]) / 3, (n[1] + n[4] + n[7]) / 3, (n[2] + n[5] + n[8]) / 3,
                    (m[0] + m[3] + m[6]) / 3, (m[1] + m[4] + m[7]) / 3, (m[2] + m[5] + m[8]) / 3));
            }
            return rc;
        }
        #endregion
    }
}
