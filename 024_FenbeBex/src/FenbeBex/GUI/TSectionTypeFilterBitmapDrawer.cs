/*
 * Shows a section-type filter as a bitmap item that uses the parent as both owner and parent, then
 * loads the item from the filter.
 */
using Borland.Vcl;
using Galretia;
using GalreTia.UBSM.General;

namespace FenbeBex.GUI
{
    /// <summary>
    /// Represents a drawer that visualizes a <see cref="TSectionTypeFilter"/> as a <see cref="TFilterBitmapItem"/>.
    /// </summary>
    public partial class TSectionTypeFilterBitmapDrawer : TItemDrawer
    {
        public override System.ComponentModel.Component GetVisualisation(object item, TWinControl parent, params TItemDrawer[] drawers)
        {
            TFilterBitmapItem bitmapItem = new TSectionTypeFilterBitmapItem(parent);
            bitmapItem.Parent = parent;
            // The cast throws for any other item type, so call this only after CanDraw returns
            // true.
            bitmapItem.Load((TSectionTypeFilter)item);
            return bitmapItem;
        }

        public override bool CanDraw(object item)
        {
            return item is TSectionTypeFilter;
        }
    }
}
