using System.Linq;

using Borland.Vcl;
using Borland.Delphi.System;
using Galretia;
using GalreTia.UBSM.FenbeBex;
using GalreTia.UBSM.General;
using GalreTia.UBSM.GUI;
using Windows = System.Windows.Forms;
using Databases.View;

namespace FenbeBex.View
{
    /// <summary>
    /// Represents a window which lets the user import items from another database.
    /// </summary>
    public class TImportDatabaseItems : Borland.Vcl.TForm
    {
    }
}
