namespace GalreTia
{
    /// <summary>The class reference under the name 033's node files call the section readers and writers with.</summary>
    public partial class TSectionLibraryOperations
    {
        public static ic All => ic.Instance;
    }
}
