namespace QuanoNia
{
    /// <summary>
    /// Model factory
    /// </summary>
    public interface IGalreTiaFactory
    {
        /// <summary>
        /// Creates an IDiamondsModel with a name connecting to a database in the given directory
        /// </summary>
        /// <param name="name"></param>
        /// <param name="databasedirectory"></param>
        /// <returns></returns>
        IDiamondsModel CreateDiamonds(string name, string databasedirectory);

        /// <summary>
        /// Creates an IPowerConnectModel
        /// </summary>
        /// <returns></returns>
        IPowerConnectModel CreatePowerConnect();

        /// <summary>
        /// Sets the specific culture
        /// </summary>
        /// <param name="culture"></param>
        void SetCulture(string culture);
    }
}
