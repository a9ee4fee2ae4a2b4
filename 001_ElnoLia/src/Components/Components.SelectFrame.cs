/*
 * Lets a frame serve as an item of the control listbox by implementing ISelectControl over the
 * frame's own Top, Height, Align, AlignWithMargins and Parent, so setting SCTop or SCParent
 * directly moves or re-parents the frame. Selected reads the fSelected field, and Highlighted
 * writes go through set_Highlighted. The IControl members are explicit implementations that
 * forward to virtual wrappers around the base frame's methods, so descendants can override a
 * wrapper and interface callers still reach it.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace ElnoLia.Components
{
    [TUnitName("ElnoLia.Components.SelectFrame")]
    public partial class TSelectFrame : TBaseFrame, ISelectControl, IControl
    {
        /// <summary>
        /// Backing value reported by get_Selected and by ISelectControl.Selected.
        /// </summary>
        protected internal bool fSelected;
        /// <summary>
        /// Backing value for get_Highlighted. The interface only exposes a setter, so code that
        /// needs the state reads it through get_Highlighted.
        /// </summary>
        protected internal bool fHighlighted;

        public TSelectFrame(Component AOwner) : base(AOwner)
        {
        }

        protected internal virtual bool get_Selected()
        {
            bool result = fSelected;
            return result;
        }

        protected internal virtual void set_Selected(bool value)
        {
        }

        protected internal virtual void set_Highlighted(bool value)
        {
        }

        /// <summary>
        /// The SC accessors map one-to-one onto the frame's own layout properties, so the positions
        /// and heights the listbox reads and writes are the frame's real ones.
        /// </summary>
        protected internal virtual int get_SCTop()
        {
            int result = Top;
            return result;
        }

        protected internal virtual void set_SCTop(int value)
        {
            Top = value;
        }

        protected internal virtual int get_SCHeight()
        {
            int result = Height;
            return result;
        }

        protected internal virtual void set_SCHeight(int value)
        {
            Height = value;
        }

        protected internal virtual TAlign get_SCAlign()
        {
            TAlign result = Align;
            return result;
        }

        protected internal virtual void set_SCAlign(TAlign value)
        {
            Align = value;
        }

        protected internal virtual bool get_SCAlignWithMargins()
        {
            bool result = AlignWithMargins;
            return result;
        }

        protected internal virtual void set_SCAlignWithMargins(bool value)
        {
            AlignWithMargins = value;
        }

        protected internal virtual TWinControl get_SCParent()
        {
            TWinControl result = Parent;
            return result;
        }

        /// <summary>
        /// Assigning the listbox here makes the frame its child, which is how AddItem places the
        /// frame inside the scroll box.
        /// </summary>
        protected internal virtual void set_SCParent(TWinControl value)
        {
            Parent = value;
        }

        public virtual bool get_Highlighted()
        {
            bool result = fHighlighted;
            return result;
        }

        /// <summary>
        /// Explicit implementations keep the ISelectControl members off the frame's public surface.
        /// Each one forwards to the matching virtual accessor.
        /// </summary>
        bool ISelectControl.Selected
        {
            get { return get_Selected(); }
            set { set_Selected(value); }
        }

        bool ISelectControl.Highlighted
        {
            set { set_Highlighted(value); }
        }

        int ISelectControl.SCTop
        {
            get { return get_SCTop(); }
            set { set_SCTop(value); }
        }

        int ISelectControl.SCHeight
        {
            get { return get_SCHeight(); }
            set { set_SCHeight(value); }
        }

        /// <summary>
        /// Write-only through the interface, although the protected accessors can also read
        /// alignment and margins.
        /// </summary>
        TAlign ISelectControl.SCAlign
        {
            set { set_SCAlign(value); }
        }

        bool ISelectControl.SCAlignWithMargins
        {
            set { set_SCAlignWithMargins(value); }
        }

        TWinControl ISelectControl.SCParent
        {
            get { return get_SCParent(); }
            set { set_SCParent(value); }
        }

        protected internal override void SetDragMode(TDragMode Value)/* overload */
        {
            base.SetDragMode(Value);
        }

        /// <summary>
        /// Hides rather than overrides the base method. The explicit IControl.GetDragMode below
        /// calls this version.
        /// </summary>
        protected internal new TDragMode GetDragMode()
        {
            TDragMode result = base.GetDragMode();
            return result;
        }

        /// <summary>
        /// Each explicit IControl member delegates to the virtual wrapper above it, which calls the
        /// base frame's implementation.
        /// </summary>
        TDragMode IControl.GetDragMode()/* overload */
        {
            return GetDragMode();
        }

        internal virtual void HookDelegate(string EventName, System.MulticastDelegate Handler)/* overload */
        {
            base.HookDelegate(EventName, Handler);
        }

        void IControl.HookDelegate(string EventName, System.MulticastDelegate Handler)/* overload */
        {
            HookDelegate(EventName, Handler);
        }

        protected internal override TPopupMenu GetPopupMenu()
        {
            TPopupMenu result = base.GetPopupMenu();
            return result;
        }

        internal virtual void SetPopupMenu(TPopupMenu Value)/* overload */
        {
            base.SetPopupMenu(Value);
        }

        void IControl.SetPopupMenu(TPopupMenu Value)/* overload */
        {
            SetPopupMenu(Value);
        }

        internal virtual void UnhookDelegate(string EventName, System.MulticastDelegate Handler)/* overload */
        {
            base.UnhookDelegate(EventName, Handler);
        }

        void IControl.UnhookDelegate(string EventName, System.MulticastDelegate Handler)/* overload */
        {
            UnhookDelegate(EventName, Handler);
        }

        /// <summary>
        /// Passes every message straight to the base frame without handling any here.
        /// </summary>
        protected internal override void WndProc(ref TMessage Message)
        {
            base.WndProc(ref Message);
        }

        internal virtual void RestoreWndProc()/* overload */
        {
            base.RestoreWndProc();
        }

        void IControl.RestoreWndProc()/* overload */
        {
            RestoreWndProc();
        }

        internal virtual TFont GetFont()/* overload */
        {
            TFont result = base.GetFont();
            return result;
        }

        TFont IControl.GetFont()/* overload */
        {
            return GetFont();
        }

        internal virtual void SetMouseCapture(bool Value)/* overload */
        {
            base.SetMouseCapture(Value);
        }

        void IControl.SetMouseCapture(bool Value)/* overload */
        {
            SetMouseCapture(Value);
        }

        internal virtual bool GetMouseCapture()/* overload */
        {
            bool result = base.GetMouseCapture();
            return result;
        }

        bool IControl.GetMouseCapture()/* overload */
        {
            return GetMouseCapture();
        }
    }
}
