/*
 * Presents an OpenGL drawing area as a panel that acts as a toggle button. The constructor fills
 * the panel with a TOpenGLSurface child and routes its enter, leave and press events to
 * enterMouse, leaveMouse and doDown. Those handlers keep FDown and FEntered and show them through
 * the bevels and the child's margins. activateOpenGL must run before setOpenGLCurrent, because it
 * sets the window's pixel format and stores the rendering context in the surface's LeRCWindow,
 * which Destroy later deletes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using static Diamonds.Units.MainInterface;

namespace OpenGLButton
{
	[TUnitName("OpenGLButton")]
	public partial class TOpenGLButton : TPanel
	{
		private const int CM_MOUSEENTER = 45075;
		private const int CM_MOUSELEAVE = 45076;
		private const uint MB_ICONERROR = 0x10;

		internal TOpenGLSurface pnlOpenGLSurface;
		/// <summary>
		/// True while pressed; any setMouseOver call that gets past its check clears it.
		/// </summary>
		internal bool FDown;
		internal bool FEntered;

		/// <summary>
		/// Releasing calls setMouseOver while FDown is still true, so its check passes and the
		/// bevels are cleared. OnClick is raised on every call, even when the value is the same as
		/// before.
		/// </summary>
		internal void setDown([In] bool value)
		{
			if (value)
			{
				BevelOuter = TBevelCut.bvLowered;
				BevelInner = TBevelCut.bvRaised;
			}
			else
				setMouseOver(FEntered);
			FDown = value;
			testMouseOver();
			if (this.OnClick != null)
				OnClick(this);
		}

		internal bool getDown()
		{
			bool result;
			result = FDown;
			return result;
		}

		internal void setMouseOver([In] bool value)
		{
			// A pressed button always passes this check, so calling it also releases the button.
			if ((value != FEntered) || FDown)
			{
				FEntered = value;
				pnlOpenGLSurface.AlignWithMargins = !FEntered;
				BevelOuter = TBevelCut.bvNone;
				BevelInner = TBevelCut.bvNone;
				FDown = false;
			}
		}

		internal void testMouseOver()
		{
			if ((Parent != null) && !FDown)
			{
				BevelOuter = TBevelCut.bvNone;
				BevelInner = TBevelCut.bvNone;
				// BevelOuter was set to bvNone just above, so the comparison is true and the
				// margins are switched on.
				pnlOpenGLSurface.AlignWithMargins = BevelOuter == TBevelCut.bvNone;
			}
		}

		internal TNotifyEvent getOpenGLPaint()
		{
			TNotifyEvent result;
			result = pnlOpenGLSurface.FOnPaint;
			return result;
		}
		internal void setOpenGLPaint([In] TNotifyEvent value) => pnlOpenGLSurface.FOnPaint = value;

		/// <summary>
		/// A pressed button only notes the hover change, so it stays pressed until it is clicked
		/// again; setDown(false) then applies the noted state.
		/// </summary>
		internal void enterMouse(object Sender) { if (FDown) FEntered = true; else setMouseOver(true); }
		internal void leaveMouse(object Sender) { if (FDown) FEntered = false; else setMouseOver(false); }
		/// <summary>
		/// Each press on the surface flips the state, so the button latches down and comes up again
		/// on the next press.
		/// </summary>
		internal void doDown(object Sender) => setDown(!FDown);

		[MessageMethod(CM_MOUSELEAVE)]
		public virtual void CMMouseLeave(ref TMessage Message)
		{
			base.CMMouseLeave(ref Message);
			leaveMouse(this);
		}

		[MessageMethod(CM_MOUSEENTER)]
		public virtual void CMMouseEnter(ref TMessage Message)
		{
			base.CMMouseEnter(ref Message);
			enterMouse(this);
		}

		public TOpenGLButton(Component AOwner) : base(AOwner)
		{
			Caption = "";
			DoubleBuffered = true;
			pnlOpenGLSurface = new TOpenGLSurface(this);
			pnlOpenGLSurface.Caption = "";
			// The surface covers the whole panel, so the button learns of hover and presses
			// through these forwarded handlers.
			pnlOpenGLSurface.FEnter = enterMouse;
			pnlOpenGLSurface.FLeave = leaveMouse;
			pnlOpenGLSurface.FDown = doDown;
			pnlOpenGLSurface.Parent = this;
			pnlOpenGLSurface.Align = TAlign.alClient;
			pnlOpenGLSurface.Margins.Left = (TMarginSize)1;
			pnlOpenGLSurface.Margins.Top = (TMarginSize)1;
			pnlOpenGLSurface.Margins.Right = (TMarginSize)1;
			pnlOpenGLSurface.Margins.Bottom = (TMarginSize)1;
			pnlOpenGLSurface.AlignWithMargins = true;
			FDown = false;
			FEntered = false;
			BevelOuter = TBevelCut.bvNone;
			pnlOpenGLSurface.BevelOuter = TBevelCut.bvNone;
		}

		public override void Destroy()
		{
			// Disposed_ makes later calls do nothing. The current context is first detached from
			// the thread, and the stored context is deleted only when that succeeds and LeRCWindow
			// is not 0.
			if (!Disposed_)
			{
				if ((int)Windows.wglMakeCurrent(IntPtr.Zero, IntPtr.Zero) != 0)
					if (pnlOpenGLSurface.LeRCWindow != 0)
						Windows.wglDeleteContext((IntPtr)pnlOpenGLSurface.LeRCWindow);
				base.Destroy();
				Disposed_ = true;
			}
		}

		[return: THandle]
		public IntPtr getDeviceContextOpenGL()
		{
			IntPtr result;
			result = Windows.GetDC(pnlOpenGLSurface.Handle);
			return result;
		}
		public int getRenderingContextOpenGL()
		{
			int result;
			result = pnlOpenGLSurface.LeRCWindow;
			return result;
		}

		public bool setOpenGLCurrent()
		{
			bool result;
			result = (int)Windows.wglMakeCurrent(getDeviceContextOpenGL(), (IntPtr)getRenderingContextOpenGL()) != 0;
			return result;
		}

		/// <summary>
		/// Errors are shown in localized message boxes rather than thrown; an exception is caught
		/// and reported with its own message.
		/// </summary>
		public unsafe void activateOpenGL()
		{
			try
			{
				tagPIXELFORMATDESCRIPTOR pfd;
				uint PixelFormat;
				IntPtr DeviceContext = getDeviceContextOpenGL();
				pfd.nSize = (ushort)sizeof(tagPIXELFORMATDESCRIPTOR);
				pfd.nVersion = 1;
				pfd.dwFlags = 37U;
				pfd.iPixelType = 0;
				pfd.cColorBits = 32;
				pfd.cRedBits = 0;
				pfd.cRedShift = 0;
				pfd.cGreenBits = 0;
				pfd.cGreenShift = 0;
				pfd.cBlueBits = 0;
				pfd.cBlueShift = 0;
				pfd.cAlphaBits = 0;
				pfd.cAlphaShift = 0;
				pfd.cAccumBits = 0;
				pfd.cAccumRedBits = 0;
				pfd.cAccumGreenBits = 0;
				pfd.cAccumBlueBits = 0;
				pfd.cAccumAlphaBits = 0;
				pfd.cDepthBits = 24;
				pfd.cStencilBits = 0;
				pfd.cAuxBuffers = 0;
				pfd.iLayerType = 0;
				pfd.bReserved = 0;
				pfd.dwLayerMask = 0;
				pfd.dwVisibleMask = 0;
				pfd.dwDamageMask = 0;
				// ChoosePixelFormat returns the index of the closest matching format, or 0 when
				// none is found; each failure path releases the DC before showing its message.
				PixelFormat = (uint)Windows.ChoosePixelFormat(DeviceContext, ref pfd);
				if (PixelFormat == 0)
				{
					Windows.ReleaseDC(pnlOpenGLSurface.Handle, DeviceContext);
					Windows.MessageBox(IntPtr.Zero, MainFormInterface.GetLanguageString(1629), MainFormInterface.GetLanguageString(255), MB_ICONERROR);
					return;
				}
				if ((int)Windows.SetPixelFormat(DeviceContext, (int)PixelFormat, ref pfd) == 0)
				{
					Windows.ReleaseDC(pnlOpenGLSurface.Handle, DeviceContext);
					Windows.MessageBox(IntPtr.Zero, MainFormInterface.GetLanguageString(1630), MainFormInterface.GetLanguageString(255), MB_ICONERROR);
					return;
				}
				// The handle is kept as an int; 0 means wglCreateContext failed, which Destroy
				// checks before deleting.
				pnlOpenGLSurface.LeRCWindow = (int)Windows.wglCreateContext(DeviceContext);
				// The pixel format stays set on the window and the context outlives the DC, so the DC
				// is given back; setOpenGLCurrent and the surface's Paint take one of their own.
				Windows.ReleaseDC(pnlOpenGLSurface.Handle, DeviceContext);
				if (pnlOpenGLSurface.LeRCWindow == 0)
				{
					Windows.MessageBox(IntPtr.Zero, MainFormInterface.GetLanguageString(1631), MainFormInterface.GetLanguageString(255), MB_ICONERROR);
				}
			}
			catch (Exception)
			{
				Windows.MessageBox(IntPtr.Zero, MainFormInterface.GetLanguageString(1628), MainFormInterface.GetLanguageString(255), MB_ICONERROR);
			}
		}


		/// <summary>
		/// Writing goes through setDown, so it restyles the bevels and raises OnClick even when the
		/// value is unchanged.
		/// </summary>
		[Browsable(true)]
		public bool down
		{
			get => getDown();
			[param: In] set => setDown(value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OpenGLPaint() => getOpenGLPaint();
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OpenGLPaint([In] TNotifyEvent value) => setOpenGLPaint(value);
		/// <summary>
		/// Adding stores the handler on the surface in place of any earlier one instead of
		/// combining them, and removing has no effect; the accessors lock on this instance.
		/// </summary>
		public event TNotifyEvent OpenGLPaint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add => set_OpenGLPaint(value);
			remove { }
		}
	}
}
