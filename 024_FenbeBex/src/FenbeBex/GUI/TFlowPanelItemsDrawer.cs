/*
 * A scroll box that wraps a flow panel and fills it with one control per item. Load asks the
 * drawers in order for a control for each item and uses reflection to hook every control that has
 * an OnClick event to ExecuteItemClicked. It then sizes the panel to the lowest control bottom.
 * Clicks reach a single ItemClicked handler, and IndexOf turns a clicked control into its
 * position. Expand, Collapse and CanExpand share FConstraintValue: Expand saves
 * Constraints.MaxHeight there, and Collapse restores it, so Expand must come before Collapse.
 */
namespace FenbeBex.GUI
{
    using Borland.Vcl;
    using FenbeBex;
    using Galretia;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    [Borland.Delphi.TUnitName("FenbeBex.GUI.FlowPanelItem")]
    public partial class TFlowPanelItemsDrawer : TGalreTiaScrollBox, IExpandable
    {
        static TFlowPanelItemsDrawer()
        {
            RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.GUI.Units.FlowPanelItem).TypeHandle);
        }

        internal TFlowPanel FFlowPanel;
        internal ArrayList drawers;
        internal int FConstraintValue;
        internal TNotifyEvent FItemClicked;

        /// <summary>
        /// The first drawer whose CanDraw accepts the item builds the control, and later drawers
        /// are not asked. The result is null when no drawer matches or the list is empty.
        /// </summary>
        internal TControl GetControl(object item)
        {
            int i = 0;
            TControl result = null;
            while ((i < drawers.Count) && (result == null))
            {
                if (((TItemDrawer)drawers[i]).CanDraw(item))
                {
                    result = (TControl)((TItemDrawer)drawers[i]).GetVisualisation(item, FFlowPanel, new TItemDrawer[0]);
                }
                i++;
            }
            return result;
        }

        [Borland.Delphi.MessageMethod(5)]
        public virtual void WMSize(ref TWMSize Message)
        {
            // Sets alClient again on each size message so the panel keeps filling the scroll box.
            FFlowPanel.Align = TAlign.alClient;
        }

        internal void Reset()
        {
            // The panel's client height becomes the lowest visible control bottom. The scroll box
            // client height then follows the panel's outer height, which is still subject to
            // Constraints.MaxHeight.
            FFlowPanel.ClientHeight = GetFlowPanelHeight();
            base.ClientHeight = FFlowPanel.Height;
        }

        protected internal virtual void ExecuteItemClicked(object Sender)
        {
            if (FItemClicked != null)
            {
                FItemClicked(Sender);
            }
        }

        protected internal int IndexOf(object Sender)
        {
            int i = 0;
            // The resultado == -1 check keeps the first match even though the loop runs to the
            // end. The result is -1 if the sender is not among the controls.
            int resultado = -1;
            while (i < FFlowPanel.ControlCount)
            {
                if ((resultado == -1) && object.Equals(FFlowPanel.get_Controls(i), Sender))
                {
                    resultado = i;
                }
                i++;
            }
            return resultado;
        }

        protected internal int GetFlowPanelHeight()
        {
            int i;
            int result = 0;
            for (i = 0; i < FFlowPanel.ControlCount; i++)
            {
                if (FFlowPanel.get_Controls(i).Visible)
                {
                    // Hidden controls are left out. For example, visible controls at Top 0 Height
                    // 20 and Top 25 Height 30 give 55.
                    result = Math.Max(FFlowPanel.get_Controls(i).Top + FFlowPanel.get_Controls(i).Height, result);
                }
            }
            return result;
        }

        public TFlowPanelItemsDrawer(Component AOwner, params TItemDrawer[] drawers)
            : base(AOwner)
        {
            if (drawers != null)
            {
                drawers = (TItemDrawer[])drawers.Clone();
            }
            base.BevelInner = TBevelCut.bvNone;
            base.BevelOuter = TBevelCut.bvNone;
            base.BorderStyle = TBorderStyle.bsNone;
            FFlowPanel = new TFlowPanel(this);
            FFlowPanel.Parent = this;
            FFlowPanel.BevelInner = TBevelCut.bvNone;
            FFlowPanel.BevelOuter = TBevelCut.bvNone;
            FFlowPanel.Align = TAlign.alClient;
            this.drawers = new ArrayList();
            // A null drawers argument leaves the list empty, so GetControl returns null and Load
            // creates no controls.
            for (int i = 0; i < ((drawers != null ? drawers.Length : 0)); i++)
            {
                this.drawers.Add(drawers[i]);
            }
        }

        public override void Destroy()
        {
            // Disposed_ makes a second Destroy call do nothing.
            if (!Disposed_)
            {
                base.Destroy();
                Disposed_ = true;
            }
        }

        public void Load(ArrayList value)
        {
            TControl control;
            int max = 0;
            System.Type type;
            System.Reflection.EventInfo eventInfo;
            System.Delegate eventHandlerType;
            for (int i = 0; i < value.Count; i++)
            {
                control = GetControl(value[i]);
                if (control != null)
                {
                    type = ((object)control).GetType();
                    // The event is looked up by name. A control without OnClick gets no click
                    // routing but still counts toward the height.
                    eventInfo = type.GetEvent("OnClick");
                    if (eventInfo != null)
                    {
                        // Binds this instance's ExecuteItemClicked to the event's handler type.
                        // CreateDelegate throws if the method cannot bind to that type.
                        eventHandlerType = System.Delegate.CreateDelegate((System.Type)eventInfo.EventHandlerType, this, "ExecuteItemClicked");
                        eventInfo.AddEventHandler(control, eventHandlerType);
                    }
                    // Unlike GetFlowPanelHeight, this counts every created control, whether
                    // visible or not.
                    max = Math.Max(control.Top + control.Height, max);
                }
            }
            FFlowPanel.ClientHeight = max;
            base.ClientHeight = FFlowPanel.Height;
        }

        public void Expand()
        {
            // The current limit is saved first; a MaxHeight of 0 then lifts the limit so the box
            // can grow to the full panel height.
            FConstraintValue = System.Convert.ToInt32(base.Constraints.MaxHeight);
            base.Constraints.MaxHeight = 0;
            base.ClientHeight = FFlowPanel.Height;
        }

        public void Collapse()
        {
            base.Constraints.MaxHeight = (TConstraintSize)FConstraintValue;
            // Restores the saved limit and shrinks the box if it is taller. For example, a height
            // of 300 with a limit of 200 becomes 200.
            base.Height = Math.Min(this.Height, System.Convert.ToInt32(base.Constraints.MaxHeight));
        }

        public bool CanExpand()
        {
            // Reset changes ClientHeight as a side effect before the test. A MaxHeight of 0 means
            // Expand is in effect: the result is true if the height exceeds the saved limit.
            // Otherwise it is true when the capped client area is shorter than the panel, for
            // example a 200 limit against a 350 panel.
            this.Reset();
            if (base.Constraints.MaxHeight == 0)
            {
                return (this.Height > FConstraintValue);
            }
            else
            {
                return (base.ClientHeight < FFlowPanel.Height);
            }
        }

        [BrowsableAttribute(false)]
        public event TNotifyEvent ItemClicked
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Only one handler is held: adding replaces any earlier one.
                set_ItemClicked(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing clears the handler whatever value is passed.
                set_ItemClicked(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_ItemClicked()
        {
            return FItemClicked;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_ItemClicked(TNotifyEvent Value)
        {
            FItemClicked = Value;
        }

        [ComVisible(false), CLSCompliant(false)]
        public partial class dn : TGalreTiaScrollBox.cs
        {
            public dn()
                : base()
            {
                // Points at TFlowPanelItemsDrawer, with the TGalreTiaScrollBox.cs instance as its
                // parent.
                FInstanceTypeHandle = typeof(TFlowPanelItemsDrawer).TypeHandle;
                FClassParent = TGalreTiaScrollBox.cs.kw;
            }

            static dn()
            {
                lp = new FenbeBex.GUI.TFlowPanelItemsDrawer.dn();
                RuntimeHelpers.RunClassConstructor(typeof(TFlowPanelItemsDrawer).TypeHandle);
            }

            /// <summary>
            /// Clones the drawer array, then builds a TFlowPanelItemsDrawer with the given owner.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner, params TItemDrawer [] drawers)
            {
                if (drawers != null)
                {
                    drawers = (TItemDrawer[])drawers.Clone();
                }
                return new TFlowPanelItemsDrawer(AOwner, drawers);
            }
            
        }
    }
}
