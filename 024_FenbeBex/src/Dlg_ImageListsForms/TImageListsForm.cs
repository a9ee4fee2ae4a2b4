using Databases;
using Databases.GUI;
using Borland.Vcl;
using Borland.Delphi.System;
using Galretia;
using GalreTia.UBSM.FenbeBex;

namespace Dlg_ImageListsForms
{
    /// <summary>
    /// Form for managing image lists.
    /// </summary>
    public class TImageListsForm : TForm
    {
    }
}
