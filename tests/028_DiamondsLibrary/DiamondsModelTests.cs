/*
 * Runs whole-model analyses of DiamondsModel on small structures and checks the stored results
 * against closed-form beam, spring, soil and frequency values. Each test builds a Structure,
 * mostly with Cantilever.Build and otherwise as a local mesh, and passes it through Model, which
 * attaches a fresh temporary database and initializes the model. The test then calls one analysis
 * method. Results are not taken from the model object but from the binary tables it writes: a
 * table is found by a substring of its path and decoded row by row through a TableDataObject
 * prototype of the matching kind. Rows follow mesh order, so row 8 of a nodal table is the
 * cantilever tip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Declarations2.Math.Functions;
using Tools = Declarations4.Debug.Tools;
using DiamondsCalculations;
using DiamondsLibrary.FEM.Elements;
using DiamondsLibrary.FEM.Elements.Info;
using DiamondsLibrary.FEM.Soil;
using DiamondsLibrary.Loads;
using DiamondsLibrary.Loads.Combinations;
using DiamondsLibrary.Loads.LoadCases;
using DiamondsLibrary.Materials;
using DiamondsLibrary.Sections;
using DiamondsLibrary.Results.Database;
using GalreTia.Math.LinAlg;
using ObvaNia.Database;
using Xunit;

namespace Tests.DiamondsLibraryTests
{
    public class DiamondsModelTests
    {
        /// <summary>
        /// Falls back to Cantilever.Build when no structure is given. The database directory is a
        /// new GUID in "N" format (32 hex digits, no hyphens) under the temp path, so no two calls
        /// share result tables. Initialize must succeed before any analysis is started.
        /// </summary>
        private static DiamondsModel Model(string name, DiamondsLibrary.Structure structure = null)
        {
            DiamondsModel m = new DiamondsModel { Name = name, Model = structure ?? Cantilever.Build() };
            m.Database = new Database("DB_" + name, Path.Combine(Path.GetTempPath(), "diamonds_model_" + Guid.NewGuid().ToString("N")));
            Assert.True(m.Initialize());
            return m;
        }

        /// <summary>
        /// Takes the first table whose path contains the given text. Where several tables could
        /// match, the text has to include the load case name, as the seismic and dynamic tests do.
        /// </summary>
        private static TableDataObject[] Read(DiamondsModel m, string path, TableDataObject kind)
        {
            return Read(m.Database.Tables.Find(x => x.Path.Contains(path)), kind);
        }

        /// <summary>
        /// The kind argument is only a prototype that picks the row layout. ReadResultsAsArray
        /// decodes the whole file into rows indexed as [row][column], and FileMode.Open throws when
        /// the table file does not exist.
        /// </summary>
        private static TableDataObject[] Read(Table t, TableDataObject kind)
        {
            using (FileStream fs = new FileStream(t.Path, FileMode.Open))
                return kind.ReadResultsAsArray(fs);
        }

        [Fact]
        public void StaticAnalysisGivesTheCantileverTipDeflection()
        {
            DiamondsModel m = Model("Static");
            Assert.True(m.StaticAnalysis());
            Table t = m.Database.Tables.Find(x => x.Path.Contains("NodalDisplacement"));
            // Tables are stored as <database directory>\LoadCases\<result group>\<load case
            // name>.bsdt, which gives one file per result group and load case.
            Assert.Equal(m.Database.Directory + @"\LoadCases\NodalDisplacement\End load.bsdt", t.Path);
            TableDataObject[] rows = Read(t, new NodalDisplacement());
            // The tip is the last of the nine nodes, and column 1 is its vertical displacement,
            // which is negative because the end load points down.
            Assert.Equal(-Cantilever.TipDeflection, rows[rows.Length - 1][1], 4);
            TableDataObject[] reactions = Read(m.Database.Tables.Find(x => x.Path.Contains("NodalReaction")), new NodalReaction());
            // The support at the first node carries the whole end load P.
            Assert.Equal(Cantilever.P, reactions[0][1], 3);
            TableDataObject[] forces = Read(m, "LineInternalForces", new LineInternalForces());
            Assert.Equal(16, forces.Length);
            Assert.Equal(-Cantilever.P, forces[0][0], 3);
            // Column 2 holds the moment, compared by magnitude only: P·L at the fixed end and zero
            // at the free tip in row 15.
            Assert.Equal(Cantilever.P * Cantilever.L, Math.Abs(forces[0][2]), 3);
            Assert.Equal(Cantilever.P, Math.Abs(forces[0][5]), 3);
            Assert.Equal(0, forces[15][2], 3);
        }

        /// <summary>
        /// A steel beam 6 m along X in 12 elements (Iu = 8.356e7, Iv = 6.04e6 mm4), pinned at node 1
        /// and on a roller at node 13 when supported, 20 kN down at mid-span (node 7).
        /// </summary>
        private static DiamondsLibrary.Structure Beam(bool supported)
        {
            // Node i+1 sits at x = 0.5·i, so nodes 1 to 13 span 0 to 6 m and list index 6 is node
            // 7 at mid-span. Line i+1 joins list entries i and i+1, and all lines share one
            // material and one section.
            DiamondsLibrary.Structure s = new DiamondsLibrary.Structure();
            Material steel = new Material("S235", 210000, 81000, 7.85, 1.2e-5);
            SectionBar sec = new SectionBar { Name = "IPE 270", A = 4595, Iu = 8.356e7, Iv = 6.04e6, It = 1.59e5, Width = 135, Height = 270 };
            for (int i = 0; i <= 12; i++) s.Mesh.Nodes.Add(new Node(i + 1, 0.5 * i, 0, 0));
            for (int i = 0; i < 12; i++) s.Mesh.Lines.Add(new Line(i + 1, s.Mesh.Nodes[i], s.Mesh.Nodes[i + 1]) { Material = steel, Section = sec });
            // Without supports the stiffness matrix is singular, and the unsupported test relies
            // on this.
            if (supported)
            {
                s.Mesh.Nodes[0].Support = new Support(s.Mesh.Nodes[0], true, true, true, true);
                s.Mesh.Nodes[12].Support = new Support(s.Mesh.Nodes[12], false, true, true);
            }
            LoadCase lc = new LoadCase("Mid load");
            lc.SubLoadCases.Add(new SubLoadCase("Mid load"));
            // InsertNodeLoad takes the node's list index, not its ID, so index 6 is node 7.
            lc.SubLoadCases[0].InsertNodeLoad(6, new NodeLoad(Py: -20));
            s.LoadCases.Add(lc);
            return s;
        }

        [Fact]
        public void SimplySupportedBeamBendsAboutItsStrongAxisUnderAVerticalLoad()
        {
            DiamondsModel m = Model("SimplySupported", Beam(true));
            // The deflection check converts E = 210000 and Iu = 8.356e7 mm4 into 210e6 and
            // 8.356e-5 so that the result comes out in metres. Row 6 of the table is node 7.
            Assert.True(m.StaticAnalysis());
            // PL^3/48EIu = 0.00512891 m (about the weak axis it would be 0.0709555 m); PL/4 about local y.
            Assert.Equal(-20 * 6 * 6 * 6 / (48 * 210e6 * 8.356e-5), Read(m, "NodalDisplacement", new NodalDisplacement())[6][1], 7);
            TableDataObject[] forces = Read(m, "LineInternalForces", new LineInternalForces());
            Assert.Equal(30, Math.Abs(forces[11][2]), 3);
            Assert.Equal(0, forces[11][3], 3);
        }

        [Fact]
        public void StaticAnalysisOfABeamWithoutSupportsReportsTheSingularStiffness()
        {
            DiamondsModel m = Model("Unsupported", Beam(false));
            string error = null;
            m.ErrorGenerated += (msg, trace) => error = msg;
            // A singular matrix makes StaticAnalysis return false instead of throwing. The
            // solver's message reaches ErrorGenerated with the analysis name put in front, and no
            // table is written for the failed run.
            Assert.False(m.StaticAnalysis());
            Assert.Equal("Static analysis: Matrix must be positive definite.", error);
            Assert.Empty(m.Database.Tables);
        }

        [Fact]
        public void ModalAnalysisGivesTheFirstFrequency()
        {
            DiamondsModel m = Model("Modal");
            double[] mass;
            Assert.True(m.DetermineMassMatrix(out mass));
            // DetermineMassMatrix returns a flat array. Entry 1 must equal the whole beam mass
            // ρ·A·L, where the 1e-6 factor scales the section area Cantilever.A.
            Assert.Equal(Cantilever.Rho * Cantilever.A * 1e-6 * Cantilever.L, mass[1], 6);
            // Limiting OutputTypes to ModalInfo makes the analysis write only that table, which
            // Assert.Single checks at the end.
            m.Settings.OutputTypes = new[] { DiamondsLibrary.Results.ResultGroup.ModalInfo };
            Assert.True(m.ModalAnalysis());
            TableDataObject[] info = Read(m.Database.Tables.Find(x => x.Path.Contains("ModalInfo")), new ModalInfo());
            Assert.Equal(Cantilever.FirstFrequency, info[0][0], 1);
            Assert.Single(m.Database.Tables);
        }
    
        [Fact]
        public void BucklingAnalysisGivesTheEulerLoad()
        {
            DiamondsModel m = Model("Buckling");
            Assert.True(m.BucklingAnalysis());
            // This is the Euler load of a cantilever, whose effective length is 2L, taken about
            // the weak axis: π²·EIv/(4L²). The first buckling factor is that load divided by the
            // end load P, checked to whole units.
            double euler = Math.PI * Math.PI * Cantilever.EIv / (4 * Cantilever.L * Cantilever.L);
            Assert.Equal(euler / Cantilever.P, m.BucklingFactors[0], 0);
            Assert.Equal(1000, Read(m, "Buckling", new Buckling())[8][0], 0);
        }

        [Fact]
        public void SeismicAnalysisGivesTheFirstModeResponse()
        {
            DiamondsLibrary.Structure s = Cantilever.Build();
            SRS_UserDefined srs = new SRS_UserDefined();
            // A flat ordinate of 0.2 from period 0 to 100 gives every mode the same spectral
            // value, so the response depends only on the participation and the frequency.
            srs.Spectrum_W = new CustomFunction(new[] { new Vector2(0, 0.2), new Vector2(100, 0.2) }, CustomFunction.InterpolationType.LinearSpline);
            srs.Ref_Accelerations = new Vector3(9.8, 9.8, 9.8);
            s.LoadCases.Add(new LoadCase("Quake", ActionType.SeismicLoad) { Spectrum = srs, Direction = SeismicDirection.W });
            DiamondsModel m = Model("Seismic", s);
            // Two modes are kept, and only the first enters the check.
            m.Settings.DynamicSettings.MaxModes = 2;
            Assert.True(m.SeismicAnalysis());
            // Cantilever.Frequency gives hertz, and 2π turns it into ω1. The tip displacement of
            // mode 1 is the participation times 0.2·9.81 divided by ω1².
            double w1 = 2 * Math.PI * Cantilever.Frequency(Cantilever.EIu);
            // Participation of the first vertical mode (about the strong axis) at the tip: 1.566.
            Assert.Equal(1.566 * 0.2 * 9.81 / (w1 * w1), Read(m, @"LoadCases\NodalDisplacement\Quake", new NodalDisplacement())[8][1], 4);
        }

        [Fact]
        public void NprSpectraFallAsOneOverThePeriodAndCloneWithoutAVerticalCurve()
        {
            // Beyond TC the ordinate is Sm1 / T / q, continuous at TC = Sm1 / Sms: 0.3 at TC, 0.15 at 2 TC.
            SRS_NPR9998 npr = new SRS_NPR9998 { SoilConditions = 1, Sms = 0.6, Sm1 = 0.3, TB = 0.1, TC = 0.5, qu = 2 };
            Assert.Equal(0.3, npr.ResponseSpectrum(0.5, SeismicDirection.U), 9);
            Assert.Equal(0.15, npr.ResponseSpectrum(1.0, SeismicDirection.U), 9);
            SRS_NPR9998_2018 horizontal = new SRS_NPR9998_2018 { agS = 0.2, TC = 0.5 };
            // The cast is needed because Clone's result is typed more broadly. A spectrum given
            // only agS and TC must come back with no Spectrum_W.
            Assert.Null(((SRS_NPR9998_2018)horizontal.Clone()).Spectrum_W);
        }

        [Fact]
        public void FewerModesKeepTheFirstDampingRatiosAndOrthogonalKeepsPsiU()
        {
            DiamondsLibrary.DynamicSettings ds = new DiamondsLibrary.DynamicSettings { MaxModes = 12 };
            for (int i = 0; i < 12; i++) ds.ModalDampingRatio[i] = 0.01 * (i + 1);
            // Ratios 0.01 to 0.12 were set for 12 modes. Cutting MaxModes to 10 must drop the last
            // two and keep the rest in order.
            ds.MaxModes = 10;
            // Rounding to nine decimals removes floating-point noise, such as 0.01·3 =
            // 0.030000000000000002, before the exact array comparison.
            Assert.Equal(new[] { 0.01, 0.02, 0.03, 0.04, 0.05, 0.06, 0.07, 0.08, 0.09, 0.10 }, ds.ModalDampingRatio.ConvertAll(r => Math.Round(r, 9)));
            SeismicProperties p = new SeismicProperties { PsiU = 30 };
            // Switching Orthogonal on keeps PsiU and sets PsiV 90 further: 30 + 90 = 120.
            p.Orthogonal = true;
            Assert.Equal(30, p.PsiU, 9);
            Assert.Equal(120, p.PsiV, 9);
        }

        [Fact]
        public void SlowRampReachesTheStaticDeflectionAndTimeCombinationsScaleIt()
        {
            DiamondsLibrary.Structure s = Cantilever.Build();
            // The existing end load becomes a dynamic load, shaped in time by its sub load case's
            // TimeVariation.
            s.LoadCases[0].Action = ActionType.DynamicLoad;
            TimeVariation tv = s.LoadCases[0].SubLoadCases[0].TimeVariation;
            tv.Function = FunctionType.Ramp;
            // 1/FirstFrequency is one natural period, so the ramp rises over ten periods. That is
            // slow enough for the tip's minimum to match the static deflection to three decimals.
            tv.Duration = 10 / Cantilever.FirstFrequency;
            // This is a time combination with a single factor of 2 on the one load case. Its
            // results are read back from the table named "Twice min".
            s.CombinationTree.Combinations.Add(new Combination { Name = "Twice", Category = CombinationCategory.CombinationInTime, Factors = { 2 } });
            DiamondsModel m = Model("Dynamic", s);
            Assert.True(m.DynamicAnalysis());
            // The " min" table holds the lowest value over time, and row 8, column 1 is the tip's
            // vertical displacement.
            double min = Read(m, "End load min", new NodalDisplacement())[8][1];
            Assert.Equal(-Cantilever.TipDeflection, min, 3);
            Assert.True(m.DetermineTimeCombinations());
            Assert.Equal(2 * min, Read(m, "Twice min", new NodalDisplacement())[8][1], 4);
            // Once the stored time deformations are cleared, DetermineTimeCombinations still
            // returns true but raises a warning naming the combination.
            m.ClearTimeDeformations();
            string warning = null;
            m.WarningGenerated += w => warning = w;
            Assert.True(m.DetermineTimeCombinations());
            Assert.Contains("Twice", warning);
        }

        [Fact]
        public void SoilCalculationSettlesTheFootingOnItsLayer()
        {
            // One node on a soil spring: P = 100 kN on 2 m2 over a layer of 1 m with Es = 5000 kN/m2.
            DiamondsLibrary.Structure s = new DiamondsLibrary.Structure();
            Node n = new Node(1, 0, 0, 0);
            // The region has one soil layer starting at level 0, with one entry each for
            // thickness, weight and consolidation parameters.
            Region r = new Region { TopLevel = 0, LayerThickness = { 1 }, LayerWeight = { 18 }, LayerParameters = { new LinearConsolidation(5000) } };
            n.Support = new Support(n) { SoilInfo = new SoilSupport { Region = r, Area = 2, Kact = 1000 } };
            s.Mesh.Nodes.Add(n);
            LoadCase lc = new LoadCase("Weight");
            lc.SubLoadCases.Add(new SubLoadCase("Weight"));
            lc.SubLoadCases[0].InsertNodeLoad(0, new NodeLoad(Py: -100));
            s.LoadCases.Add(lc);
            DiamondsModel m = Model("Soil", s);
            // HasSoil turns the soil calculation on for this model. It may iterate at most 10
            // times, with a stress tolerance of 1e-6.
            m.Settings.Soil.HasSoil = true;
            m.Settings.Soil.MaxIterationsForSoil = 10;
            m.Settings.Soil.StressTolerance = 1e-6;
            Assert.True(m.SoilCalculation());
            // The pressure is 100/2 = 50 kN/m². With a modulus of 5000 over the 1 m layer, the
            // settlement is 50·1/5000 = 0.01 m, read back as −0.01.
            Assert.Equal(50, Read(m, "Soil pressure", new NodalReaction())[0][1], 3);
            Assert.Equal(-0.01, Read(m, "Soil settlement", new NodalDisplacement())[0][1], 5);
        }

        [Fact]
        public void OneSidedSupportReleasesUnderUplift()
        {
            // A two-span beam whose end supports only push up: an upward load at the end lifts it off.
            DiamondsLibrary.Structure s = Cantilever.Build(2);
            Node end = s.Mesh.Nodes[2];
            end.Support = new Support(end);
            // Index 1 is the Ty direction checked at the end, and NegativeFixed makes it
            // one-sided.
            end.Support.Update(1, new DiamondsLibrary.Geometry.GeometrySupportCondition { NegativeFixed = true });
            s.LoadCases[0].SubLoadCases[0].InsertNodeLoad(2, new NodeLoad(Py: Cantilever.P));
            DiamondsModel m = Model("Uplift", s);
            Assert.True(m.StaticAnalysis());
            // The end rises by exactly the free cantilever tip deflection under an upward P, so
            // the support carried nothing. The analysis also leaves Ty switched off on the support
            // object.
            Assert.Equal(Cantilever.TipDeflection, Read(m, "NodalDisplacement", new NodalDisplacement())[2][1], 4);
            Assert.False(end.Support.Ty.IsFixed);
        }

        [Fact]
        public void TieRodSwitchesOffUnderCompression()
        {
            // A horizontal bar pushed at its free end: as a tie rod it carries nothing and the end moves freely.
            DiamondsLibrary.Structure s = Cantilever.Build(1);
            Line l = s.Mesh.Lines[0];
            l.Info = new TieRod(l);
            // The tip support is free in x (the first flag is false) and fixed in the other five
            // directions. Tx.Actual = 1000 then acts as an axial spring in x.
            s.Mesh.Nodes[1].Support = new Support(s.Mesh.Nodes[1], false, true, true, true, true, true);
            s.Mesh.Nodes[1].Support.Tx.Actual = 1000;
            s.LoadCases[0].SubLoadCases[0].InsertNodeLoad(1, new NodeLoad(Px: -Cantilever.P));
            DiamondsModel m = Model("TieRod", s);
            Assert.True(m.StaticAnalysis());
            Assert.Equal((byte)CompressionState.Off, ((TieRod)l.Info).Active);
            // With the rod switched off, the push −P goes wholly into the spring, giving u =
            // −P/1000 in column 0.
            Assert.Equal(-Cantilever.P / 1000, Read(m, "NodalDisplacement", new NodalDisplacement())[1][0], 3);
        }

        [Fact]
        public void ErrorsAndCancelReachTheClient()
        {
            DiamondsModel m = Model("Events");
            string error = null;
            m.ErrorGenerated += (msg, trace) => error = msg;
            // Giving list entry 1 the ID 1 makes Initialize fail with a message naming Node IDs.
            m.Model.Mesh.Nodes[1].ID = 1;
            Assert.False(m.Initialize());
            Assert.Contains("Node IDs", error);
            m = Model("Cancel");
            List<string> progress = new List<string>();
            // The handler cancels on the first progress report, so StaticAnalysis stops and
            // returns false. That first report's text starts with the analysis name.
            m.UpdateProgress += info => { progress.Add(info[0].Text); m.Cancelled = true; };
            Assert.False(m.StaticAnalysis());
            Assert.StartsWith("Static analysis", progress[0]);
        }

        [Fact]
        public void DebugSwitchesWriteTextTablesAndReports()
        {
            // These Tools flags are static and shared by every test, so finally resets them even
            // when an assertion fails.
            Tools.ExportAllResultsToTxt = Tools.MakeMeshReport = Tools.MakeNodalDisplacementReport = true;
            try
            {
                DiamondsModel m = Model("Debug");
                Assert.True(m.StaticAnalysis());
                Table t = m.Database.Tables.Find(x => x.Path.Contains("NodalDisplacement"));
                // The text export lies next to the binary table. "bsdt" is cut from the path and
                // "txt" appended, giving "End load.txt".
                Assert.True(File.Exists(t.Path.Substring(0, t.Path.Length - 4) + "txt"));
                // The mesh report counts the cantilever's 9 nodes and 8 lines.
                Assert.Contains("9 nodes, 8 lines", File.ReadAllText(Tools.ReportPath("MeshReport.txt")));
                Assert.Contains("LoadCases End load", File.ReadAllText(Tools.ReportPath("displacements.txt")));
            }
            finally
            {
                Tools.ExportAllResultsToTxt = Tools.MakeMeshReport = Tools.MakeNodalDisplacementReport = false;
            }
        }
    
        [Fact]
        public void BlockedFictitiousConnectionJoinsTheHalvesWithoutMass()
        {
            DiamondsLibrary.Structure s = Cantilever.Build();
            // Appending node 10 at L/2 keeps the tip at list index 8, which the displacement read
            // below depends on.
            Node mid = new Node(10, Cantilever.L / 2, 0, 0);
            s.Mesh.Nodes.Add(mid);
            // Line index 4 now starts at the new node. The beam is split there, and only the
            // fictitious line joins Nodes[4] to it.
            s.Mesh.Lines[4].Node1 = mid;
            Line fc = new Line(9, s.Mesh.Nodes[4], mid);
            FictitiousConnection info = new FictitiousConnection(fc);
            // Blocking both directions of all six degrees of freedom makes the joint rigid. Tip
            // deflection and first frequency must then equal those of the unsplit cantilever, and
            // the unchanged frequency shows the joint adds no mass.
            foreach (FictitiousConnection.FictitiousConnectionDOF d in new[] { info.Kx, info.Ky, info.Kz, info.KRx, info.KRy, info.KRz })
                d.BlockedPositive = d.BlockedNegative = true;
            fc.Info = info;
            s.Mesh.Lines.Add(fc);
            DiamondsModel m = Model("Fictitious", s);
            Assert.True(m.StaticAnalysis());
            Assert.Equal(-Cantilever.TipDeflection, Read(m, "NodalDisplacement", new NodalDisplacement())[8][1], 4);
            Assert.True(m.ModalAnalysis());
            Assert.Equal(Cantilever.FirstFrequency, Read(m, "ModalInfo", new ModalInfo())[0][0], 1);
        }

        [Fact]
        public void FictitiousConnectionStiffnessFollowsTheLastDisplacement()
        {
            // Axial curve with slope 100 up to 1 and 50 beyond: the secant at 2 is 75.
            FictitiousConnection fc = new FictitiousConnection(null);
            // The curve has slope 100 up to 1 and slope 50 beyond, and blocking is switched off so
            // that the curve is used. The displacement 2 passed along x yields the secant 150/2 =
            // 75 at entry [3, 3] of Stiffness().
            fc.Kx.MultLin = new MultiLinear(new Vector2(-2, -150), new Vector2(-1, -100), new Vector2(0, 0), new Vector2(1, 100), new Vector2(2, 150));
            fc.Kx.BlockedPositive = fc.Kx.BlockedNegative = false;
            bool stab;
            fc.DetermineStiffness(2, 0, 0, 0, 0, 0, out stab);
            Assert.Equal(75, fc.Stiffness()[3, 3], 6);
        }
    
        [Fact]
        public void UniformWarmingLengthensTheCantileverAndAddScalesTheThermalLoads()
        {
            DiamondsLibrary.Structure s = Cantilever.Build();
            SubLoadCase warm = s.LoadCases[0].SubLoadCases[0];
            // The end load is removed, so only the uniform temperature rise of 20 on all eight
            // lines acts.
            warm.NodalLoads.Clear();
            for (int i = 0; i < 8; i++) warm.InsertLineLoad(i, new LineLoad { DTempX1 = 20, DTempX2 = 20 });
            DiamondsModel m = Model("Thermal", s);
            Assert.True(m.StaticAnalysis());
            // A free cantilever lengthens by α·ΔT·L with α = 1.2e-5. This shows up as the tip's x
            // displacement in column 0.
            Assert.Equal(1.2e-5 * 20 * Cantilever.L, Read(m, "NodalDisplacement", new NodalDisplacement())[8][0], 6);
            double single = warm.ThermalLineLoadVector(s.Mesh)[51];
            SubLoadCase twice = new SubLoadCase("Twice");
            // Add copies the loads of warm into twice, scaled by 2, so entry 51 of the thermal
            // load vector doubles. The NotEqual check rules out a trivially zero entry.
            twice.Add(warm, 2);
            Assert.NotEqual(0, single);
            Assert.Equal(2 * single, twice.ThermalLineLoadVector(s.Mesh)[51], 6);
        }
    
        [Fact]
        public void SecondOrderAmplifiesTheTipDeflection()
        {
            // Axial compression N = 1000 kN with the end load P: tip deflection PL^3/3EIu times 3(tan u - u)/u^3, u = L sqrt(N/EIu).
            DiamondsLibrary.Structure s = Cantilever.Build();
            // Setting Px = −1000 on the tip load adds an axial compression N = 1000 next to the
            // vertical end load.
            s.LoadCases[0].SubLoadCases[0].NodalLoads[8].Px = -1000;
            DiamondsModel m = Model("SecondOrder", s);
            m.Settings.CalcType = DiamondsLibrary.CalculationType.SecondOrder;
            // SecondOrderPrecision is tightened to 1e-8 so the amplified deflection meets the
            // three-decimal check.
            m.Settings.SecondOrderPrecision = 1e-8;
            Assert.True(m.StaticAnalysis());
            double u = Cantilever.L * Math.Sqrt(1000 / Cantilever.EIu);
            Assert.Equal(-Cantilever.TipDeflection * 3 * (Math.Tan(u) - u) / (u * u * u), Read(m, "NodalDisplacement", new NodalDisplacement())[8][1], 3);
        }

        [Fact]
        public void PlateStripOfTrianglesBendsLikeABeam()
        {
            // A horizontal strip 4 m x 0.5 m, 0.2 m thick, fixed along x = 0, loaded down at its far edge.
            DiamondsLibrary.Structure s = new DiamondsLibrary.Structure();
            Material concrete = new Material("C30", 30000, 15000, 2.5);
            SectionPlate plate = new SectionPlate(200);
            // Node ID 2i+j+1 sits at x = 0.5i and z = 0.5j. List index 2i is on the edge z = 0,
            // index 2i+1 is on z = 0.5, and indices 16 and 17 form the far edge at x = 4.
            for (int i = 0; i <= 8; i++)
                for (int j = 0; j < 2; j++)
                    s.Mesh.Nodes.Add(new Node(2 * i + j + 1, 0.5 * i, 0, 0.5 * j));
            for (int i = 0; i < 8; i++)
            {
                // Each 0.5 m square a–b–c–d is split along its diagonal a–c into two triangles,
                // giving 16 triangles in all.
                Node a = s.Mesh.Nodes[2 * i], b = s.Mesh.Nodes[2 * i + 2], c = s.Mesh.Nodes[2 * i + 3], d = s.Mesh.Nodes[2 * i + 1];
                s.Mesh.Triangles.Add(new Triangle(2 * i + 1, a, b, c) { Material = concrete, Section = plate });
                s.Mesh.Triangles.Add(new Triangle(2 * i + 2, a, c, d) { Material = concrete, Section = plate });
            }
            for (int j = 0; j < 2; j++)
                s.Mesh.Nodes[j].Support = new Support(s.Mesh.Nodes[j], true, true, true, true, true, true);
            LoadCase lc = new LoadCase("Edge");
            lc.SubLoadCases.Add(new SubLoadCase("Edge"));
            lc.SubLoadCases[0].InsertNodeLoad(16, new NodeLoad(Py: -5));
            lc.SubLoadCases[0].InsertNodeLoad(17, new NodeLoad(Py: -5));
            s.LoadCases.Add(lc);
            DiamondsModel m = Model("Plate", s);
            Assert.True(m.StaticAnalysis());
            // This is P·L³/(3·E·I) with P = 10 (two loads of 5), L = 4 (L³ = 64), E = 30e6 and I =
            // 0.5·0.2³/12. That gives 640/30000 ≈ 0.0213 m, and the plate result must land within
            // ±10% of it.
            double beam = 10 * 64 / (3 * 30e6 * 0.5 * 0.008 / 12);
            double tip = -Read(m, "NodalDisplacement", new NodalDisplacement())[16][1];
            Assert.InRange(tip, 0.9 * beam, 1.1 * beam);
            TableDataObject[] forces = Read(m, "TriangleInternalForces", new TriangleInternalForces());
            TableDataObject[] stress = Read(m, "TriangleStress", new TriangleStress());
            Assert.Equal(16, stress.Length);
            // The stress is 6·m/t² with t² = 0.2² = 0.04, divided by 1000 to change units. Column
            // 3 must be the negative of column 0.
            Assert.Equal(6 * forces[0][3] / 0.04 / 1000, stress[0][0], 2);
            Assert.Equal(-stress[0][0], stress[0][3], 2);
        }
    
        [Fact]
        public void MultilinearSupportSettlesWhereItsCurveCarriesTheLoad()
        {
            // A node on a spring of 1000 kN/m up to 10 mm and 100 kN/m beyond: 20 kN down settles 110 mm.
            DiamondsLibrary.Structure s = new DiamondsLibrary.Structure();
            Node n = new Node(1, 0, 0, 0);
            n.Support = new Support(n);
            // The slope is 10/0.01 = 1000 up to 10 mm, then (109 − 10)/0.99 = 100. A 20 kN load
            // therefore settles 0.01 + 10/100 = 0.11 m, while the reaction still equals the load.
            MultiLinear curve = new MultiLinear(new Vector2(-1, -109), new Vector2(-0.01, -10), new Vector2(0, 0), new Vector2(0.01, 10), new Vector2(1, 109));
            n.Support.Update(1, new DiamondsLibrary.Geometry.GeometrySupportCondition { MLFunction = curve });
            s.Mesh.Nodes.Add(n);
            LoadCase lc = new LoadCase("Weight");
            lc.SubLoadCases.Add(new SubLoadCase("Weight"));
            lc.SubLoadCases[0].InsertNodeLoad(0, new NodeLoad(Py: -20));
            s.LoadCases.Add(lc);
            DiamondsModel m = Model("Multilinear", s);
            // The nonlinear support is solved by iteration, and up to 50 rounds are allowed.
            m.Settings.MaxIterations = 50;
            Assert.True(m.StaticAnalysis());
            Assert.Equal(-0.11, Read(m, "NodalDisplacement", new NodalDisplacement())[0][1], 3);
            Assert.Equal(20, Read(m, "NodalReaction", new NodalReaction())[0][1], 1);
        }
    }
}
