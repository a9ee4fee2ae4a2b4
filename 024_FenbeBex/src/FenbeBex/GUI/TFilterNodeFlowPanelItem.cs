/*
 * Shows each child of a filter node as a control in a flow panel and flips that child's Activated
 * flag when its control is clicked. Load stores the node, copies its children into an ArrayList
 * and hands them to the inherited Load, which builds the controls and routes their clicks to
 * ExecuteItemClicked. A click is mapped back to a child by the control's position in the panel, so
 * Load must run before any click.
 */
namespace FenbeBex.GUI
{
    using FenbeBex;
    using Galretia;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Borland.Delphi.TUnitName("FenbeBex.GUI.FilterDrawers")]
    public partial class TFilterNodeFlowPanelItem : TFlowPanelItemsDrawer
    {
        static TFilterNodeFlowPanelItem()
        {
            // Runs the FilterDrawers unit's static setup before this type is first used.
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.GUI.Units.FilterDrawers).TypeHandle);
        }

        /// <summary>The filter node whose children the panel shows.</summary>
        internal TFilterNode FData;

        public TFilterNodeFlowPanelItem(Component AOwner, params TItemDrawer[] drawers) : base(AOwner, drawers) { }

        protected internal override void ExecuteItemClicked(System.Object Sender)
        {
            int Index;
            // The base call runs first, so ItemClicked handlers see the child's Activated value
            // from before the toggle.
            base.ExecuteItemClicked(Sender);
            Index = IndexOf(Sender);
            // IndexOf gives -1 for a sender not in the panel. The upper bound skips any control
            // whose position has no matching child.
            if ((Index != -1) && (Index < ((TFilterNode)FData).Children.Count))
            {
                ((TFilterNode)FData.Children[Index]).Activated = !((TFilterNode)FData.Children[Index]).Activated;
            }
        }

        public void Load(TFilterNode node)
        {
            // Set before the controls are built so ExecuteItemClicked can find the children.
            FData = node;
            int i;
            ArrayList localArrayList = new ArrayList();
            for (i = 0; i < node.Children.Count; i++)
            {
                localArrayList.Add(node.Children[i]);
            }
            base.Load(localArrayList);
            // Enabled and Visible are copied from the node only when Load runs.
            base.Enabled = node.Enabled;
            base.Visible = node.Visible;
        }


        [ComVisible(false), CLSCompliant(false)]
        public partial class dy : TFlowPanelItemsDrawer.dn
        {
            public dy()
                : base()
            {
                // Points at TFilterNodeFlowPanelItem, with the dn instance set up by
                // TFlowPanelItemsDrawer as its parent.
                FInstanceTypeHandle = typeof(TFilterNodeFlowPanelItem).TypeHandle;
                FClassParent = TFlowPanelItemsDrawer.dn.lp;
            }

            static dy()
            {
                lz = new FenbeBex.GUI.TFilterNodeFlowPanelItem.dy();
                RuntimeHelpers.RunClassConstructor(typeof(TFilterNodeFlowPanelItem).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner, params TItemDrawer [] drawers)
            {
                if (drawers != null)
                {
                    // The clone keeps the caller's params array out of the new instance.
                    drawers = (TItemDrawer[])drawers.Clone();
                }
                return new TFilterNodeFlowPanelItem(AOwner, drawers);
            }
            
        }
    }
}
