using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using BSThermics.Tools;
using ThermalUtility.Languages;

namespace ThermalUtility.ImportTools.StandardProblems
{
    /// <summary>
    /// Panel that creates a frame inside the main ThermalUtility form to contain the different standard problem converters created
    /// </summary>
    public class StandardFrame : UserControl
    {
        #region Fields

        private List<StandardImportTool> _StandardProblems = new List<StandardImportTool>();
        private StandardImportTool _CurrentProblem = null;
        private MainState _CurrentState = MainState.NotCalculated;
        private BackgroundWorker _CalculationWorker = null;

        private System.ComponentModel.IContainer components = null;
        private GroupBox gbList;
        private Panel pListOfSections;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ImportFiles">
        /// Paths of the files to be imported
        /// </param>
        public StandardFrame(string[] ImportFiles)
        {
            this.InitializeComponent();
            foreach (string File in ImportFiles)
            {
                // The index given here is provisional. OrderPanels renumbers all entries once the
                // loop ends.
                StandardImportTool SIT = new StandardImportTool(File, _StandardProblems.Count);
                SIT.CheckPanel.Parent = this.pListOfSections;
                SIT.CheckPanel.Left = 0;
                SIT.CheckPanel.Width = this.pListOfSections.Width - 2;
                // Anchoring left and right lets the panel follow later width changes of
                // pListOfSections.
                SIT.CheckPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                SIT.CheckPanel.Title = SIT.FireProblem.Name;
                SIT.CheckPanel.DragDropInfo.AllowConversion = true;
                SIT.CheckPanel.DragDropInfo.Method = CalculationMethod.BackwardEuler;
                SIT.CheckPanel.DragDropInfo.SourceFilePath = File;
                SIT.PanelSelected += new SelectionNotifier(this.ChangeCurrentProblem);
                this._StandardProblems.Add(SIT);
                // Setting the state here is redundant with OrderPanels, which recomputes
                // ErrorInLink over the whole list.
                if (SIT.CheckPanel.CurrentStatus == Status.ErrorInLink)
                    this.UpdateState(MainState.ChangesPending);
            }
            this.OrderPanels();
            // With an empty file list, OrderPanels has just set Empty, and this line replaces it
            // with NotCalculated.
            if (this._CurrentState != MainState.ChangesPending)
                this.UpdateState(MainState.NotCalculated);
            this.gbList.Text = LangThermalUtility.txtStandardProblems;
            this._CalculationWorker = new BackgroundWorker();
            this.InitializeCalulatioWorker();
        }
        #endregion

        #region Public Members

        /// <summary>
        /// Returns the standard problem being displayed currently
        /// </summary>
        public StandardImportTool CurrentProblem
        {
            get { return this._CurrentProblem; }
        }

        /// <summary>
        /// Action to be executed when clicking one of the panels
        /// </summary>
        /// <param name="Index">
        /// Index of the panel in the list
        /// </param>
        private void ChangeCurrentProblem(int Index)
        {
            // Every panel is deactivated and restacked before the chosen one is activated. An
            // out-of-range index leaves none active but keeps the previous CurrentProblem.
            int Suma = 0;
            foreach (StandardImportTool SIT in this._StandardProblems)
            {
                SIT.CheckPanel.Active = false;
                SIT.CheckPanel.Top = Suma;
                Suma += SIT.CheckPanel.Height;
            }
            if (Index >= 0 && Index < this._StandardProblems.Count)
            {
                this._CurrentProblem = this._StandardProblems[Index];
                this._CurrentProblem.CheckPanel.Active = true;                
            }
            this.Refresh();
        }

        /// <summary>
        /// Notifies changes in the current state
        /// </summary>
        public event EventHandler<StatusChangedArgs> StatusChanged;

        /// <summary>
        /// Returns the current state
        /// </summary>
        public MainState CurrentState
        {
            get { return this._CurrentState; }
        }

        /// <summary>
        /// Update the current state
        /// </summary>
        /// <param name="newState">
        /// New state
        /// </param>
        private void UpdateState(MainState newState)
        {
            // StatusChanged fires only when the state actually changes. Setting the same state
            // twice raises nothing.
            if (newState != this._CurrentState)
            {
                this._CurrentState = newState;
                if (this.StatusChanged != null)
                    this.StatusChanged(null, new StatusChangedArgs(newState));
            }
        }
        
        /// <summary>
        /// Start calculation in background, using a new thread
        /// </summary>
        public void StartCalculation()
        {
            // A call while the worker is still running is ignored, and the state is left
            // unchanged.
            if (!this._CalculationWorker.IsBusy)
            {
                this.UpdateState(MainState.Calculating);
                this._CalculationWorker.RunWorkerAsync();
            }
        }

        public void AskCalulationTermination()
        {
            // CancelAsync only sets CancellationPending, which RunCalculation checks between
            // problems. Each problem is also asked to stop so the one being solved can end early.
            this._CalculationWorker.CancelAsync();
            this._StandardProblems.ForEach(p => p.FireProblem.AskCalculationTermination());
        }

        /// <summary>
        /// Initialize the background worker
        /// </summary>
        private void InitializeCalulatioWorker()
        {
            this._CalculationWorker.WorkerReportsProgress = false;
            this._CalculationWorker.WorkerSupportsCancellation = true;
            this._CalculationWorker.DoWork += new DoWorkEventHandler(this.RunCalculation);
            this._CalculationWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CalculationFinished);
        }

        /// <summary>
        /// Run the calculation in a separate thread
        /// </summary>
        /// <param name="sender">
        /// Background worker that calls the method
        /// </param>
        /// <param name="e">
        /// Arguments when calling the method
        /// </param>
        private void RunCalculation(object sender, DoWorkEventArgs e)
        {
            foreach (StandardImportTool SIT in this._StandardProblems)
            {
                if (SIT.CheckPanel.CurrentStatus != Status.Calculated)
                {
                    this._StandardProblems.ForEach(sit2 => sit2.CheckPanel.Active = false);
                    // Cancellation is checked before each unsolved problem. Problems already
                    // marked Calculated are skipped, so a restart only solves the rest.
                    if (this._CalculationWorker.CancellationPending)
                        break;
                    SIT.SolveAssignedProblems();                    
                }
            }
        }

        /// <summary>
        /// Action to be executed when calculation is ended
        /// </summary>
        /// <param name="sender">
        /// Background worker that calls the method
        /// </param>
        /// <param name="e">
        /// Arguments when calling the method
        /// </param>
        private void CalculationFinished(object sender, RunWorkerCompletedEventArgs e)
        {
            // Completion, cancellation or an exception all end here. The outcome is judged only
            // from the panels' statuses.
            this.CheckIfAllCalculated();
        }

        /// <summary>
        /// Determine is the whole standard problems set has been calculated
        /// </summary>
        private void CheckIfAllCalculated()
        {
            // An empty list counts as all calculated and gives Succeeded.
            bool AllCalculated = true;
            foreach (StandardImportTool SIT in this._StandardProblems)
            {
                if (SIT.CheckPanel.CurrentStatus != Status.Calculated)
                {
                    AllCalculated = false;
                    break;
                }
            }
            if(AllCalculated)
                this.UpdateState(MainState.Succeeded);
            else
                this.UpdateState(MainState.NewChanges);
        }

        /// <summary>
        /// Actions to be executed when the panel for the list of problems has changed in dimension
        /// </summary>
        /// <param name="sender">
        /// Control that calls this method
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void pListOfSections_SizeChanged(object sender, EventArgs e)
        {
            // Panels are repainted after a size change so their content follows the new width.
            foreach (StandardImportTool SIT in this._StandardProblems)
                SIT.CheckPanel.Refresh();
            return;
        }

        /// <summary>
        /// Add a new problem to the list 
        /// </summary>
        /// <param name="ImportFile">
        /// Source ImportFile for the new problem
        /// </param>
        /// <returns>
        /// True if the new problem was created, false otherwise
        /// </returns>
        public bool AddProblem(string ImportFile)
        {
            StandardImportTool NewSIT = null;
            try
            {
                // Any exception while building the entry returns false and leaves the list and
                // state unchanged.
                NewSIT = new StandardImportTool(ImportFile, this._StandardProblems.Count);
                NewSIT.CheckPanel.Parent = this.pListOfSections;
                NewSIT.CheckPanel.Left = 0;
                NewSIT.CheckPanel.Width = this.pListOfSections.Width - 2;
                NewSIT.CheckPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                NewSIT.CheckPanel.Title = NewSIT.FireProblem.Name;
                NewSIT.CheckPanel.DragDropInfo.AllowConversion = true;
                NewSIT.CheckPanel.DragDropInfo.Method = CalculationMethod.BackwardEuler;
                NewSIT.CheckPanel.DragDropInfo.SourceFilePath = ImportFile;
                NewSIT.CheckPanel.DragDropInfo.Index = this._StandardProblems.Count;
                NewSIT.PanelSelected += new SelectionNotifier(this.ChangeCurrentProblem);
            }
            catch
            {
                return false;
            }
            if (NewSIT != null)
            {
                this._StandardProblems.Add(NewSIT);
                this.OrderPanels();
                this.Refresh();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Remove the indicated problem
        /// </summary>
        /// <param name="Index">
        /// Index of the problem in the list
        /// </param>
        public void RemoveProblem(int Index)
        {
            if (Index >= 0 && Index < this._StandardProblems.Count)
            {
                // Clear the selection before renumbering. After OrderPanels, DragDropInfo.Index
                // refers to the new positions.
                if (this._CurrentProblem != null && this._CurrentProblem.CheckPanel.DragDropInfo.Index == Index)
                    this._CurrentProblem = null;
                // Disposing the check panel also takes it off pListOfSections.
                this._StandardProblems[Index].CheckPanel.Dispose();
                this._StandardProblems.RemoveAt(Index);
                this.OrderPanels();
                this.Refresh();
            }
        }

        /// <summary>
        /// Order the problem panels in the list
        /// </summary>
        private void OrderPanels()
        {
            int Suma = 0;
            int i = 0;
            bool ErrorInLink = false;
            foreach (StandardImportTool SIT in this._StandardProblems)
            {
                // SIT.Index and DragDropInfo.Index are kept equal to the list position.
                // RemoveProblem and ChangeCurrentProblem look entries up by that number.
                SIT.Index = i;
                // Panels are stacked by their own heights. For heights 30, 40 and 25, the tops are
                // 0, 30 and 70.
                SIT.CheckPanel.Top = Suma;
                Suma += SIT.CheckPanel.Height;
                SIT.CheckPanel.DragDropInfo.Index = i;                
                i++;
                if (SIT.CheckPanel.CurrentStatus == Status.ErrorInLink)
                    ErrorInLink = true;
            }
            // Any add or remove resets the state here, so an earlier Succeeded is dropped and the
            // set must be recalculated.
            if (ErrorInLink)
                this.UpdateState(MainState.ChangesPending);
            else
                this.UpdateState(MainState.NotCalculated);                
            // This runs after the other update so that an empty list ends in Empty. Listeners may
            // then get two StatusChanged events in a row: NotCalculated, then Empty.
            if (this._StandardProblems.Count == 0)
                this.UpdateState(MainState.Empty);
        }

        /// <summary>
        /// Number of problems in the list
        /// </summary>
        public int Count
        {
            get { return this._StandardProblems.Count; }
        }

        #endregion

        # region Auto Generated Code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbList = new System.Windows.Forms.GroupBox();
            this.pListOfSections = new System.Windows.Forms.Panel();
            this.gbList.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbList
            // 
            this.gbList.Controls.Add(this.pListOfSections);
            this.gbList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbList.Location = new System.Drawing.Point(0, 0);
            this.gbList.Name = "gbList";
            this.gbList.Padding = new System.Windows.Forms.Padding(5, 5, 6, 6);
            this.gbList.Size = new System.Drawing.Size(690, 413);
            this.gbList.TabIndex = 42;
            this.gbList.TabStop = false;
            this.gbList.Text = "gbList";
            // 
            // pListOfSections
            // 
            this.pListOfSections.BackColor = System.Drawing.SystemColors.Window;
            this.pListOfSections.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pListOfSections.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pListOfSections.Location = new System.Drawing.Point(5, 18);
            this.pListOfSections.Name = "pListOfSections";
            this.pListOfSections.Size = new System.Drawing.Size(679, 389);
            this.pListOfSections.TabIndex = 0;
            this.pListOfSections.SizeChanged += new System.EventHandler(this.pListOfSections_SizeChanged);
            // 
            // StandardFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbList);
            this.Name = "StandardFrame";
            this.Size = new System.Drawing.Size(690, 413);
            this.gbList.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
