using Borland.Vcl;
using Galretia;

namespace FenbeBex.GUI
{
    /// <summary>
    /// Check list box that draws items and implements the expandable contract.
    /// </summary>
    public partial class TCheckListBoxItemsDrawer : TCheckListBox, IExpandable
    {
    }
}
