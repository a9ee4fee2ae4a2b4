namespace Declarations4.Debug
{
    /// <summary>
    /// Debug switches of the calculation server, toggled by its typed commands; they hold for every
    /// model in the process.
    /// </summary>
    public static class Tools
    {
        /// <summary>Messages (progress) of the calculation core are written to the console.</summary>
        public static bool ShowMessages;
        /// <summary>Errors are written to the console.</summary>
        public static bool ShowErrors;
        /// <summary>Warnings are written to the console.</summary>
        public static bool ShowWarnings;
        /// <summary>Every result table is also written as *.txt.</summary>
        public static bool ExportAllResultsToTxt;
        /// <summary>A report of the mesh is written to BSS-Debug\MeshReport.txt in the personal folder.</summary>
        public static bool MakeMeshReport;
        /// <summary>The nodal displacements are written to BSS-Debug\displacements.txt in the personal folder.</summary>
        public static bool MakeNodalDisplacementReport;
        /// <summary>Reporting to Excel through its add-in is allowed.</summary>
        public static bool MakeExcelReport;

        /// <summary>
        /// Path of a report file in the debug folder, as the server's help text names it.
        /// </summary>
        public static string ReportPath(string file)
        {
            string dir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\BSS-Debug";
            if (!System.IO.Directory.Exists(dir)) System.IO.Directory.CreateDirectory(dir);
            return dir + "\\" + file;
        }
    }
}
