/*
 * Panel that hands its painting to an OpenGL rendering context and reports mouse enter, mouse
 * leave and left-button-down through single-handler callbacks. Paint borrows the window's device
 * context, makes the context held in LeRCWindow current on it, and only then calls OnPaint, so
 * drawing done in the handler goes to this panel. Each mouse message handler runs the base
 * handling first and then notifies its handler. Every event's add accessor replaces the stored
 * handler, and remove clears it only when the same delegate is passed.
 */
using System;
using System.ComponentModel;
using Borland.Vcl; // vcl
using Borland.Vcl.Units; //Units

namespace OpenGLButton
{
	public partial class TOpenGLSurface: Borland.Vcl.TPanel
    {
        /// <summary>
        /// Each of these fields holds at most one handler.
        /// </summary>
        internal Borland.Vcl.TNotifyEvent FOnPaint;
        internal Borland.Vcl.TNotifyEvent FEnter;
        internal Borland.Vcl.TNotifyEvent FLeave;
        internal Borland.Vcl.TNotifyEvent FDown;

        public TOpenGLSurface(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        [Borland.Delphi.MessageMethod(Controls.CM_MOUSELEAVE)]
		public virtual void CMMouseLeave(ref TMessage Message)
		{
			// The handler is notified only after the base processing has run.
			base.CMMouseLeave(ref Message);
			if (get_leave() != null)
			{
				get_leave()(this);
			}
		}


		[Borland.Delphi.MessageMethod(Controls.CM_MOUSEENTER)]
		public virtual void CMMouseEnter(ref TMessage Message)
		{
			base.CMMouseEnter(ref Message);
			if (get_enter() != null)
			{
				get_enter()(this);
			}
		}
		

		[Borland.Delphi.MessageMethod(Messages.WM_LBUTTONDOWN)]
		public virtual void WMLButtonDown(ref TWMMouse Message)
		{
			base.WMLButtonDown(ref Message);
			// FDown is read directly, without going through a getter, and is called only when it
			// has been set.
			if (FDown != null)
			{
				FDown(this);
			}
		}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnPaint()
        {
            return FOnPaint;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnPaint(Borland.Vcl.TNotifyEvent Value)
        {
            FOnPaint = Value;
        }

        public event Borland.Vcl.TNotifyEvent OnPaint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnPaint(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { if (FOnPaint == value) set_OnPaint(null); }
        }

        /// <summary>
        /// Rendering context handle, kept as an int and widened to IntPtr for wglMakeCurrent.
        /// </summary>
        internal int LeRCWindow;
        protected internal override void Paint()
		{
			IntPtr DC = Windows.GetDC(this.Handle);
			// OnPaint is skipped when no handler is assigned or when the context cannot be made
			// current on this device context. In either case the device context is released below.
			if (FOnPaint != null && Windows.wglMakeCurrent(DC, new IntPtr(LeRCWindow)))
			{
				FOnPaint(this);
			}
			// Pairs with the GetDC call above, using the same window handle.
			Windows.ReleaseDC(this.Handle, DC);
		}


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected internal Borland.Vcl.TNotifyEvent get_enter()
        {
            return FEnter;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected internal void set_enter(Borland.Vcl.TNotifyEvent Value)
        {
            FEnter = Value;
        }

        /// <summary>
        /// Hidden from the designer, and reachable only from this assembly or from subclasses.
        /// </summary>
        [Browsable(false)]
        protected internal event Borland.Vcl.TNotifyEvent enter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_enter(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { if (FEnter == value) set_enter(null); }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected internal Borland.Vcl.TNotifyEvent get_leave()
        {
            return FLeave;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected internal void set_leave(Borland.Vcl.TNotifyEvent Value)
        {
            FLeave = Value;
        }

        [Browsable(false)]
        protected internal event Borland.Vcl.TNotifyEvent leave
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_leave(value); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { if (FLeave == value) set_leave(null); }
        }
    }
}
