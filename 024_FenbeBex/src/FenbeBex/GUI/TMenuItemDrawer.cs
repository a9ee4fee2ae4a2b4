using Borland.Vcl;
using Galretia;
using System.Windows.Forms;
using Borland.Delphi.System;

namespace FenbeBex.GUI
{
    /// <summary>
    /// What the user sees when he clicks on a certain element in a TMenu
    /// </summary>
    public partial class TMenuItemDrawer : TMenuItem
    {
    }

    /// <summary>
    /// What the user sees when he presses the right mouse button on a certain element in a TMenu
    /// </summary>
    public partial class TPopupMenuDrawer : TPopupMenu
    {
    }
}
