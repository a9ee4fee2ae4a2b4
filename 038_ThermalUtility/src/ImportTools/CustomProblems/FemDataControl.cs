/*
 * Wraps one imported thermal FEM problem set: the base store reads the import file, and this class
 * adds a status panel, validation and solving. The constructor checks material properties of the
 * meshing regions and each boundary condition, reporting the first failing item on the CheckPanel.
 * It regenerates the mesh only when no warning was raised. SolveAssignedProblems then runs one
 * unsteady non-linear solve per boundary condition and writes each result to the export file at
 * the same index. CalculateDrawingLimits fills the shared ImportViewOptions so the geometry fits a
 * drawing area. AskCalculationTermination stops a running solve through the solver's flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using BSBasicTools.Materials.Calculation;
using BSThermics.FEM2D;
using BSThermics.FEM2D.Core;
using BSThermics.FEM2D.TDM;
using BSThermics.FEM2D.Components.Boundary;
using BSThermics.FEM2D.Components.Body;
using BSThermics.FEM2D.Components.Exchange;
using BSThermics.FEM2D.Components.Exchange.Model;
using BSThermics.Tools;

using GalreTia.Math.LinAlg;
using GalreTia.Math.Mesh;
using GalreTia.Math.Mesh.Entities;

using ThermalUtility.ImportTools.CommonTools;
using ThermalUtility.ImportTools.CommonControls;
using ThermalUtility.Languages;

namespace ThermalUtility.ImportTools.CustomProblems
{
    internal class FemDataControl : FemDataStore
    {
        private String _ImportFile;
        /// <summary>
        /// View transform shared with drawing code. It is filled by CalculateDrawingLimits.
        /// </summary>
        public ImportViewOptions View;

        public FemDataControl(String ImportFile, int Index)
            : base(ImportFile)
        {
            this.View = new ImportViewOptions();

            this.CheckPanel = new CheckPanel();
            this.CheckPanel.PanelSelected += new EventHandler(CheckPanelSelected);

            // Progress from the base store's main operation is shown on this item's panel.
            this.MainOperationNotification += new OperationNotifier(this.CheckPanel.PublishProgress);

            this.StatusChanged += new StatusNotifier(this.UpdateStatus);

            this.Index = Index;

            // Initialization
            if (this.Initialized)
            {
                #region SectionChecking
                // Section Checking
                List<String> missingProperties;
                // Only the first region with missing properties is reported, because the loop
                // breaks after building its message. Density or emissivity equal to 0 counts as
                // missing.
                foreach (SectionRegion region in this.MeshingRegions)
                {
                    missingProperties = new List<String>();
                    if (region.Material.c == null) missingProperties.Add(String.Format(" > {0}", LangThermalUtility.txtHeatCapacityWarning));
                    if (region.Material.k == null) missingProperties.Add(String.Format(" > {0}", LangThermalUtility.txtConductivityWarning));
                    if (region.Material.Density == 0) missingProperties.Add(String.Format(" > {0}", LangThermalUtility.txtDensityWarning));
                    if (region.Material.Emissivity == 0) missingProperties.Add(String.Format(" > {0}", LangThermalUtility.txtEmissivityWarning));
                    if (missingProperties.Count > 0)
                    {
                        UpdateStatus(Status.Warning);
                        this.CheckPanel.WarningMessage = LangThermalUtility.txtMissingProperties;
                        foreach (String propertyMessage in missingProperties)
                        {
                            this.CheckPanel.WarningMessage += Environment.NewLine + propertyMessage;
                        }
                        break;
                    }
                }
                #endregion
                #region BoundaryConditionChecking
                // Boundary Condition Checking
                if (this.BoundaryConditions.Count == 0)
                {
                    UpdateStatus(Status.Warning);
                    // If any region warning was set earlier, this assignment replaces its text.
                    this.CheckPanel.WarningMessage = "No boundary conditions loaded!";
                }

                for (int i = 0; i < this.BoundaryConditions.Count; i++)
                {
                    // A boundary condition without a fire function gets an empty sub-check title.
                    // It is still listed, so sub-check i matches boundary condition i.
                    String text = this.BoundaryConditions[i].Temperature != null ? this.BoundaryConditions[i].Temperature.Name : "";
                    this.CheckPanel.LoadSubCheck(text, Status.Ready);
                }

                List<String> missingProperties2;
                for (int i = 0; i < this.BoundaryConditions.Count; i++)
                {
                    missingProperties2 = new List<String>();

                    // A fire function is also flagged when its range does not start at 0 or has no
                    // finite upper limit (Xmax equal to Double.MaxValue).
                    if (this.BoundaryConditions[i].Temperature == null) missingProperties2.Add(String.Format(" > {0}", LangThermalUtility.txtFireFunctionWarning));
                    else if (this.BoundaryConditions[i].Temperature.Xmin != 0 || this.BoundaryConditions[i].Temperature.Xmax == Double.MaxValue) missingProperties2.Add(String.Format(" > {0}", LangThermalUtility.txtFireFunctionLimitsWarning));
                    if (Double.IsNaN(this.BoundaryConditions[i].ConvectionCoefficient) || this.BoundaryConditions[i].ConvectionCoefficient < 0) missingProperties2.Add(String.Format(" > {0}", LangThermalUtility.txtConvectionCoefficientWarning));
                    if (Double.IsNaN(this.BoundaryConditions[i].ExternalEmissivity) || this.BoundaryConditions[i].ExternalEmissivity < 0 || this.BoundaryConditions[i].ExternalEmissivity > 1) missingProperties2.Add(String.Format(" > {0}", LangThermalUtility.txtExternalEmissivityWarning));
                    // ExportFiles is indexed in parallel with BoundaryConditions. Only the export
                    // folder has to exist, not the file itself.
                    if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(this.ExportFiles[i]))) missingProperties2.Add(String.Format(" > {0}", LangThermalUtility.txtExportFileNotFound));

                    if (missingProperties2.Count > 0)
                    {
                        UpdateStatus(Status.Warning);
                        this.CheckPanel.SetSubStatus(Status.Warning, i);
                        // Only the first failing boundary condition is marked and described. Its
                        // message replaces any earlier warning text.
                        this.CheckPanel.WarningMessage = LangThermalUtility.txtMissingPropertiesBoundary;
                        foreach (String propertyMessage in missingProperties2)
                        {
                            this.CheckPanel.WarningMessage += Environment.NewLine + propertyMessage;
                        }
                        break;
                    }
                }
                #endregion
                #region FEM_Model_Creation
                // Any warning above leaves the status off None, so no mesh is generated for a
                // problem that failed validation.
                if (this.CheckPanel.CurrentStatus == Status.None) this.RegenerateMesh();
                #endregion
            }
            else
            {
                UpdateStatus(Status.Warning, LangThermalUtility.txtInitializationFailed);
                // The extra tag is appended to the message set by the UpdateStatus call just
                // above.
                if (this.SutFileFailed) this.CheckPanel.WarningMessage += string.Format(" <{0}>", LangThermalUtility.txtSutFileFailed);
            }
            _ImportFile = ImportFile;
        }

        public int Index { get; set; }

        public void SetNewIndex(int newIndex)
        {
            this.Index = newIndex;
        }

        public String ImportFile
        {
            get { return _ImportFile; }
        }

        /// <summary>
        /// Fits the bounding box of the planar graph vertices into 80% of the drawing area and
        /// centres it. For a 2 × 1 box in a 500 × 400 area, Scale = 0.8 × min(250, 400) = 200,
        /// Origen.X = 0.5 × (500 − 400) = 50, and Origen.Y = 400 − 100 = 300. With no vertices,
        /// View is left unchanged.
        /// </summary>
        public void CalculateDrawingLimits(int Width, int Height)
        {
            if (this.Mesher.PlanarGraph.Vertices.Count > 0)
            {
                // The box is seeded from the first vertex, not from zero, so it fits geometry that
                // lies entirely away from the origin.
                this.View.urCorner.X = (float)this.Mesher.PlanarGraph.Vertices[0].X;
                this.View.urCorner.Y = (float)this.Mesher.PlanarGraph.Vertices[0].Y;
                this.View.llCorner = this.View.urCorner;
                foreach (Vertex item in this.Mesher.PlanarGraph.Vertices)
                {
                    this.View.urCorner.X = Math.Max(this.View.urCorner.X, (float)item.X);
                    this.View.urCorner.Y = Math.Max(this.View.urCorner.Y, (float)item.Y);
                    this.View.llCorner.X = Math.Min(this.View.llCorner.X, (float)item.X);
                    this.View.llCorner.Y = Math.Min(this.View.llCorner.Y, (float)item.Y);
                }
                this.View.Scale = (float)(0.8 * Math.Min(Width / (this.View.urCorner.X - this.View.llCorner.X), Height / (this.View.urCorner.Y - this.View.llCorner.Y)));
                this.View.Origen.X = (int)(0.5 * (Width - this.View.Scale * (this.View.urCorner.X - this.View.llCorner.X)));
                // Screen Y grows downward, so Origen.Y is the screen row of the box's lower edge.
                // It is measured up from the bottom of the area.
                this.View.Origen.Y = Height - (int)(0.5 * (Height - this.View.Scale * (this.View.urCorner.Y - this.View.llCorner.Y)));
            }
        }

        public CheckPanel CheckPanel { get; set; }

        #region PanelStatus
        /// <summary>
        /// Omitting Message clears any previous message on the panel.
        /// </summary>
        public void UpdateStatus(Status Status, String Message = "")
        {
            this.CheckPanel.CurrentStatus = Status;
            this.CheckPanel.CurrentMessage = Message;
        }
        // Selection
        private event SelectionNotifier _PanelSelected;
        public event SelectionNotifier PanelSelected
        {
            add { _PanelSelected += value; }
            remove { _PanelSelected -= value; }
        }
        /// <summary>
        /// Re-raises the panel's click as this item's Index, so listeners can tell which loaded
        /// problem was selected.
        /// </summary>
        private void CheckPanelSelected(object sender, EventArgs e)
        {
            if (_PanelSelected != null) _PanelSelected(this.Index);
        }
        #endregion

        private ThermicSolver2D Solver;
        private enum StopReasons { Unknown = 0, CalculationFailed = 1, UnableToGenerateModel = 2, StopedByTheUser = 3, UnableToWriteResults = 4, None = 5 };

        public void SolveAssignedProblems()
        {
            // A set that has already been solved is not recalculated.
            if (this.CheckPanel.CurrentStatus == Status.Calculated) return;

            this.CheckPanel.ResetSubStatus();

            this.CheckPanel.Active = true;
            this.CheckPanel.Expanded = true;

            // A new solver is made for each run. It is cleared at the end, so
            // AskCalculationTermination only affects a run in progress.
            this.Solver = new ThermicSolver2D();
            this.Solver.CalculationProgress += new OperationNotifier(this.CheckPanel.PublishProgress);

            Exception calcException = null;
            StopReasons stopReason = StopReasons.None;

            int currentIndex = 0;
            Thermics currentThermic;
            for (int i = 0; i < this.BoundaryConditions.Count; i++)
            {
                // The stop flag is checked once before each boundary condition. A solve that is
                // already running must react to the flag itself.
                if (this.Solver.TerminateCalculation) break;

                currentIndex = i;

                // A null model ends the run and reports UnableToGenerateModel.
                currentThermic = this.GenerateThermics(i);

                if (currentThermic != null)
                {
                    this.Solver.Thermics = currentThermic;
                    this.Solver.Settings = currentThermic.CalculationSettings;

                    this.UpdateStatus(Status.Calculating);
                    this.CheckPanel.SetSubStatus(Status.Calculating, i);

                    try
                    {
                        this.Solver.SolveUnsteadyNonLinear();
                        try
                        {
                            // Results go to the export file with the same index as the boundary
                            // condition. The .BST copy is written only when GenerateBSTFile is
                            // set.
                            currentThermic.WriteBinary(ExportFiles[i], Thermics.BinaryExportFormat.FileData);
                            if (GenerateBSTFile) currentThermic.WriteBinary(ExportFiles[i] + ".BST", Thermics.BinaryExportFormat.BST);
                        }
                        catch
                        {
                            stopReason = StopReasons.UnableToWriteResults;
                            // This break leaves the for loop, not just the catch. No later
                            // boundary condition is solved.
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        calcException = ex;
                        stopReason = StopReasons.CalculationFailed;
                        break;
                    }

                    this.CheckPanel.SetSubStatus(Status.Calculated, i);
                }
                else
                {
                    stopReason = StopReasons.UnableToGenerateModel;
                    break;
                }
            }

            // A user stop overrides any other reason, including a solver exception raised after
            // the flag was set.
            if (this.Solver.TerminateCalculation) stopReason = StopReasons.StopedByTheUser;

            switch (stopReason)
            {
                case StopReasons.CalculationFailed:
                    // Exceptions tagged with ERROR_TYPE may refine the panel message; others keep
                    // the general failure message.
                    this.UpdateStatus(Status.CalculationFailed, LangThermalUtility.txtError1);
                    if (calcException.Data["ERROR_TYPE"] != null)
                    {
                        // The tag is cast directly to CalculationProblem. Values other than the
                        // two listed keep the message set just above.
                        CalculationProblem problemType = (CalculationProblem)calcException.Data["ERROR_TYPE"];
                        switch (problemType)
                        {
                            case CalculationProblem.MissingBoundaryFunctions: this.UpdateStatus(Status.CalculationFailed, LangThermalUtility.txtError1 + ". " + LangThermalUtility.txtFailureTip); break;
                            case CalculationProblem.Unknown: this.UpdateStatus(Status.CalculationFailed, LangThermalUtility.txtError1); break;
                        }
                    }
                    // currentIndex is the last boundary condition started. On a user stop it can
                    // be one already marked Calculated, which is then marked failed.
                    this.CheckPanel.SetSubStatus(Status.CalculationFailed, currentIndex);
                    break;
                case StopReasons.StopedByTheUser:
                    this.UpdateStatus(Status.CalculationFailed, LangThermalUtility.txtError2);
                    this.CheckPanel.SetSubStatus(Status.CalculationFailed, currentIndex);
                    break;
                case StopReasons.UnableToGenerateModel:
                    this.UpdateStatus(Status.CalculationFailed, LangThermalUtility.txtError3);
                    this.CheckPanel.SetSubStatus(Status.CalculationFailed, currentIndex);
                    break;
                case StopReasons.UnableToWriteResults:
                    this.UpdateStatus(Status.CalculationFailed, LangThermalUtility.txtError4);
                    this.CheckPanel.SetSubStatus(Status.CalculationFailed, currentIndex);
                    break;
                case StopReasons.None:
                    this.UpdateStatus(Status.Calculated);
                    break;
            }

            this.Solver = null;
        }

        public void AskCalculationTermination()
        {
            if (this.Solver != null) this.Solver.TerminateCalculation = true;
            // Also cancels model creation in the base store, in case generation rather than
            // solving is in progress.
            if (this.CancelModelCreation != null) this.CancelModelCreation();
        }

        public bool GenerateBSTFile { get; set; }
    }
}
