using System.Linq;

using Borland.Vcl;
using Borland.Delphi.System;
using Galretia;
using GalreTia.UBSM.General;
using Windows = System.Windows.Forms;

namespace FenbeBex.View
{
    /// <summary>
    /// Represents a window which lets the user import items from another database.
    /// </summary>
    public class TImportDatabaseItems : Borland.Vcl.TForm
    {
    }
}
