namespace GalreTia.MVVM.Database
{
    /// <summary>
    /// How ExecuteTransaction runs a Command: the procedure kinds run as stored procedures, Scalar
    /// keeps the first value of the result.
    /// </summary>
    public enum CommandType
    {
        NonQuery,
        Scalar,
        StoredProcedure,
        StoredFunction
    }
}
