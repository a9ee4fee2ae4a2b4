/*
 * Keeps an ordered list of finite-element problems, each shown as a check panel in the left list,
 * and plots the selected problem's mesh beside it. Problems come in through the constructor or
 * AddProblem and leave through RemoveProblem. Every such change runs OrderPanels, which renumbers
 * and stacks the panels and re-derives the main state from their statuses. Selecting a panel calls
 * ChangeCurrentProblem, which sets the problem that painting, clicks and the meshing menu act on.
 * StartCalculation solves the problems in list order on a background worker, and
 * CalculationFinished sets the final state from the panel statuses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BSThermics.FEM2D;
using BSThermics.FEM2D.Components.Body;
using BSThermics.Tools;
using GalreTia.Math.LinAlg;
using ThermalUtility.ImportTools.CommonControls;
using ThermalUtility.Languages;

namespace ThermalUtility.ImportTools.CustomProblems
{
    /// <summary>
    /// Frame of the main window for the custom finite-element problems: the list of problems, one
    /// FemDataControl each, beside a plot of the selected section's mesh, and a hidden menu with
    /// the meshing options (Ctrl+Shift+M).
    /// </summary>
    public class CustomFrame : UserControl
    {
        /// <summary>
        /// Fill colours of the meshing regions, picked by region index modulo five, so a sixth
        /// region (index 5) reuses LightSteelBlue.
        /// </summary>
        private static readonly Color[] RegionColors = { Color.LightSteelBlue, Color.BurlyWood, Color.LightGreen, Color.Khaki, Color.Plum };

        /// <summary>
        /// List order is display order: OrderPanels keeps each problem's index and drag-drop index
        /// equal to its position here.
        /// </summary>
        private readonly List<FemDataControl> _Problems = new List<FemDataControl>();
        /// <summary>
        /// The problem being plotted and meshed. It is null when nothing is selected or the
        /// selected problem was removed, and the paint, click and mesh handlers check for that.
        /// </summary>
        private FemDataControl _CurrentProblem;
        private MainState _CurrentState = MainState.ReadyToCalculate;
        private readonly BackgroundWorker _CalculationWorker = new BackgroundWorker();
        /// <summary>
        /// _InfoPoint is the screen point of the last click, where Paint draws the info box.
        /// </summary>
        private readonly InfoBox _InfoBox = new InfoBox();
        private Point _InfoPoint;

        private GroupBox gbList;
        private Panel pListOfSections;
        private PictureBox pbSection;
        private GroupBox gbMeshingOptions;
        private NumericBox nbMaxSideLength;
        private NumericBox nbMinSideLength;
        private Button btnMesh;
        private CheckBox cbBSTFile;

        /// <summary>
        /// Opens each problem file while a small window shows the loading progress; the main
        /// window closes it. When files were given but none could be read, the state is OpenError.
        /// </summary>
        public CustomFrame(string[] ImportFiles)
        {
            // Must run before the loop, since CreateProblem parents panels to pListOfSections and
            // reads cbBSTFile.
            InitializeComponent();
            Progress = new Form
            {
                Text = LangThermalUtility.txtLoadingSections,
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                StartPosition = FormStartPosition.CenterScreen,
                ClientSize = new Size(300, 24),
                ShowInTaskbar = false
            };
            ProgressBar bar = new ProgressBar { Dock = DockStyle.Fill, Parent = Progress };
            // The window is shown only when there are files to load.
            if (ImportFiles.Length > 0) Progress.Show();
            foreach (string file in ImportFiles)
            {
                // Problems that did not initialize are kept here as well; AddProblem instead
                // discards them.
                _Problems.Add(CreateProblem(file));
                // Percent done against the bar's default 0 to 100 range: with three files it reads
                // 33, then 66, then 100.
                bar.Value = 100 * _Problems.Count / ImportFiles.Length;
                // Repaints at once, because the loop holds the UI thread and no paint messages are
                // handled meanwhile.
                Progress.Refresh();
            }
            OrderPanels();
            // Runs after OrderPanels, so OpenError overrides the state derived there. No outside
            // handler can be attached during construction, so callers read CurrentState instead.
            if (ImportFiles.Length > 0 && !_Problems.Any(p => p.Initialized))
                UpdateState(MainState.OpenError);
            // Selects the first problem; with no files the index is out of range and nothing is
            // selected.
            ChangeCurrentProblem(0);
            // Needed because CancelAsync, called in AskCalulationTermination, throws when the
            // worker does not support cancellation.
            _CalculationWorker.WorkerSupportsCancellation = true;
            _CalculationWorker.DoWork += new DoWorkEventHandler(RunCalculation);
            _CalculationWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(CalculationFinished);
        }

        public event EventHandler<StatusChangedArgs> StateChanged;

        public MainState CurrentState
        {
            get { return _CurrentState; }
        }

        public int Count
        {
            get { return _Problems.Count; }
        }

        /// <summary>The loading window shown while the problems are opened.</summary>
        public Form Progress { get; private set; }

        /// <summary>
        /// Builds a problem and its panel in the section list without adding it to _Problems. The
        /// index given is the position the problem takes when appended, and OrderPanels renumbers
        /// it later.
        /// </summary>
        private FemDataControl CreateProblem(string file)
        {
            FemDataControl problem = new FemDataControl(file, _Problems.Count);
            problem.CheckPanel.Parent = pListOfSections;
            problem.CheckPanel.Left = 0;
            // Two pixels narrower than the list and anchored to stretch with it.
            problem.CheckPanel.Width = pListOfSections.Width - 2;
            problem.CheckPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            problem.CheckPanel.Title = problem.Name;
            problem.CheckPanel.DragDropInfo.AllowConversion = true;
            problem.CheckPanel.DragDropInfo.Method = CalculationMethod.StationaryTemperatures;
            problem.CheckPanel.DragDropInfo.SourceFilePath = file;
            // Clicking a panel selects its problem by index, which is why indices must track list
            // positions.
            problem.PanelSelected += new SelectionNotifier(ChangeCurrentProblem);
            // New problems take the current BST setting; cbBSTFile_CheckedChanged updates those
            // already loaded.
            problem.GenerateBSTFile = cbBSTFile.Checked;
            return problem;
        }

        private void UpdateState(MainState newState)
        {
            if (newState != _CurrentState)
            {
                _CurrentState = newState;
                if (StateChanged != null) StateChanged(this, new StatusChangedArgs(newState));
            }
        }

        /// <summary>
        /// Stacks the panels, renumbers the problems and sets the state: a problem with a warning
        /// cannot be calculated, an empty list has nothing left to calculate.
        /// </summary>
        private void OrderPanels()
        {
            // Each panel sits below the previous one: with heights 40 and 50 the tops are 0 and
            // 40.
            int top = 0;
            for (int i = 0; i < _Problems.Count; i++)
            {
                _Problems[i].SetNewIndex(i);
                _Problems[i].CheckPanel.DragDropInfo.Index = i;
                _Problems[i].CheckPanel.Top = top;
                top += _Problems[i].CheckPanel.Height;
            }
            // The order matters: an empty list wins over warnings, and any warning wins over
            // ready, so one bad problem marks the whole set CalculationFailed. After any change
            // this also replaces an earlier AllSetsCalculated.
            if (_Problems.Count == 0) UpdateState(MainState.AllSetsCalculated);
            else if (_Problems.Any(p => p.CheckPanel.CurrentStatus == Status.Warning)) UpdateState(MainState.CalculationFailed);
            else UpdateState(MainState.ReadyToCalculate);
        }

        /// <summary>
        /// Deactivates and restacks every panel, then activates the chosen one and loads its mesh
        /// sizes into the hidden menu.
        /// </summary>
        private void ChangeCurrentProblem(int Index)
        {
            int top = 0;
            foreach (FemDataControl problem in _Problems)
            {
                problem.CheckPanel.Active = false;
                problem.CheckPanel.Top = top;
                top += problem.CheckPanel.Height;
            }
            // An invalid index keeps the previous selection, but the info box is still cleared and
            // the plot repainted.
            if (Index >= 0 && Index < _Problems.Count)
            {
                _CurrentProblem = _Problems[Index];
                _CurrentProblem.CheckPanel.Active = true;
                nbMaxSideLength.Value = (float)_CurrentProblem.MaxSideLength;
                nbMinSideLength.Value = (float)_CurrentProblem.MinSideLength;
            }
            _InfoBox.Clear();
            pbSection.Invalidate();
        }

        /// <summary>Fits every problem's section into the plot area.</summary>
        public void CenterPlots()
        {
            foreach (FemDataControl problem in _Problems)
                problem.CalculateDrawingLimits(pbSection.Width, pbSection.Height);
            pbSection.Invalidate();
        }

        /// <summary>
        /// Returns false and leaves the list unchanged when reading throws or the problem does not
        /// initialize. On success the new problem is fitted to the plot and appended, but it is not
        /// selected.
        /// </summary>
        public bool AddProblem(string ImportFile)
        {
            FemDataControl problem;
            try
            {
                problem = CreateProblem(ImportFile);
            }
            catch
            {
                return false;
            }
            if (!problem.Initialized)
            {
                // CreateProblem already put the panel into the section list, so the panel is
                // disposed to take it out again.
                problem.CheckPanel.Dispose();
                return false;
            }
            _Problems.Add(problem);
            problem.CalculateDrawingLimits(pbSection.Width, pbSection.Height);
            OrderPanels();
            Refresh();
            return true;
        }

        public void RemoveProblem(int Index)
        {
            if (Index >= 0 && Index < _Problems.Count)
            {
                // Clearing the selection stops the plot from drawing the removed problem; the
                // meshing values shown stay as they were.
                if (_CurrentProblem == _Problems[Index]) _CurrentProblem = null;
                _Problems[Index].CheckPanel.Dispose();
                _Problems.RemoveAt(Index);
                // Renumbers the remaining problems, so each one after Index moves down by one.
                OrderPanels();
                Refresh();
            }
        }

        #region Calculation
        /// <summary>
        /// Does nothing while a run is active; otherwise the state switches to Calculating before
        /// the worker starts.
        /// </summary>
        public void StartCalculation()
        {
            if (!_CalculationWorker.IsBusy)
            {
                UpdateState(MainState.Calculating);
                _CalculationWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// CancelAsync only raises a flag that RunCalculation checks between problems, so the
        /// request is also passed to every problem to reach the one being solved.
        /// </summary>
        public void AskCalulationTermination()
        {
            if (_CalculationWorker.IsBusy) _CalculationWorker.CancelAsync();
            _Problems.ForEach(p => p.AskCalculationTermination());
        }

        /// <summary>
        /// Runs on the worker thread and solves the problems one at a time in list order.
        /// </summary>
        private void RunCalculation(object sender, DoWorkEventArgs e)
        {
            // Iterates a copy, so a change to _Problems during the run does not break this
            // enumeration.
            foreach (FemDataControl problem in _Problems.ToList())
            {
                // A cancelled run leaves the remaining problems unsolved. e.Cancel is not set, so
                // the completion handler cannot tell a cancelled run from a normal end.
                if (_CalculationWorker.CancellationPending) break;
                _Problems.ForEach(p => p.CheckPanel.Active = false);
                problem.SolveAssignedProblems();
            }
        }

        /// <summary>
        /// The worker's result, error and cancel flag are not read; only the panel statuses decide,
        /// and an empty list counts as all calculated.
        /// </summary>
        private void CalculationFinished(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_Problems.All(p => p.CheckPanel.CurrentStatus == Status.Calculated))
                UpdateState(MainState.AllSetsCalculated);
            else
                UpdateState(MainState.CalculationFailed);
        }
        #endregion

        #region Hidden menu
        public void SwitchHidenMenu()
        {
            gbMeshingOptions.Visible = !gbMeshingOptions.Visible;
        }

        /// <summary>Meshes the selected problem again with the options of the hidden menu.</summary>
        private void btnMesh_Click(object sender, EventArgs e)
        {
            // Ignored while the worker runs, so a mesh is not regenerated during a solution.
            if (_CurrentProblem == null || !_CurrentProblem.Initialized || _CalculationWorker.IsBusy) return;
            _CurrentProblem.MaxSideLength = nbMaxSideLength.Value;
            _CurrentProblem.MinSideLength = nbMinSideLength.Value;
            _CurrentProblem.RegenerateMesh();
            _CurrentProblem.CalculateDrawingLimits(pbSection.Width, pbSection.Height);
            // Re-derives the state from the panel statuses after remeshing.
            OrderPanels();
            pbSection.Invalidate();
        }

        private void cbBSTFile_CheckedChanged(object sender, EventArgs e)
        {
            _Problems.ForEach(p => p.GenerateBSTFile = cbBSTFile.Checked);
        }
        #endregion

        #region Section plot
        /// <summary>
        /// Fills each element in its region's colour with a gray edge, then draws black outlines of
        /// regions and holes, then the info box on top.
        /// </summary>
        private void pbSection_Paint(object sender, PaintEventArgs e)
        {
            if (_CurrentProblem == null) return;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            ImportViewOptions view = _CurrentProblem.View;
            foreach (FemElement element in _CurrentProblem.Elements)
            {
                // Element nodes are indices into the problem's node list, mapped to screen points
                // through the problem's view.
                Point[] corners = element.Nodes.Select(n => view.getScreenCoordinates(_CurrentProblem.Nodes[n])).ToArray();
                int region = _CurrentProblem.MeshingRegions.IndexOf(element.Region);
                using (Brush brush = new SolidBrush(RegionColors[region % RegionColors.Length]))
                    e.Graphics.FillPolygon(brush, corners);
                e.Graphics.DrawPolygon(Pens.Gray, corners);
            }
            foreach (SectionRegion region in _CurrentProblem.MeshingRegions.Concat(_CurrentProblem.Holes))
            {
                // Outlines with fewer than two vertices are skipped.
                if (region.Polygon.Count > 1)
                    e.Graphics.DrawPolygon(Pens.Black, region.Polygon.Select(v => view.getScreenCoordinates(v)).ToArray());
            }
            _InfoBox.Plot(e.Graphics, _InfoPoint);
        }

        /// <summary>
        /// Shows the material of the clicked region, a hole, or outside the section the fire of
        /// the first boundary condition.
        /// </summary>
        private void pbSection_MouseClick(object sender, MouseEventArgs e)
        {
            if (_CurrentProblem == null) return;
            _InfoBox.Clear();
            Vector2 p = _CurrentProblem.View.getModelCoordinates(e.Location);
            // Holes are tested first, so a click in a hole that lies inside a region reports the
            // hole. Where regions overlap, the first region in the list wins.
            SectionRegion hole = _CurrentProblem.Holes.FirstOrDefault(h => h.Contains(p.X, p.Y));
            SectionRegion region = _CurrentProblem.MeshingRegions.FirstOrDefault(r => r.Contains(p.X, p.Y));
            if (hole != null)
            {
                _InfoBox.Title = LangThermalUtility.txtHole;
            }
            else if (region != null)
            {
                _InfoBox.Title = String.Format("{0}: {1}", LangThermalUtility.txtMaterial, region.Name);
                _InfoBox.C = region.Material.c;
                _InfoBox.K = region.Material.k;
                _InfoBox.Density = region.Material.Density;
                _InfoBox.Emissivity = region.Material.Emissivity;
            }
            else if (_CurrentProblem.BoundaryConditions.Count > 0)
            {
                _InfoBox.Title = LangThermalUtility.txtFireZone;
                _InfoBox.T = _CurrentProblem.BoundaryConditions[0].Temperature;
            }
            _InfoBox.SelectedPoint = p;
            _InfoBox.Show = _InfoBox.Title != null;
            _InfoPoint = e.Location;
            pbSection.Invalidate();
        }
        #endregion

        #region Component layout
        /// <summary>
        /// Docked controls are laid out from the last-added one back, so gbList takes the left 300
        /// pixels before pbSection fills the rest. Inside gbList, gbMeshingOptions docks to the
        /// bottom before the section list fills what is left. Resizing the plot refits every
        /// section through CenterPlots.
        /// </summary>
        private void InitializeComponent()
        {
            gbList = new GroupBox();
            pListOfSections = new Panel();
            pbSection = new PictureBox();
            gbMeshingOptions = new GroupBox();
            nbMaxSideLength = new NumericBox(1, 0);
            nbMinSideLength = new NumericBox(1, 0);
            btnMesh = new Button();
            cbBSTFile = new CheckBox();
            SuspendLayout();

            gbList.Dock = DockStyle.Left;
            gbList.Width = 300;
            gbList.Padding = new Padding(5, 5, 6, 6);
            gbList.Text = LangThermalUtility.txtImportedSections;
            gbList.Controls.Add(pListOfSections);
            gbList.Controls.Add(gbMeshingOptions);

            pListOfSections.Dock = DockStyle.Fill;
            pListOfSections.AutoScroll = true;
            pListOfSections.BackColor = SystemColors.Window;
            pListOfSections.BorderStyle = BorderStyle.FixedSingle;

            gbMeshingOptions.Dock = DockStyle.Bottom;
            gbMeshingOptions.Height = 105;
            gbMeshingOptions.Text = LangThermalUtility.txtMeshingOptions;
            gbMeshingOptions.Visible = false;
            Label lblMax = new Label { Text = LangThermalUtility.txtMaxSideLength, Left = 8, Top = 20, Width = 180 };
            Label lblMin = new Label { Text = LangThermalUtility.txtMinSideLength, Left = 8, Top = 46, Width = 180 };
            nbMaxSideLength.SetBounds(195, 18, 80, 20);
            nbMinSideLength.SetBounds(195, 44, 80, 20);
            nbMaxSideLength.DecimalPlaces = nbMinSideLength.DecimalPlaces = 1;
            nbMaxSideLength.Minimum = nbMinSideLength.Minimum = 0.1f;
            btnMesh.SetBounds(195, 72, 80, 25);
            btnMesh.Text = LangThermalUtility.txtMesh;
            btnMesh.Click += new EventHandler(btnMesh_Click);
            cbBSTFile.SetBounds(8, 74, 120, 20);
            cbBSTFile.Text = "BST";
            cbBSTFile.CheckedChanged += new EventHandler(cbBSTFile_CheckedChanged);
            gbMeshingOptions.Controls.AddRange(new Control[] { lblMax, lblMin, nbMaxSideLength, nbMinSideLength, btnMesh, cbBSTFile });

            pbSection.Dock = DockStyle.Fill;
            pbSection.BackColor = Color.White;
            pbSection.BorderStyle = BorderStyle.FixedSingle;
            pbSection.Paint += new PaintEventHandler(pbSection_Paint);
            pbSection.MouseClick += new MouseEventHandler(pbSection_MouseClick);
            pbSection.SizeChanged += (s, e) => CenterPlots();

            Controls.Add(pbSection);
            Controls.Add(gbList);
            Name = "CustomFrame";
            Size = new Size(770, 520);
            ResumeLayout(false);
        }
        #endregion
    }
}
