using Galretia;
using Borland.Delphi.System;
using Borland.Vcl;
using System.Windows.Forms;

namespace FenbeBex.GUI
{
    /// <summary>
    /// Tree view derived control used as the check tree view.
    /// </summary>
    public class TCheckTreeView : TTreeView
    {
    }
}
