/*
 * Shows a visible filter node with children as an expandable, titled panel item. The first other
 * drawer that accepts the node then adds its own view of the node to the panel's body, docked at
 * the top and at most 150 high.
 */
using Borland.Vcl;
using Galretia;
using GalreTia.UBSM.General;

namespace FenbeBex.GUI
{
    /// <summary>
    /// Represents a visualisation of a <see cref="TFilterNode"/>.
    /// </summary>
    public partial class TFilterNodeAdvancedPanelDrawer : TItemDrawer
    {
        public override System.ComponentModel.Component GetVisualisation(object item, TWinControl parent, params TItemDrawer[] drawers)
        {
            // The item must be a TFilterNode, as CanDraw checks; otherwise node is null and
            // node.Name throws.
            TFilterNode node = item as TFilterNode;
            TFilterAdvancedPanelItem panelItem = new TFilterAdvancedPanelItem(null);
            panelItem.ExpandableContent = true;
            panelItem.Parent = parent;
            panelItem.Title = node.Name;
            panelItem.Visible = node.Visible;
            panelItem.Load((TFilterNode)item);

            int count = drawers != null ? drawers.Length : 0;
            bool drawn = false;
            // Only the first match draws: for [this drawer, A refusing, B accepting, C], index 0
            // is skipped, B draws and C is never asked.
            for (int index = 0; index < count && !drawn; index++)
            {
                TItemDrawer drawer = drawers[index];
                // Skipping this drawer's own type stops it from nesting the same node in its body
                // again without end.
                drawn = drawer.GetType() != typeof(TFilterNodeAdvancedPanelDrawer) && drawer.CanDraw(item);
                if (drawn)
                {
                    TControl control = (TControl)drawer.GetVisualisation(item, panelItem.Body, drawers);
                    if (control != null)
                    {
                        control.Parent = panelItem.Body;
                        control.Align = TAlign.alTop;
                        control.Constraints.MaxHeight = 150;
                    }
                }
            }

            return panelItem;
        }

        public override bool CanDraw(object item)
        {
            TFilterNode node = item as TFilterNode;
            return node != null && node.Children.Count > 0 && node.Visible;
        }
    }
}
