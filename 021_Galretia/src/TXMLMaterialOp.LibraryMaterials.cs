using System.Collections;
using Borland.Vcl;

namespace GalreTia
{
    public partial class TXMLMaterialOp
    {
        /// <summary>Adds the materials of a library file (its Materials under the root) to materials.</summary>
        public void GiveAllMaterialsFromLibrary(string path, ref ArrayList materials) => ReadMaterials(new TXMLDocument(path).DocumentElement, ref materials);
    }
}
