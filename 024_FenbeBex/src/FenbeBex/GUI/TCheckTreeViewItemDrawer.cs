/*
 * Declares a type that implements the check-tree-view item drawer interface.
 */
using Galretia;
using Borland.Vcl;

namespace FenbeBex.GUI
{
    public class TCheckTreeViewItemDrawer : GalreTia.UBSM.FenbeBex.ICheckTreeViewItemDrawer
    {
    }
}
