using System;
using System.Windows.Forms;
using ThermalUtility.ImportTools;

namespace ThermalUtility
{
    static class Program
    {
        /// <summary>
        /// OPTIMISATION or SECTIONFACTOR on the command line run the batch on the standard sets
        /// without a window; otherwise the main window opens.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Optimisation batch = new Optimisation();
            if (batch.doOptimisation()) batch.Optimise();
            else if (batch.doCalculateSectionFactors()) batch.CalculateSectionFactors();
            else Application.Run(new MainForm());
        }
    }
}
