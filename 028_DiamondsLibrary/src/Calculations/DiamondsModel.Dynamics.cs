/*
 * Runs the dynamic and stability analyses of the finite element model: modes, buckling, response
 * spectra, time histories by modal superposition, their combinations in time, and soil springs
 * corrected by iteration. Modes and buckling both go through Eigen, which solves a generalized
 * symmetric eigenproblem on the free DOFs. ModalAnalysis stores _M, _modes and _omega; the seismic
 * and time analyses reuse them through EnsureModes. DetermineTimeDeformations fills _dt and _time,
 * which DetermineTimeCombinations then sums. Each public analysis runs its body through Run with a
 * name and the progress reference, and its results go out through WriteTable.
 */
using System;
using System.Collections.Generic;
using DiamondsLibrary;
using DiamondsLibrary.FEM.Elements;
using DiamondsLibrary.Loads;
using DiamondsLibrary.Loads.Combinations;
using DiamondsLibrary.Loads.LoadCases;
using DiamondsLibrary.Results;
using DiamondsLibrary.Results.Database;
using MN = MathNet.Numerics.LinearAlgebra;

namespace DiamondsCalculations
{
    public partial class DiamondsModel
    {
        /// <summary>Time step [s] and displacement histories (one full vector per step) by load case.</summary>
        /// <summary>The spectra give accelerations in g.</summary>
        private const double Gravity = 9.81;
        /// <summary>
        /// Step length of the kept histories: DetermineTimeDeformations sets it before calling
        /// Integrate, which reads it; history entry s is the state at time s * _dt.
        /// </summary>
        private double _dt;
        /// <summary>
        /// Keyed by the load case's index in Model.LoadCases; each list holds steps + 1 full
        /// displacement vectors. A new run replaces the entry of that index, ClearTimeDeformations
        /// empties the whole map, and DetermineTimeCombinations sums whatever entries it holds.
        /// </summary>
        private readonly Dictionary<int, List<MN.Vector<double>>> _time = new Dictionary<int, List<MN.Vector<double>>>();

        /// <summary>
        /// Generalized symmetric eigenproblem A x = mu B x on the free DOFs, with B positive
        /// definite: the eigenvalues in descending order and the vectors as full DOF columns.
        /// </summary>
        private double[] Eigen(MN.Matrix<double> A, MN.Matrix<double> B, List<int> free, int count, out MN.Matrix<double> vectors)
        {
            // With B = L L^T on the free DOFs, the substitution x = L^-T y turns the problem into
            // the standard one C y = mu y with C = L^-1 A L^-T, which has the same eigenvalues.
            // Cholesky needs Sub(B, free) positive definite, so the restrained DOFs must already
            // be left out.
            MN.Matrix<double> L = Sub(B, free).Cholesky().Factor;
            MN.Matrix<double> Li = L.Inverse();
            MN.Matrix<double> C = Li * Sub(A, free) * Li.Transpose();
            // Averaging with the transpose removes rounding asymmetry, so the symmetric solver
            // gets an exactly symmetric matrix.
            C = (C + C.Transpose()) / 2;
            var evd = C.Evd(MN.Symmetricity.Symmetric);
            int n = free.Count;
            // A request for more pairs than there are free DOFs is capped: count 10 with 6 free
            // DOFs returns 6.
            count = Math.Min(count, n);
            double[] mu = new double[count];
            // Rows of restrained DOFs stay zero; only the rows listed in free are filled.
            vectors = MN.Matrix<double>.Build.Dense(Dofs, count);
            // The back-substitution x = L^-T y gives the eigenvectors of the original problem.
            MN.Matrix<double> X = Li.Transpose() * evd.EigenVectors;
            for (int k = 0; k < count; k++)
            {
                // Reads the eigenpairs from the last column backwards, so entry 0 holds the
                // largest eigenvalue.
                int c = n - 1 - k;
                mu[k] = evd.EigenValues[c].Real;
                for (int i = 0; i < n; i++) vectors[free[i], k] = X[i, c];
            }
            return mu;
        }

        #region Modal analysis
        public bool ModalAnalysis(int prref = 0)
        {
            return Run("Modal analysis", prref, () =>
            {
                MN.Matrix<double> K = Stiffness(), Ks;
                if (_M == null) _M = AssembleMass();
                // FreeDofs returns the free DOF indices and the reduced stiffness Ks, the positive
                // definite B that Eigen factorizes.
                List<int> free = FreeDofs(K, out Ks);
                // A MaxModes of zero or less falls back to 10 modes.
                int count = Settings.DynamicSettings.MaxModes > 0 ? Settings.DynamicSettings.MaxModes : 10;
                // K x = w2 M x, solved as M x = (1/w2) K x.
                double[] mu = Eigen(_M, Ks, free, count, out _modes);
                List<double> omega = new List<double>();
                // Here mu = 1/omega², so the largest mu gives the lowest frequency and _omega
                // comes out ascending. The loop stops at the first mu not above 1e-14, which has
                // no finite frequency. Example: mu = 0.01 gives omega = 10 rad/s.
                for (int k = 0; k < mu.Length && mu[k] > 1e-14; k++) omega.Add(Math.Sqrt(1 / mu[k]));
                _omega = omega.ToArray();

                double[] total = new double[3];
                MN.Vector<double>[] r = { Influence(1, 0, 0), Influence(0, 1, 0), Influence(0, 0, 1) };
                // total[d] = r^T M r is the mass excited by a unit ground motion along axis d; it
                // is the denominator of the effective mass ratios.
                for (int d = 0; d < 3; d++) total[d] = r[d] * (_M * r[d]);
                ResultContainer info = new ResultContainer();
                for (int k = 0; k < _omega.Length; k++)
                {
                    MN.Vector<double> phi = _modes.Column(k);
                    // Each mode is scaled so its largest absolute component is 1. The modal mass
                    // and stiffness below follow this scaling, and the later analyses reuse the
                    // scaled _modes.
                    phi /= phi.AbsoluteMaximum();
                    _modes.SetColumn(k, phi);
                    double m = phi * (_M * phi);
                    double kk = m * _omega[k] * _omega[k];
                    // cd is the critical damping 2 sqrt(k m); the damping written is zeta * cd.
                    double cd = 2 * Math.Sqrt(kk * m);
                    double zeta = DampingRatio(k);
                    double[] vm = new double[3];
                    for (int d = 0; d < 3; d++)
                    {
                        double l = phi * (_M * r[d]);
                        // Effective mass fraction L² / (m · total) of this mode along axis d, set
                        // to 0 when the model has no mass along that axis.
                        vm[d] = total[d] > 0 ? l * l / m / total[d] : 0;
                    }
                    // Frequency in Hz is omega / 2π: omega = 6.283 rad/s gives 1 Hz.
                    info.Add(new ModalInfo(_omega[k] / (2 * Math.PI), m, kk, zeta * cd, cd, zeta, vm[0], vm[1], vm[2]));
                    WriteTable(ResultGroup.NodalDisplacement, Constants.ModesSubDirectory(), "Mode " + (k + 1), NodalDisplacements(phi));
                }
                WriteTable(ResultGroup.ModalInfo, Constants.ModesSubDirectory(), "ModalInfo", info);
                // Returns false when no positive eigenvalue gave a frequency.
                return _omega.Length > 0;
            });
        }

        private double DampingRatio(int mode)
        {
            List<double> z = Settings.DynamicSettings.ModalDampingRatio;
            // Modes past the configured list get 0.05: with the ratios {0.02}, mode 0 gets 0.02
            // and mode 1 gets 0.05.
            return mode < z.Count ? z[mode] : 0.05;
        }

        private bool EnsureModes(int prref)
        {
            // The modal analysis runs only while _omega is null; after that its modes are reused.
            return _omega != null || ModalAnalysis(prref);
        }
        #endregion

        #region Buckling
        public bool BucklingAnalysis(int prref = 0)
        {
            return Run("Buckling analysis", prref, () =>
            {
                BucklingFactors.Clear();
                List<KeyValuePair<string, SubLoadCase>> cases = new List<KeyValuePair<string, SubLoadCase>>();
                // Load combinations are buckled first; static load cases are used only when the
                // model has no load combination.
                foreach (Combination c in Model.CombinationTree.Combinations)
                    if (c.Category == CombinationCategory.LoadCombination) cases.Add(new KeyValuePair<string, SubLoadCase>(c.Name, CombinedLoads(c)));
                if (cases.Count == 0)
                    foreach (LoadCase lc in Model.LoadCases)
                        if (lc.Action == ActionType.StaticLoad) cases.Add(new KeyValuePair<string, SubLoadCase>(lc.Name, lc.Total()));
                foreach (KeyValuePair<string, SubLoadCase> c in cases)
                {
                    if (Cancelled) break;
                    MN.Vector<double> R;
                    // A linear static solve gives the axial forces N that build the geometric
                    // stiffness.
                    MN.Vector<double> u = Solve(LoadVector(c.Value), out R, false);
                    double[] N = AxialForces(u);
                    MN.Matrix<double> K = AssembleStiffness(), Ks;
                    // KG is what the axial forces add to the stiffness: the assembly with N minus
                    // the assembly without it.
                    MN.Matrix<double> KG = AssembleStiffness(N) - K;
                    List<int> free = FreeDofs(K, out Ks);
                    // (K + l KG) x = 0, solved as -KG x = (1/l) K x.
                    MN.Matrix<double> modes;
                    // With A = -KG and B = Ks, mu = 1/lambda, so the largest mu gives the lowest
                    // positive buckling factor and one pair is enough. A mu at or below 1e-14
                    // means no positive factor, and the case is skipped with a warning.
                    double[] mu = Eigen(-KG, Ks, free, 1, out modes);
                    if (mu.Length == 0 || mu[0] <= 1e-14)
                    {
                        PublishWarning("No buckling under " + c.Key);
                        continue;
                    }
                    // Example: mu = 0.25 gives a buckling factor of 4.
                    double factor = 1 / mu[0];
                    BucklingFactors.Add(factor);
                    // Integer percentage: with 4 cases and 3 factors found so far, the progress is
                    // 75.
                    Progress(prref, "Buckling factor " + c.Key + ": " + factor.ToString("G6"), 100 * BucklingFactors.Count / cases.Count);
                    MN.Vector<double> phi = modes.Column(0);
                    phi /= phi.AbsoluteMaximum();
                    // Rb = K phi holds the forces that keep the normalized buckling shape; they
                    // are written only at supported nodes.
                    MN.Vector<double> Rb = K * phi;
                    ResultContainer rc = new ResultContainer();
                    foreach (Node n in Model.Mesh.Nodes)
                    {
                        // Node IDs start at 1 and each node has 6 DOFs, so node 3's DOFs start at
                        // index 12.
                        int b = 6 * (n.ID - 1);
                        bool sup = n.Support != null && n.Support.Supported;
                        // Each entry holds the norms of two groups of three of the node's DOFs,
                        // the first group scaled by 1000.
                        rc.Add(new Buckling(1000 * Norm3(phi, b + 3, b, b + 4), Norm3(phi, b + 1, b + 5, b + 2),
                            sup ? Norm3(Rb, b + 3, b, b + 4) : 0, sup ? Norm3(Rb, b + 1, b + 5, b + 2) : 0));
                    }
                    WriteTable(ResultGroup.BucklingInfo, Constants.ModesSubDirectory(), "Buckling " + c.Key, rc);
                }
                return BucklingFactors.Count > 0;
            });
        }

        private static double Norm3(MN.Vector<double> v, int a, int b, int c)
        {
            return Math.Sqrt(v[a] * v[a] + v[b] * v[b] + v[c] * v[c]);
        }
        #endregion

        #region Seismic analysis
        /// <summary>
        /// Response spectrum analysis of each seismic load case: per mode the participation times
        /// the spectral acceleration, modes combined by SRSS or CQC.
        /// </summary>
        public bool SeismicAnalysis(int prref = 0)
        {
            return Run("Seismic analysis", prref, () =>
            {
                if (!EnsureModes(prref)) return false;
                MN.Matrix<double> K = Stiffness();
                for (int i = 0; i < Model.LoadCases.Count && !Cancelled; i++)
                {
                    LoadCase lc = Model.LoadCases[i];
                    if (lc.Action != ActionType.SeismicLoad || lc.Spectrum == null) continue;
                    // Direction U takes the spectrum's X axis, V its Y axis, and any other
                    // direction its Z axis.
                    GalreTia.Math.LinAlg.Vector3 dir = lc.Direction == SeismicDirection.U ? lc.Spectrum.Props.Directions.AxisX
                        : lc.Direction == SeismicDirection.V ? lc.Spectrum.Props.Directions.AxisY : lc.Spectrum.Props.Directions.AxisZ;
                    MN.Vector<double> r = Influence(dir.X, dir.Y, dir.Z);
                    int m = _omega.Length;
                    MN.Vector<double>[] u = new MN.Vector<double>[m], R = new MN.Vector<double>[m];
                    for (int k = 0; k < m; k++)
                    {
                        MN.Vector<double> phi = _modes.Column(k);
                        // gamma is the modal participation factor phi^T M r / phi^T M phi.
                        double gamma = (phi * (_M * r)) / (phi * (_M * phi));
                        // The spectrum is read at the mode's period 2π/omega and gives g, so the
                        // factor 9.81 turns it into m/s²; omega = 2π rad/s reads the spectrum at T
                        // = 1 s.
                        double sa = Gravity * lc.Spectrum.ResponseSpectrum(2 * Math.PI / _omega[k], lc.Direction);
                        // The modal peak displacement is the spectral acceleration divided by
                        // omega², times gamma and the mode shape.
                        u[k] = phi * (gamma * sa / (_omega[k] * _omega[k]));
                        // Reactions are taken per mode from that mode's own displacement, before
                        // the magnitudes are combined.
                        R[k] = K * u[k];
                    }
                    bool cqc = lc.Spectrum.SuperpositionMethod == ModalSuperposition.CQC;
                    WriteTable(ResultGroup.NodalDisplacement, LoadCasesSubDirectory, lc.Name, NodalDisplacements(Combine(u, cqc)));
                    WriteTable(ResultGroup.NodalReaction, LoadCasesSubDirectory, lc.Name, NodalReactions(Combine(R, cqc)));
                }
                return true;
            });
        }

        /// <summary>Modal maxima combined per DOF: square root of the (correlated) sum of products.</summary>
        private MN.Vector<double> Combine(MN.Vector<double>[] v, bool cqc)
        {
            // Sums rho_ij · v_i · v_j over the mode pairs, DOF by DOF.
            MN.Vector<double> s = MN.Vector<double>.Build.Dense(Dofs);
            for (int i = 0; i < v.Length; i++)
                for (int j = 0; j < v.Length; j++)
                {
                    // SRSS keeps only the diagonal terms with rho = 1, which gives sqrt(sum of
                    // v_i²).
                    if (!cqc && i != j) continue;
                    double rho = 1;
                    if (i != j)
                    {
                        double zi = DampingRatio(i), zj = DampingRatio(j), b = _omega[j] / _omega[i];
                        // CQC correlation with b = omega_j / omega_i. For equal damping z and b =
                        // 1, numerator and denominator both equal 16 z², so rho = 1.
                        rho = 8 * Math.Sqrt(zi * zj) * (zi + b * zj) * Math.Pow(b, 1.5) /
                            (Math.Pow(1 - b * b, 2) + 4 * zi * zj * b * (1 + b * b) + 4 * (zi * zi + zj * zj) * b * b);
                    }
                    s += v[i].PointwiseMultiply(v[j]) * rho;
                }
            // The cross terms can be negative, so the absolute value is taken before the square
            // root.
            return s.PointwiseAbs().PointwiseSqrt();
        }
        #endregion

        #region Time dependent analysis
        /// <summary>
        /// Dynamic analysis: the time response of every dynamic load case.
        /// </summary>
        public bool DynamicAnalysis(int prref = 0)
        {
            bool[] dyn = new bool[Model.LoadCases.Count];
            // Flags every dynamic load case; immediately = true writes their envelopes in the same
            // run.
            for (int i = 0; i < dyn.Length; i++) dyn[i] = Model.LoadCases[i].Action == ActionType.DynamicLoad;
            return DetermineTimeDeformations(dyn, true, prref);
        }

        /// <summary>
        /// Modal superposition with Rayleigh damping fitted to the damping ratios of the first two
        /// modes; each modal equation integrated by central differences or Runge-Kutta 4. The
        /// histories are kept for the time combinations; immediately also writes their envelopes.
        /// </summary>
        public bool DetermineTimeDeformations(bool[] loadcasestocalculate, bool immediately, int prref = 0)
        {
            return Run("Time deformations", prref, () =>
            {
                if (!EnsureModes(prref)) return false;
                int m = _omega.Length;
                double w1 = _omega[0], w2 = m > 1 ? _omega[1] : _omega[0];
                double z1 = DampingRatio(0), z2 = DampingRatio(1);
                // The Rayleigh coefficients make the modal ratio alpha/(2 omega) + beta omega/2
                // equal z1 at w1 and z2 at w2. With one mode or two equal frequencies, beta = 2
                // z1/w1 and alpha comes out 0.
                double beta = Math.Abs(w2 - w1) < 1e-12 ? 2 * z1 / w1 : 2 * (z2 * w2 - z1 * w1) / (w2 * w2 - w1 * w1);
                double alpha = 2 * z1 * w1 - beta * w1 * w1;
                double tmax = 0;
                for (int i = 0; i < loadcasestocalculate.Length && i < Model.LoadCases.Count; i++)
                    if (loadcasestocalculate[i])
                    {
                        TimeVariation tv = Model.LoadCases[i].Total().TimeVariation;
                        // Each case counts its duration or the period of its frequency, whichever
                        // is longer.
                        tmax = Math.Max(tmax, Math.Max(tv.Duration, tv.Frequency > 0 ? 1 / tv.Frequency : 0));
                    }
                // The simulated span is at least the fundamental period, then doubled: a duration
                // of 3 s with a fundamental period of 0.5 s gives 6 s.
                tmax = 2 * Math.Max(tmax, 2 * Math.PI / w1);
                // The step is a twentieth of the shortest modal period: a highest omega of 20π
                // rad/s (period 0.1 s) gives 0.005 s, and a 6 s span then takes 1200 steps.
                _dt = 2 * Math.PI / _omega[m - 1] / 20;
                int steps = (int)Math.Ceiling(tmax / _dt);
                for (int i = 0; i < loadcasestocalculate.Length && i < Model.LoadCases.Count && !Cancelled; i++)
                {
                    if (!loadcasestocalculate[i]) continue;
                    SubLoadCase slc = Model.LoadCases[i].Total();
                    MN.Vector<double> F = LoadVector(slc);
                    List<MN.Vector<double>> hist = new List<MN.Vector<double>>();
                    // Each history starts as steps + 1 zero vectors, so all load cases of one run
                    // have the same length.
                    for (int s = 0; s <= steps; s++) hist.Add(MN.Vector<double>.Build.Dense(Dofs));
                    for (int k = 0; k < m; k++)
                    {
                        MN.Vector<double> phi = _modes.Column(k);
                        double mk = phi * (_M * phi), w = _omega[k];
                        // Dividing by the modal mass gives q'' + c q' + omega² q = p ·
                        // variation(t), with c from the Rayleigh fit.
                        double c = alpha + beta * w * w, p = (phi * F) / mk;
                        double[] q = Integrate(t => p * slc.TimeVariation.Value(t), c, w * w, steps);
                        // Superposition: the displacement at each step is the sum of the mode
                        // shapes times their modal coordinates.
                        for (int s = 0; s <= steps; s++) hist[s] += phi * q[s];
                    }
                    _time[i] = hist;
                    if (immediately) WriteEnvelope(Model.LoadCases[i].Name, hist);
                }
                return true;
            });
        }

        /// <summary>q'' + c q' + k q = f(t) from rest, at steps of _dt.</summary>
        private double[] Integrate(Func<double, double> f, double c, double k, int steps)
        {
            double[] q = new double[steps + 1];
            double dt = _dt;
            if (Settings.DynamicSettings.AperiodicSolver == AperiodicSolverType.RK4)
            {
                double x = 0, v = 0;
                // RK4 treats the equation as the first-order system x' = v, v' = f - c v - k x.
                Func<double, double, double, double> acc = (t, xx, vv) => f(t) - c * vv - k * xx;
                for (int s = 0; s < steps; s++)
                {
                    double t = s * dt;
                    double k1x = v, k1v = acc(t, x, v);
                    double k2x = v + dt / 2 * k1v, k2v = acc(t + dt / 2, x + dt / 2 * k1x, v + dt / 2 * k1v);
                    double k3x = v + dt / 2 * k2v, k3v = acc(t + dt / 2, x + dt / 2 * k2x, v + dt / 2 * k2v);
                    double k4x = v + dt * k3v, k4v = acc(t + dt, x + dt * k3x, v + dt * k3v);
                    x += dt / 6 * (k1x + 2 * k2x + 2 * k3x + k4x);
                    v += dt / 6 * (k1v + 2 * k2v + 2 * k3v + k4v);
                    // q[0] stays 0, so the motion starts from rest.
                    q[s + 1] = x;
                }
            }
            else
            {
                // Central differences, started from rest: q(-dt) = f(0) dt^2 / 2.
                double prev = f(0) * dt * dt / 2, a = 1 / (dt * dt) + c / (2 * dt);
                for (int s = 0; s < steps; s++)
                {
                    // The central difference of q'' + c q' + k q = f at step s, solved for q(s+1);
                    // prev holds q(s-1).
                    double next = (f(s * dt) - (k - 2 / (dt * dt)) * q[s] - (1 / (dt * dt) - c / (2 * dt)) * prev) / a;
                    prev = q[s];
                    q[s + 1] = next;
                }
            }
            return q;
        }

        private void WriteEnvelope(string name, List<MN.Vector<double>> hist)
        {
            // Starting at MinValue and MaxValue lets the first step set both envelopes.
            MN.Vector<double> max = MN.Vector<double>.Build.Dense(Dofs, double.MinValue), min = MN.Vector<double>.Build.Dense(Dofs, double.MaxValue);
            foreach (MN.Vector<double> u in hist)
            {
                max = max.PointwiseMaximum(u);
                min = min.PointwiseMinimum(u);
            }
            WriteTable(ResultGroup.NodalDisplacement, Constants.EnvelopesSubDirectory(), name + " max", NodalDisplacements(max));
            WriteTable(ResultGroup.NodalDisplacement, Constants.EnvelopesSubDirectory(), name + " min", NodalDisplacements(min));
        }

        public void ClearTimeDeformations()
        {
            _time.Clear();
        }

        /// <summary>
        /// Combinations in time: the factored sum of the kept histories, step by step; their
        /// envelopes are written.
        /// </summary>
        public bool DetermineTimeCombinations(int prref = 0)
        {
            return Run("Time combinations", prref, () =>
            {
                foreach (Combination c in Model.CombinationTree.Combinations)
                {
                    if (c.Category != CombinationCategory.CombinationInTime) continue;
                    List<MN.Vector<double>> sum = null;
                    foreach (KeyValuePair<int, List<MN.Vector<double>>> h in _time)
                    {
                        if (c.Factor(h.Key) == 0) continue;
                        // The first contributing history is multiplied into a new list, so the
                        // sums build on that list and not on the list kept in _time.
                        if (sum == null) sum = h.Value.ConvertAll(u => u * c.Factor(h.Key));
                        else for (int s = 0; s < sum.Count; s++) sum[s] += h.Value[s] * c.Factor(h.Key);
                    }
                    // No kept history has a nonzero factor: only a warning, and nothing is
                    // written.
                    if (sum == null)
                    {
                        PublishWarning("No time deformations for combination " + c.Name);
                        continue;
                    }
                    WriteEnvelope(c.Name, sum);
                }
                return true;
            });
        }
        #endregion

        #region Soil
        /// <summary>
        /// Soil pressures under the soil springs for the consolidation combination: pressure from
        /// the spring force, settlement from the region's layers, and the spring stiffness set to
        /// their ratio until the pressures agree within the stress tolerance.
        /// </summary>
        public bool SoilCalculation(int prref = 0)
        {
            return Run("Soil calculation", prref, () =>
            {
                if (!Settings.Soil.HasSoil)
                {
                    PublishWarning("The settings have no soil");
                    // Returns true: a model without soil still counts as a success.
                    return true;
                }
                int ci = Settings.Soil.ConsolidationCombinationIndex;
                SubLoadCase slc = ci >= 0 && ci < Model.CombinationTree.Combinations.Count
                    ? CombinedLoads(Model.CombinationTree.Combinations[ci]) : Model.LoadCases[0].Total();
                MN.Vector<double> F = LoadVector(slc), R, u = null;
                // At least one pass runs even when the setting is zero.
                int maxit = Math.Max(1, Settings.Soil.MaxIterationsForSoil);
                for (int it = 0; it < maxit && !Cancelled; it++)
                {
                    u = Solve(F, out R, false);
                    bool converged = true;
                    foreach (Node n in Model.Mesh.Nodes)
                    {
                        DiamondsLibrary.FEM.Soil.SoilSupport ss = n.Support == null ? null : n.Support.SoilInfo;
                        if (ss == null || ss.Area <= 0) continue;
                        // The settlement is the node's first DOF with its sign reversed.
                        double settlement = -u[6 * (n.ID - 1)];
                        // Pressure is the spring stiffness times the settlement over the area, cut
                        // off at 0: Kact = 20000, settlement 0.005 and area 1 give 100.
                        double p = Math.Max(0, ss.Kact * settlement / ss.Area);
                        // Converged only when every node's pressure changed by at most
                        // StressTolerance relative to the new pressure; the 1e-9 floor keeps a
                        // zero pressure from needing an exact match.
                        converged &= Math.Abs(p - ss.Pressure) <= Settings.Soil.StressTolerance * Math.Max(Math.Abs(p), 1e-9);
                        ss.Pressure = p;
                        // Linear springs, nodes without a region and nodes without pressure keep
                        // their stiffness.
                        if (Settings.Soil.UseOnlyLinearSprings || ss.Region == null || p <= 0) continue;
                        // A MaxDepth of zero or less means no depth limit.
                        double s = ss.Region.Settlement(n.Location.Y, p, Settings.Soil.MaxDepth > 0 ? Settings.Soil.MaxDepth : double.MaxValue);
                        // Secant stiffness: p = 100, area 2 and s = 0.01 give Kact = 20000.
                        if (s > 0) ss.Kact = p * ss.Area / s;
                    }
                    if (converged) break;
                }
                ResultContainer rc = new ResultContainer();
                foreach (Node n in Model.Mesh.Nodes)
                {
                    double p = n.Support != null && n.Support.SoilInfo != null ? n.Support.SoilInfo.Pressure : 0;
                    // The pressure goes in the second component of the nodal reaction; nodes
                    // without soil get 0.
                    rc.Add(new NodalReaction(0, p, 0, 0, 0, 0));
                }
                WriteTable(ResultGroup.NodalReaction, Constants.ModelInfoSubDirectory(), "Soil pressure", rc);
                // u is the displacement from the last pass.
                WriteTable(ResultGroup.NodalDisplacement, Constants.ModelInfoSubDirectory(), "Soil settlement", NodalDisplacements(u));
                return true;
            });
        }
        #endregion
    }
}
