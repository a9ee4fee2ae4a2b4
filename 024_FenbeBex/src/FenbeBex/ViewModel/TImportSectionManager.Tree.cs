using System.Collections;

namespace FenbeBex.ViewModel
{
    public partial class TImportSectionManager
    {
        /// <summary>
        /// Reads the file to import from: its sections (the tree the import dialog shows), and
        /// the materials and groups they come with, kept for Import.
        /// </summary>
        public ArrayList GetItemTree(string path)
        {
            this.path = path;
            overview = null;
            sections = TImportSectionLibrary.GetFromFile(path, ref materials, ref groups);
            return sections;
        }
    }
}
