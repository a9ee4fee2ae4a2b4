using Galretia;

using Borland.Vcl;
using Borland.Delphi.System;

namespace FenbeBex.GUI
{
    /// <summary>
    /// Node that describes one entry in a menu.
    /// </summary>
    public partial class TMenuNode
    {
    }
}
