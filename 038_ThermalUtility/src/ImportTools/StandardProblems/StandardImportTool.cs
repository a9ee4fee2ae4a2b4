/*
 * Loads a standard fire problem set from an import file and shows one panel sub-check per problem
 * in it. Read errors are reported per problem when the set has missing properties. The solve,
 * optimise and section-factor operations run on the loaded StandardFireSet and update the panel's
 * status and messages. PanelSelected reports this item's Index when its panel is clicked.
 */
using System;
using System.Windows.Forms;

using BSThermics.Tools;
using BSThermics.Standard;

using ThermalUtility.ImportTools.CommonTools;
using ThermalUtility.Languages;

namespace ThermalUtility.ImportTools.StandardProblems
{
    public class StandardImportTool
    {
        private int _Index;
        private string _ImportFile;
        
        public StandardImportTool(String ImportFile, int Index)
        {
            this._Index = Index;
            this.CheckPanel = new CheckPanel();
            this.CheckPanel.PanelSelected += new EventHandler(CheckPanelSelected);
            this.FireProblem = new StandardFireSet();
            // Read returns the error list shown below. The title and sub-checks come from whatever
            // the set holds after reading.
            var errors = this.FireProblem.Read(ImportFile);
            this.CheckPanel.Title = this.FireProblem.Name;
            this.CheckPanel.CurrentStatus = Status.Ready;
            if (this.FireProblem.FireProblems != null)
            {
                // Sub-check i corresponds to FireProblems[i]. The error reporting and solve loops
                // rely on this.
                for (int i = 0; i < this.FireProblem.FireProblems.Count; i++)
                {
                    this.CheckPanel.LoadSubCheck(this.FireProblem.FireProblems[i].Name, Status.Ready);
                }
            }
            if (this.FireProblem.HasMissingProperties)
            {
                this.CheckPanel.CurrentStatus = Status.Warning;
                foreach (var error in errors)
                {
                    // ParentIndex is zero-based, so the problem number is shifted to be one-based
                    // for the user. For example, ParentIndex 0 is shown as problem 1.
                    this.CheckPanel.WarningMessage += Environment.NewLine + String.Format(LangThermalUtility.txtInProblemMask, error.ParentIndex + 1) + " " + error.Message;
                    this.CheckPanel.SetSubStatus(Status.Warning, error.ParentIndex);
                }
            }
            this._ImportFile = ImportFile;
        }

        public int Index
        {
            get { return this._Index; }
            set { this._Index = value; }
        }

        public String ImportFile
        {
            get { return this._ImportFile; }
        }

        public event SelectionNotifier PanelSelected;

        public CheckPanel CheckPanel { get; set; }
        public StandardFireSet FireProblem { get; set; }

        private void CheckPanelSelected(object sender, EventArgs e)
        {
            if (this.PanelSelected != null) this.PanelSelected(this.Index);
        }

        public void SolveAssignedProblems()
        {
            if (this.FireProblem == null) return;

            try
            {
                this.CheckPanel.CurrentStatus = Status.Calculating;
                this.CheckPanel.Active = true;
                // The first exception ends the whole loop. That problem's sub-check stays
                // Calculating, and the panel is marked failed.
                for (int i = 0; i < this.FireProblem.FireProblems.Count; i++)
                {
                    this.CheckPanel.SetSubStatus(Status.Calculating, i);
                    this.FireProblem.Solve(i);
                    this.CheckPanel.SetSubStatus(Status.Calculated, i);
                }
                this.CheckPanel.CurrentStatus = Status.Calculated;
            }
            catch
            {
                this.CheckPanel.ErrorMessage = LangThermalUtility.txtCalculationFailed;
                this.CheckPanel.CurrentStatus = Status.CalculationFailed;
            }

        }

        public void OptimiseAssignedProblems()
        {
            if (this.FireProblem == null) return;

            try
            {
                // A failing problem is marked and reported on the panel; optimisation continues with
                // the remaining problems.
                for (int i = 0; i < this.FireProblem.FireProblems.Count; i++)
                {
                    // Unlike SolveAssignedProblems, a failure here only marks its own sub-check,
                    // so the panel can end failed while later problems were still optimised.
                    try { this.FireProblem.OptimiseThickness(i); }
                    catch
                    {
                        this.CheckPanel.SetSubStatus(Status.CalculationFailed, i);
                        this.CheckPanel.ErrorMessage = LangThermalUtility.txtCalculationFailed;
                        this.CheckPanel.CurrentStatus = Status.CalculationFailed;
                    }
                }
            }
            catch
            {
                this.CheckPanel.ErrorMessage = LangThermalUtility.txtCalculationFailed;
                this.CheckPanel.CurrentStatus = Status.CalculationFailed;
            }
        }

        public void WriteSectionFactor()
        {
            if (this.FireProblem == null) return;

            // Only the first problem's section factor is written, and any exception is discarded.
            try { this.FireProblem.WriteSectionFactor(0); }
            catch { }
        }
    }
}
