// Stand-in for Borland.Vcl.Forms of Delphi for .NET: forms, frames, scroll boxes, Application and
// Screen. Form and frame constructors read the class's .dfm layout (DfmReader). No window is shown:
// ShowModal raises the show and activate events, delivers the queued messages and returns ModalResult.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
	public enum TCloseAction { caNone, caHide, caFree, caMinimize }
	public enum TPosition { poDesigned, poDefault, poDefaultPosOnly, poDefaultSizeOnly, poScreenCenter, poDesktopCenter, poMainFormCenter, poOwnerFormCenter }
	public delegate void TCloseEvent(object Sender, ref TCloseAction Action);
	public delegate void TCloseQueryEvent(object Sender, ref bool CanClose);

	public partial class TControlScrollBar : MarshalByRefObject
	{
		public bool Tracking, Visible = true;
		public int Position, Increment = 8;
	}

	public partial class TScrollingWinControl : TWinControl
	{
		public TScrollingWinControl(Component AOwner) : base(AOwner) { ControlStyle |= TControlStyle.csAcceptsControls; }
		public TControlScrollBar VertScrollBar { get; } = new TControlScrollBar();
	}

	public partial class TScrollBox : TScrollingWinControl
	{
		public partial class __n94a25b5193f8c31ce6b2fe1f : TWinControl.__n5ba6374a88a2a02f3be7817a
		{
			public static new __n94a25b5193f8c31ce6b2fe1f __nb235c1e93c71e7796b98d39c = new __n94a25b5193f8c31ce6b2fe1f();
			public __n94a25b5193f8c31ce6b2fe1f() { FInstanceTypeHandle = typeof(TScrollBox).TypeHandle; FClassParent = TWinControl.__n5ba6374a88a2a02f3be7817a.__nb235c1e93c71e7796b98d39c; }
		}
		public TScrollBox(Component AOwner) : base(AOwner) { SetBounds(0, 0, 185, 41); }
		public TBorderStyle BorderStyle { get; set; } = TBorderStyle.bsSingle;
	}

	public partial class TGlassFrame : MarshalByRefObject
	{
		public bool Enabled, SheetOfGlass;
		public int Left, Top, Right, Bottom;
		public bool FrameExtended() => Enabled && (SheetOfGlass || Left != 0 || Top != 0 || Right != 0 || Bottom != 0);
		public bool IntersectsControl(TControl Control) => FrameExtended();
	}

	/// <summary>A form: created from its .dfm layout; Show/ShowModal/Close raise the form's events.</summary>
	public partial class TCustomForm : TScrollingWinControl
	{
		bool FShowing;
		public TCustomForm(Component AOwner) : base(AOwner) { FVisible = false; DfmReader.Load(this); }
		/// <summary>CreateNew: a form without its layout.</summary>
		public TCustomForm(Component AOwner, int Dummy) : base(AOwner) { FVisible = false; }
		public int ModalResult { get; set; }
		public TBorderStyle BorderStyle { get; set; } = TBorderStyle.bsSizeable;
		public TPosition Position { get; set; }
		public TGlassFrame GlassFrame { get; } = new TGlassFrame();
		public bool KeyPreview { get; set; }
		public override bool Showing => FShowing;
		public TNotifyEvent OnCreate { get; set; }
		public TNotifyEvent OnShow { get; set; }
		public TNotifyEvent OnActivate { get; set; }
		public TNotifyEvent OnDeactivate { get; set; }
		public TNotifyEvent OnHide { get; set; }
		public TNotifyEvent OnDestroy { get; set; }
		public TCloseEvent OnClose { get; set; }
		public TCloseQueryEvent OnCloseQuery { get; set; }

		protected internal virtual void DoShow() => OnShow?.Invoke(this);
		protected internal virtual void Activate() => OnActivate?.Invoke(this);
		protected internal virtual void DoHide() => OnHide?.Invoke(this);
		protected internal override void Loaded() { base.Loaded(); }
		internal void AfterLoad() => OnCreate?.Invoke(this);

		public new void Show()
		{
			Visible = true;
			if (!FShowing) { FShowing = true; DoShow(); Units.Forms.Screen.ActiveForm = this; Activate(); }
		}

		/// <summary>Shows the form, delivers queued messages, closes it and returns ModalResult.</summary>
		public virtual int ShowModal()
		{
			ModalResult = 0;
			FormState |= TFormState.fsModal;
			Show();
			Application.ProcessMessages();
			// Unlike the VCL, which loops until ModalResult turns non-zero, this stub delivers the
			// queued messages once and, if none of them set a result, returns 2 (mrCancel).
			if (ModalResult == 0) ModalResult = 2;
			CloseModal();
			FormState &= ~TFormState.fsModal;
			return ModalResult;
		}

		bool CloseQuery() { bool can = true; OnCloseQuery?.Invoke(this, ref can); return can; }

		void CloseModal()
		{
			var action = TCloseAction.caHide;
			if (CloseQuery()) OnClose?.Invoke(this, ref action); else action = TCloseAction.caNone;
			if (action != TCloseAction.caNone) DoHideForm();
		}

		void DoHideForm() { Visible = false; if (FShowing) { FShowing = false; DoHide(); } }

		/// <summary>
		/// In the VCL, closing a modal form only sets ModalResult and lets the modal loop close it
		/// later; here the close query and OnClose run at once even while ShowModal runs.
		/// </summary>
		public void Close()
		{
			if (!CloseQuery()) return;
			var action = TCloseAction.caHide;
			OnClose?.Invoke(this, ref action);
			if (action == TCloseAction.caHide || action == TCloseAction.caMinimize) DoHideForm();
			else if (action == TCloseAction.caFree) Release();
		}

		/// <summary>
		/// The VCL posts a message and frees the form later, but this stub hides and frees it at
		/// once.
		/// </summary>
		public void Release() { DoHideForm(); Free(); }

		protected override void Dispose(bool disposing)
		{
			if (disposing && !Disposed_) OnDestroy?.Invoke(this);
			base.Dispose(disposing);
		}

		public static TApplication Application => Units.Forms.Application;
	}

	public partial class TForm : TCustomForm
	{
		public TForm(Component AOwner) : base(AOwner) { }
		public TForm(Component AOwner, int Dummy) : base(AOwner, Dummy) { }
	}

	/// <summary>A frame: created from its .dfm layout like a form, shown inside its parent.</summary>
	public partial class TCustomFrame : TScrollingWinControl
	{
		public TCustomFrame(Component AOwner) : base(AOwner) { SetBounds(0, 0, 320, 240); DfmReader.Load(this); }
	}

	public partial class TFrame : TCustomFrame
	{
		public partial class __nfdc455896f880c51fe8dffc6 : TWinControl.__n5ba6374a88a2a02f3be7817a
		{
			public static new __nfdc455896f880c51fe8dffc6 __nb235c1e93c71e7796b98d39c = new __nfdc455896f880c51fe8dffc6();
			public __nfdc455896f880c51fe8dffc6() { FInstanceTypeHandle = typeof(TFrame).TypeHandle; FClassParent = TWinControl.__n5ba6374a88a2a02f3be7817a.__nb235c1e93c71e7796b98d39c; }
		}
		public TFrame(Component AOwner) : base(AOwner) { }
	}

	/// <summary>The application: no message loop of its own; Run returns when there is no main form.</summary>
	public partial class TApplication : Component
	{
		public string ExeName => global::System.Reflection.Assembly.GetEntryAssembly()?.Location ?? global::System.IO.Path.Combine(global::System.AppDomain.CurrentDomain.BaseDirectory, "Application.exe");
		public TCustomForm MainForm { get; private set; }
		public void Initialize() { }
		public void ProcessMessages() => MessageQueue.Deliver();
		/// <summary>Shows the main form and delivers the queued messages; returns at once without one.</summary>
		public void Run()
		{
			// The VCL runs the message loop until the application ends, but this stub returns
			// after one delivery.
			if (MainForm == null) return;
			MainForm.Show();
			ProcessMessages();
		}
	}

	public partial class TScreen : Component
	{
		readonly Dictionary<int, IntPtr> FCursors = new Dictionary<int, IntPtr>();
		public TCursor Cursor { get; set; }
		public void set_Cursors(int Index, IntPtr Handle) => FCursors[Index] = Handle;
		/// <summary>
		/// This stub reports a fixed 1024 by 768 screen, where the VCL reports the real desktop
		/// size.
		/// </summary>
		public int Width => 1024;
		public int Height => 768;
	}
}
