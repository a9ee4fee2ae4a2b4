/*
 * Defines a WCF service contract for building an Excel report: three operations return setting
 * groups, and the others change display settings, delete or reset worksheets, or write a matrix of
 * values into a worksheet.
 */
using System.ServiceModel;

namespace ReporterContracts
{
    [ServiceContract (Namespace="GalreTia")]
    public interface IEvnoZoExcelReportService
    {
        [OperationContract]
        SoilSettings GetSoilSettings ();
        [OperationContract]
        MeshSettings GetMeshSettings ();
        [OperationContract]
        LoadSettings GetLoadSettings ();
        [OperationContract]
        void ChangeExcelDisplaySettings (bool value);
        [OperationContract]
        void DeleteGeneratedWorksheets ();
        [OperationContract]
        void ResetWorksheet (string worksheet);
        /// <summary>
        /// The row and col arguments give a position in the named worksheet; values holds a jagged
        /// array whose rows may differ in length.
        /// </summary>
        [OperationContract]
        void AddBooleansToReport (string worksheet, int row, int col, BooleanMatrix values);
        [OperationContract]
        void AddDoublesToReport(string worksheet, int row, int col, DoubleMatrix values);
        [OperationContract]
        void AddStringsToReport(string worksheet, int row, int col, StringMatrix values);
        /// <summary>
        /// Formulas travel as a StringMatrix, the same type used for plain strings, so only the
        /// operation tells them apart.
        /// </summary>
        [OperationContract]
        void AddFormulasToReport(string worksheet, int row, int col, StringMatrix values);
    }
}
