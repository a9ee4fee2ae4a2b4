// Stand-in for Borland.Vcl.Controls of Delphi for .NET: TControl, TWinControl, TGraphicControl and
// their enums, events and action links. Controls keep their property values, Parent/Controls links and
// raise their events when the raising methods are called; nothing is drawn and no window is created.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
	public enum TAlign { alNone, alTop, alBottom, alLeft, alRight, alClient, alCustom }
	[Flags] public enum TAnchors { akLeft = 1, akTop = 2, akRight = 4, akBottom = 8 }
	public enum TBiDiMode { bdLeftToRight, bdRightToLeft, bdRightToLeftNoAlign, bdRightToLeftReadingOnly }
	public enum TDragMode { dmManual, dmAutomatic }
	public enum TMouseButton { mbLeft, mbRight, mbMiddle }
	public enum TMouseActivate { maDefault, maActivate, maActivateAndEat, maNoActivate, maNoActivateAndEat }
	public enum TBorderStyle { bsNone, bsSingle, bsSizeable, bsDialog, bsToolWindow, bsSizeToolWin }
	[Flags] public enum TShiftState { ssShift = 1, ssAlt = 2, ssCtrl = 4, ssLeft = 8, ssRight = 16, ssMiddle = 32, ssDouble = 64 }
	[Flags]
	public enum TControlStyle
	{
		csAcceptsControls = 1, csCaptureMouse = 2, csDesignInteractive = 4, csClickEvents = 8, csFramed = 16, csSetCaption = 32,
		csOpaque = 64, csDoubleClicks = 128, csFixedWidth = 256, csFixedHeight = 512, csNoDesignVisible = 1024, csReplicatable = 2048,
		csNoStdEvents = 4096, csDisplayDragImage = 8192, csReflector = 16384, csActionClient = 32768, csMenuEvents = 65536,
	}
	public enum TCursor : short { crDefault = 0, crNone = -1, crArrow = -2, crCross = -3, crIBeam = -4, crHourGlass = -11, crDrag = -12, crHandPoint = -21 }
	public enum TButtonState : byte { bsUp, bsDisabled, bsDown, bsExclusive }
	public enum TButtonLayout : byte { blGlyphLeft, blGlyphRight, blGlyphTop, blGlyphBottom }
	public enum TNumGlyphs : byte { From1 = 1, From2, From3, From4, ng1 = 1, ng2, ng3, ng4 }

	public delegate void TMouseEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y);
	public delegate void TMouseMoveEvent(object Sender, TShiftState Shift, int X, int Y);
	public delegate void TMouseActivateEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y, int HitTest, ref TMouseActivate MouseActivate);
	public delegate void TKeyEvent(object Sender, ref ushort Key, TShiftState Shift);
	public delegate void TKeyPressEvent(object Sender, ref char Key);
	public delegate void TMessageEvent(ref tagMSG Msg, ref bool Handled);

	[AttributeUsage(AttributeTargets.All)] public sealed class TCaptionAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All)] public sealed class THandleAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All)] public sealed class HRESULTAttribute : Attribute { }

	/// <summary>Metaclass of components: its factory creates an instance of the class it stands for.</summary>
	public partial class TComponentClass : __na21253d601aa31a4612b438b
	{
		public virtual object __n44d8890f883820620ec58307(Component AOwner) => Activator.CreateInstance(InstanceType, AOwner);
	}

	public partial class TSizeConstraints : MarshalByRefObject
	{
		public int MaxHeight;
	}

	public interface IControl
	{
		TDragMode GetDragMode();
		void HookDelegate(string EventName, MulticastDelegate Handler);
		void SetPopupMenu(TPopupMenu Value);
		void UnhookDelegate(string EventName, MulticastDelegate Handler);
		void RestoreWndProc();
		TFont GetFont();
		void SetMouseCapture(bool Value);
		bool GetMouseCapture();
	}

	/// <summary>Link between a control and its action: the control follows the action's properties.</summary>
	public partial class TControlActionLink : MarshalByRefObject
	{
		public partial class __n4f31168109e193225ace31bf : __na21253d601aa31a4612b438b
		{
			public static __n4f31168109e193225ace31bf __nb235c1e93c71e7796b98d39c = new __n4f31168109e193225ace31bf();
			public __n4f31168109e193225ace31bf() { FInstanceTypeHandle = typeof(TControlActionLink).TypeHandle; }
			public virtual object __n44d8890f883820620ec58307(object AClient) => new TControlActionLink(AClient);
		}
		protected TControl FClient;
		public TBasicAction Action;
		public TControlActionLink(object AClient) { FClient = AClient as TControl; }
	}

	/// <summary>The VCL's TControl over System.ComponentModel.Component.</summary>
	public partial class TControl : Component
	{
		protected internal bool Disposed_;
		TWinControl FParent;
		string FCaption = "";
		bool FEnabled = true;
		internal bool FVisible = true;
		TFont FFont = new TFont();
		TBasicAction FAction;
		protected internal int FLeft, FTop, FWidth, FHeight;

		public TControl(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			FFont.OnChange = _ => Perform(45070, IntPtr.Zero, IntPtr.Zero);
		}

		// TComponent members
		public string Name { get => TComponentHelper.GetName(this); set => TComponentHelper.SetName(this, value); }
		public object Tag { get => TComponentHelper.GetTag(this); set => TComponentHelper.SetTag(this, value); }
		public Component FindComponent(string AName) => TComponentHelper.FindComponent(this, AName);
		public TComponentState ComponentState => TComponentHelper.get_ComponentState(this);
		protected internal virtual void Loaded() => TComponentHelper.Loaded(this);
		public void Free() => Dispose();
		public virtual void Destroy() { }
		protected override void Dispose(bool disposing)
		{
			if (disposing && !Disposed_)
			{
				TComponentHelper.Destroying(this);
				TComponentHelper.DestroyComponents(this);
				Destroy();
				if (FParent != null) Parent = null;
				var owner = TComponentHelper.get_Owner(this);
				if (owner != null) TComponentHelper.RemoveComponent(owner, this);
				Disposed_ = true;
			}
			base.Dispose(disposing);
		}

		// Position and layout
		public int Left { get => FLeft; set => SetBounds(value, FTop, FWidth, FHeight); }
		public int Top { get => FTop; set => SetBounds(FLeft, value, FWidth, FHeight); }
		public int Width { get => FWidth; set => SetBounds(FLeft, FTop, value, FHeight); }
		public int Height { get => FHeight; set => SetBounds(FLeft, FTop, FWidth, value); }
		/// <summary>
		/// Resize runs on every call here, even when the bounds are unchanged, and Constraints are
		/// not applied, unlike the VCL, which skips unchanged bounds and holds the new size to the
		/// constraints first.
		/// </summary>
		public virtual void SetBounds(int ALeft, int ATop, int AWidth, int AHeight) { FLeft = ALeft; FTop = ATop; FWidth = AWidth; FHeight = AHeight; Resize(); }
		protected internal virtual void Resize() => OnResize?.Invoke(this);
		/// <summary>
		/// The client size is the full Width and Height in this stub, unlike the VCL, where a
		/// windowed control's client area leaves out its borders and scroll bars.
		/// </summary>
		public int ClientWidth { get => FWidth; set => Width = value; }
		public int ClientHeight { get => FHeight; set => Height = value; }
		public TRect ClientRect => TRect.Create(0, 0, ClientWidth, ClientHeight);
		public TRect BoundsRect => TRect.Create(FLeft, FTop, FLeft + FWidth, FTop + FHeight);
		public TAlign Align { get; set; }
		public bool AlignWithMargins { get; set; }
		public TAnchors Anchors { get; set; } = TAnchors.akLeft | TAnchors.akTop;
		public TBiDiMode BiDiMode { get; set; }
		public TSizeConstraints Constraints { get; set; } = new TSizeConstraints();
		public TControlStyle ControlStyle { get; set; } = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
		public TCursor Cursor { get; set; }
		TDragMode FDragMode;
		protected internal virtual void SetDragMode(TDragMode Value) => FDragMode = Value;
		protected internal TDragMode GetDragMode() => FDragMode;
		public int DrawTextBiDiModeFlags(int Flags) => BiDiMode == TBiDiMode.bdLeftToRight ? Flags : Flags | 2;

		// Appearance
		public string Caption { get => FCaption; set => SetText(value); }
		public string Text { get => FCaption; set => SetText(value); }
		protected internal void SetText(string Value) { if (FCaption != (Value ?? "")) { FCaption = Value ?? ""; Perform(45074, IntPtr.Zero, IntPtr.Zero); } }
		public string Hint { get; set; } = "";
		public bool ShowHint { get; set; }
		public bool ParentShowHint { get; set; } = true;
		public bool ParentFont { get; set; } = true;
		public bool ParentColor { get; set; } = true;
		public bool ParentBiDiMode { get; set; } = true;
		public TColor Color { get; set; } = TColor.clBtnFace;
		public TFont Font { get => GetFont(); set => FFont.Assign(value); }
		protected internal TFont GetFont() => FFont;
		public TPopupMenu PopupMenu { get => GetPopupMenu(); set => SetPopupMenu(value); }
		TPopupMenu FPopupMenu;
		protected internal virtual TPopupMenu GetPopupMenu() => FPopupMenu;
		protected internal void SetPopupMenu(TPopupMenu Value) => FPopupMenu = Value;
		public bool Enabled { get => FEnabled; set { if (FEnabled != value) { FEnabled = value; Perform(45068, IntPtr.Zero, IntPtr.Zero); } } }
		public bool Visible { get => FVisible; set { if (FVisible != value) { FVisible = value; Perform(45079, IntPtr.Zero, IntPtr.Zero); } } }
		public void Show() => Visible = true;
		public void Hide() => Visible = false;
		public bool stored_Anchors() => true; public bool stored_BiDiMode() => true; public bool stored_Caption() => true;
		public bool stored_Enabled() => true; public bool stored_Font() => true; public bool stored_ShowHint() => true;
		public bool stored_Visible() => true; public bool stored_OnClick() => true;
		/// <summary>
		/// Invalidate, Repaint, Refresh and Update do nothing in this stub, unlike the VCL, where
		/// they have the control repainted.
		/// </summary>
		public virtual void Invalidate() { }
		public virtual void Repaint() { }
		public void Refresh() => Repaint();
		public virtual void Update() { }
		protected internal virtual IntPtr GetPalette() => IntPtr.Zero;

		// Parent
		public TWinControl Parent { get => FParent; set => SetParent(value); }
		protected internal virtual void SetParent(TWinControl AParent)
		{
			if (FParent == AParent) return;
			FParent?.FControls.Remove(this);
			FParent?.ControlListChange(this, false);
			FParent = AParent;
			AParent?.FControls.Add(this);
			AParent?.ControlListChange(this, true);
		}
		public virtual bool HasParent() => FParent != null;
		public void BringToFront() { if (FParent != null) { FParent.FControls.Remove(this); FParent.FControls.Add(this); } }

		// Actions
		public TBasicAction Action
		{
			get => FAction;
			set
			{
				FAction = value;
				if (value == null) { ActionLink = null; return; }
				ActionLink = (TControlActionLink)GetActionLinkClass().__n44d8890f883820620ec58307(this);
				ActionLink.Action = value;
				ActionChange(value, (ComponentState & TComponentState.csLoading) != 0);
			}
		}
		public TControlActionLink ActionLink { get; protected set; }
		protected internal virtual TControlActionLink.__n4f31168109e193225ace31bf GetActionLinkClass() => TControlActionLink.__n4f31168109e193225ace31bf.__nb235c1e93c71e7796b98d39c;
		/// <summary>Takes the action's caption, enabled state, hint, visibility and OnExecute.</summary>
		protected internal virtual void ActionChange(object Sender, bool CheckDefaults)
		{
			if (Sender is TCustomAction a)
			{
				if (!CheckDefaults || Caption == "") Caption = a.Caption;
				if (!CheckDefaults || Enabled) Enabled = a.Enabled;
				if (!CheckDefaults || Hint == "") Hint = a.Hint;
				if (!CheckDefaults || Visible) Visible = a.Visible;
				if (!CheckDefaults || OnClick == null) OnClick = a.OnExecute;
			}
		}

		// Events
		public TNotifyEvent OnClick { get; set; }
		public TNotifyEvent OnDblClick { get; set; }
		public TNotifyEvent OnResize { get; set; }
		public TNotifyEvent OnMouseEnter { get; set; }
		public TNotifyEvent OnMouseLeave { get; set; }
		public TMouseEvent OnMouseDown { get; set; }
		public TMouseEvent OnMouseUp { get; set; }
		public TMouseMoveEvent OnMouseMove { get; set; }
		public TMouseActivateEvent OnMouseActivate { get; set; }

		/// <summary>Runs the action when there is one and OnClick is its OnExecute, else OnClick.</summary>
		public virtual void Click()
		{
			if (OnClick != null && (FAction == null || OnClick != FAction.OnExecute)) OnClick(this);
			else FAction?.Execute();
		}
		protected internal virtual void DblClick() => OnDblClick?.Invoke(this);
		protected internal virtual void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y) => OnMouseDown?.Invoke(this, Button, Shift, X, Y);
		protected internal virtual void MouseMove(TShiftState Shift, int X, int Y) => OnMouseMove?.Invoke(this, Shift, X, Y);
		protected internal virtual void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y) => OnMouseUp?.Invoke(this, Button, Shift, X, Y);

		// Messages
		/// <summary>Sends a message to the control at once and returns its Result.</summary>
		public IntPtr Perform(int Msg, IntPtr WParam, IntPtr LParam)
		{
			var m = new TMessage(Msg, WParam, LParam);
			WndProc(ref m);
			return m.Result;
		}
		protected internal virtual void WndProc(ref TMessage Message)
		{
			object m = Message;
			TObjectHelper.Dispatch(this, ref m);
			if (m is TMessage r) Message.Result = r.Result;
		}
		public virtual void DefaultHandler(ref object Message) { }
		protected internal void RestoreWndProc() { }
		protected internal void HookDelegate(string EventName, MulticastDelegate Handler) { }
		protected internal void UnhookDelegate(string EventName, MulticastDelegate Handler) { }
		bool FMouseCapture;
		protected internal void SetMouseCapture(bool Value) => FMouseCapture = Value;
		protected internal bool GetMouseCapture() => FMouseCapture;

		static TPoint Pos(TWMMouse M) => new TPoint(M.XPos, M.YPos);
		/// <summary>
		/// The shift state is always empty here, unlike the VCL, which builds it from the keys and
		/// buttons the mouse message reports.
		/// </summary>
		[MessageMethod(512)] public virtual void WMMouseMove(ref TWMMouse Message) { var p = Pos(Message); MouseMove((TShiftState)0, p.X, p.Y); }
		bool FClicked;
		/// <summary>With csClickEvents a press and a release inside the control click it, as in the VCL.</summary>
		[MessageMethod(Units.Messages.WM_LBUTTONDOWN)] public virtual void WMLButtonDown(ref TWMMouse Message)
		{
			FClicked = (ControlStyle & TControlStyle.csClickEvents) != 0;
			var p = Pos(Message); MouseDown(TMouseButton.mbLeft, TShiftState.ssLeft, p.X, p.Y);
		}
		[MessageMethod(514)] public virtual void WMLButtonUp(ref TWMMouse Message)
		{
			var p = Pos(Message);
			if (FClicked) { FClicked = false; if (p.X >= 0 && p.X < ClientWidth && p.Y >= 0 && p.Y < ClientHeight) Click(); }
			// MouseUp always gets an empty shift state here, unlike the VCL, which takes it from
			// the message.
			MouseUp(TMouseButton.mbLeft, (TShiftState)0, p.X, p.Y);
		}
		[MessageMethod(Units.Messages.WM_LBUTTONDBLCLK)] public virtual void WMLButtonDblClk(ref TWMMouse Message)
		{
			var p = Pos(Message);
			MouseDown(TMouseButton.mbLeft, TShiftState.ssLeft | TShiftState.ssDouble, p.X, p.Y);
			if ((ControlStyle & TControlStyle.csDoubleClicks) != 0) DblClick();
		}
		[MessageMethod(Units.Controls.CM_MOUSEENTER)] public virtual void CMMouseEnter(ref TMessage Message) => OnMouseEnter?.Invoke(this);
		[MessageMethod(Units.Controls.CM_MOUSELEAVE)] public virtual void CMMouseLeave(ref TMessage Message) => OnMouseLeave?.Invoke(this);
	}

	/// <summary>A windowed control: holds child controls and gets a handle for messages.</summary>
	public partial class TWinControl : TControl
	{
		public partial class __n5ba6374a88a2a02f3be7817a : TComponentClass
		{
			public static __n5ba6374a88a2a02f3be7817a __nb235c1e93c71e7796b98d39c = new __n5ba6374a88a2a02f3be7817a();
			public __n5ba6374a88a2a02f3be7817a() { FInstanceTypeHandle = typeof(TWinControl).TypeHandle; }
		}
		internal readonly List<TControl> FControls = new List<TControl>();
		IntPtr FHandle;
		public TWinControl(Component AOwner) : base(AOwner) { }
		public int ControlCount => FControls.Count;
		public TControl get_Controls(int Index) => FControls[Index];
		public IntPtr Handle => FHandle == IntPtr.Zero ? (FHandle = MessageQueue.NewHandle(this)) : FHandle;
		public bool HandleAllocated() => FHandle != IntPtr.Zero;
		public virtual bool Showing => Visible && Parent != null && Parent.Showing;
		public int TabOrder { get; set; }
		public bool TabStop { get; set; }
		[ThreadStatic] static TWinControl FFocused;
		/// <summary>True for the control that has the focus: the one SetFocus gave it last (on this thread).</summary>
		public bool Focused() => FFocused == this;
		/// <summary>Takes the focus: the control that had it gets OnExit, this one OnEnter.</summary>
		public virtual void SetFocus()
		{
			// This stub does not check whether the control is enabled and visible, unlike the VCL,
			// whose SetFocus raises EInvalidOperation when the control cannot take the focus.
			if (FFocused == this) return;
			var old = FFocused;
			FFocused = this;
			old?.OnExit?.Invoke(old);
			OnEnter?.Invoke(this);
		}
		public TNotifyEvent OnEnter { get; set; }
		public TNotifyEvent OnExit { get; set; }
		public TKeyEvent OnKeyDown { get; set; }
		public TKeyPressEvent OnKeyPress { get; set; }
		protected internal virtual void KeyDown(ref ushort Key, TShiftState Shift) => OnKeyDown?.Invoke(this, ref Key, Shift);
		protected internal virtual void KeyPress(ref char Key) => OnKeyPress?.Invoke(this, ref Key);
		/// <summary>
		/// KeyDown always gets an empty shift state in this stub, unlike the VCL, which reads
		/// Shift, Ctrl and Alt from the keyboard.
		/// </summary>
		[MessageMethod(256)] public virtual void WMKeyDown(ref TWMKey Message) { var k = Message.CharCode; KeyDown(ref k, (TShiftState)0); Message.CharCode = k; }
		[MessageMethod(258)] public virtual void WMChar(ref TWMKey Message) { var c = (char)Message.CharCode; KeyPress(ref c); Message.CharCode = c; }
		protected override void Dispose(bool disposing)
		{
			if (disposing) { MessageQueue.Remove(FHandle); foreach (var c in FControls.ToArray()) c.Parent = null; }
			base.Dispose(disposing);
		}
	}

	/// <summary>A control without a window that paints on its parent's canvas.</summary>
	public partial class TGraphicControl : TControl
	{
		public partial class __n1c5ec5da141d933a6ea26611 : TComponentClass
		{
			public static __n1c5ec5da141d933a6ea26611 __nb235c1e93c71e7796b98d39c = new __n1c5ec5da141d933a6ea26611();
			public __n1c5ec5da141d933a6ea26611() { FInstanceTypeHandle = typeof(TGraphicControl).TypeHandle; }
		}
		public TGraphicControl(Component AOwner) : base(AOwner) { }
		public TCanvas Canvas { get; } = new TCanvas();
		protected internal virtual void Paint() { }
		/// <summary>WM_PAINT paints the control (on a canvas that draws nothing).</summary>
		[MessageMethod(15)] public virtual void WMPaint(ref TMessage Message) => Paint();
	}

	public partial class TCustomControl : TWinControl
	{
		public TCustomControl(Component AOwner) : base(AOwner) { }
		public TCanvas Canvas { get; } = new TCanvas();
		protected internal virtual void Paint() { }
		[MessageMethod(15)] public virtual void WMPaint(ref TMessage Message) => Paint();
	}
}
