// Stand-in for Borland.Vcl.StdCtrls / ExtCtrls / Buttons / CheckLst / Menus / ActnList / AppEvnts of
// Delphi for .NET: the standard controls with their values and events; nothing is drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
	public partial class TCustomAction : TBasicAction
	{
		public TCustomAction(Component AOwner) : base(AOwner) { }
		public string Caption = "", Hint = "";
		public bool Checked, Enabled = true, Visible = true;
		public int ImageIndex = -1, GroupIndex;
		public TCustomActionList ActionList;
	}

	public partial class TCustomActionList : Component
	{
		public TCustomActionList(Component AOwner) { TComponentHelper.Create(this, AOwner); }
		public TCustomImageList Images;
	}

	public partial class TLabel : TGraphicControl
	{
		public TLabel(Component AOwner) : base(AOwner) { }
		public bool AutoSize { get; set; } = true;
		public bool WordWrap { get; set; }
	}

	public partial class TButton : TWinControl
	{
		public partial class __n83d918592905676aaf8a239e : TWinControl.__n5ba6374a88a2a02f3be7817a
		{
			public static new __n83d918592905676aaf8a239e __nb235c1e93c71e7796b98d39c = new __n83d918592905676aaf8a239e();
			public __n83d918592905676aaf8a239e() { FInstanceTypeHandle = typeof(TButton).TypeHandle; FClassParent = TWinControl.__n5ba6374a88a2a02f3be7817a.__nb235c1e93c71e7796b98d39c; }
		}
		public TButton(Component AOwner) : base(AOwner) { SetBounds(0, 0, 75, 25); }
		public int ModalResult { get; set; }
		public bool Default { get; set; }
		public bool Cancel { get; set; }
		/// <summary>Sets the parent form's ModalResult, then raises OnClick.</summary>
		public override void Click()
		{
			var f = Units.Forms.GetParentForm(this, true);
			if (f != null && ModalResult != 0) f.ModalResult = ModalResult;
			base.Click();
		}
	}

	public partial class TSpeedButton : TGraphicControl
	{
		public partial class __nb6f97c0e7e9e7df0cf518e23 : TGraphicControl.__n1c5ec5da141d933a6ea26611
		{
			public static new __nb6f97c0e7e9e7df0cf518e23 __nb235c1e93c71e7796b98d39c = new __nb6f97c0e7e9e7df0cf518e23();
			public __nb6f97c0e7e9e7df0cf518e23() { FInstanceTypeHandle = typeof(TSpeedButton).TypeHandle; FClassParent = TGraphicControl.__n1c5ec5da141d933a6ea26611.__nb235c1e93c71e7796b98d39c; }
		}
		public TSpeedButton(Component AOwner) : base(AOwner) { SetBounds(0, 0, 23, 22); ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csDoubleClicks; }
		protected internal TButtonState FState;
		bool FDown;
		/// <summary>Pressed down; a button of a group (GroupIndex) that goes down releases the others of its group in its parent.</summary>
		public bool Down
		{
			get => FDown;
			set
			{
				// Unlike the VCL's TSpeedButton, which keeps a button with GroupIndex 0 up and
				// will not release the down button of a group when AllowAllUp is false, this stub
				// stores any value as given. Going down only clears the other group members' FDown
				// fields directly, without raising anything on them.
				FDown = value;
				if (!value || GroupIndex == 0 || Parent == null) return;
				for (int i = 0; i < Parent.ControlCount; i++)
					if (Parent.get_Controls(i) is TSpeedButton b && b != this && b.GroupIndex == GroupIndex) b.FDown = false;
			}
		}
		public bool Flat { get; set; }
		public bool AllowAllUp { get; set; }
		public int GroupIndex { get; set; }
		public TBitmap Glyph { get; set; } = new TBitmap();
		public TNumGlyphs NumGlyphs { get; set; } = TNumGlyphs.ng1;
		public TButtonLayout Layout { get; set; }
		public int Spacing { get; set; } = 4;
		/// <summary>A left press holds the button down; releasing it over the button clicks it.</summary>
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button, Shift, X, Y);
			if (Button == TMouseButton.mbLeft && Enabled) FState = TButtonState.bsDown;
		}
		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button, Shift, X, Y);
			if (FState != TButtonState.bsDown) return;
			// A click here never toggles Down, unlike the VCL, where clicking a grouped speed
			// button sets it down or, with AllowAllUp, up.
			FState = Down ? TButtonState.bsExclusive : TButtonState.bsUp;
			if (X >= 0 && X < ClientWidth && Y >= 0 && Y <= ClientHeight) Click();
		}
	}

	public partial class TCustomEdit : TWinControl
	{
		public partial class __n06901dfa213556ccbfac644c : TWinControl.__n5ba6374a88a2a02f3be7817a
		{
			public static new __n06901dfa213556ccbfac644c __nb235c1e93c71e7796b98d39c = new __n06901dfa213556ccbfac644c();
			public __n06901dfa213556ccbfac644c() { FInstanceTypeHandle = typeof(TCustomEdit).TypeHandle; FClassParent = TWinControl.__n5ba6374a88a2a02f3be7817a.__nb235c1e93c71e7796b98d39c; }
		}
		public TCustomEdit(Component AOwner) : base(AOwner) { SetBounds(0, 0, 121, 21); }
		public TNotifyEvent OnChange { get; set; }
		public bool ReadOnly { get; set; }
		public TBorderStyle BorderStyle { get; set; } = TBorderStyle.bsSingle;
		/// <summary>
		/// The body is empty, so nothing is selected, unlike the VCL, where SelectAll selects the
		/// whole text of the edit.
		/// </summary>
		public void SelectAll() { }
		protected internal virtual void Change() => OnChange?.Invoke(this);
		/// <summary>A text change raises OnChange through Change, as the edit window's notification does.</summary>
		[MessageMethod(45074)] public virtual void CMTextChanged(ref TMessage Message) => Change();
	}

	public partial class TEdit : TCustomEdit { public TEdit(Component AOwner) : base(AOwner) { } }

	public partial class TCustomListControl : TWinControl
	{
		public TCustomListControl(Component AOwner) : base(AOwner) { }
		protected readonly TStrings FItems = new TStringList();
		int FItemIndex = -1;
		public TStrings Items { get => FItems; set => FItems.Assign(value); }
		public int ItemIndex { get => FItemIndex; set => FItemIndex = value >= -1 && value < FItems.Count ? value : -1; }
		public int Count => FItems.Count;
	}

	public partial class TCustomListBox : TCustomListControl { public TCustomListBox(Component AOwner) : base(AOwner) { } }
	public partial class TListBox : TCustomListBox { public TListBox(Component AOwner) : base(AOwner) { } }

	public partial class TCheckListBox : TCustomListBox
	{
		public TCheckListBox(Component AOwner) : base(AOwner) { }
		readonly List<bool> FChecked = new List<bool>();
		public TNotifyEvent OnClickCheck { get; set; }
		public bool get_Checked(int Index) => Index < FChecked.Count && FChecked[Index];
		public void set_Checked(int Index, bool Value) { if (Index < 0 || Index >= Items.Count) throw new ArgumentOutOfRangeException(nameof(Index)); while (FChecked.Count <= Index) FChecked.Add(false); FChecked[Index] = Value; }
	}

	public partial class TComboBox : TCustomComboBox
	{
		public TComboBox(Component AOwner) : base(AOwner) { }
		public TNotifyEvent OnChange { get; set; }
	}

	public partial class TRadioGroup : TCustomListControl
	{
		public TRadioGroup(Component AOwner) : base(AOwner) { }
	}

	public partial class TCustomPanel : TCustomControl
	{
		public partial class __nde9186c65e245920356fb073 : TComponentClass
		{
			public static __nde9186c65e245920356fb073 __nb235c1e93c71e7796b98d39c = new __nde9186c65e245920356fb073();
			public __nde9186c65e245920356fb073() { FInstanceTypeHandle = typeof(TCustomPanel).TypeHandle; }
		}
		public TCustomPanel(Component AOwner) : base(AOwner) { SetBounds(0, 0, 185, 41); ControlStyle |= TControlStyle.csAcceptsControls; }
		public TBorderStyle BorderStyle { get; set; }
		public bool ParentBackground { get; set; } = true;
	}

	public partial class TPanel : TCustomPanel { public TPanel(Component AOwner) : base(AOwner) { } }

	public partial class TShape : TGraphicControl
	{
		public TShape(Component AOwner) : base(AOwner) { SetBounds(0, 0, 65, 65); }
		public TPen Pen { get; } = new TPen();
	}

	public partial class TMenuItem : Component
	{
		public TMenuItem(Component AOwner) { TComponentHelper.Create(this, AOwner); }
		public string Caption { get; set; } = "";
		public bool Checked { get; set; }
		public bool Enabled { get; set; } = true;
		public TNotifyEvent OnClick { get; set; }
		public void Click() => OnClick?.Invoke(this);
	}

	public partial class TPopupMenu : Component
	{
		public TPopupMenu(Component AOwner) { TComponentHelper.Create(this, AOwner); }
		public TNotifyEvent OnPopup { get; set; }
	}

	/// <summary>A timer that does not tick by itself: Timer() raises OnTimer when it is enabled.</summary>
	public partial class TTimer : Component
	{
		public TTimer(Component AOwner) { TComponentHelper.Create(this, AOwner); }
		public bool Enabled { get; set; } = true;
		public int Interval { get; set; } = 1000;
		public TNotifyEvent OnTimer { get; set; }
		public void Timer() { if (Enabled) OnTimer?.Invoke(this); }
	}

	/// <summary>Hooks the application's messages: OnMessage sees each message the queue delivers.</summary>
	public partial class TApplicationEvents : Component
	{
		public TApplicationEvents(Component AOwner) { TComponentHelper.Create(this, AOwner); MessageQueue.OnMessage += Message; }
		public TMessageEvent OnMessage { get; set; }
		void Message(ref tagMSG Msg, ref bool Handled) => OnMessage?.Invoke(ref Msg, ref Handled);
		protected override void Dispose(bool disposing) { MessageQueue.OnMessage -= Message; base.Dispose(disposing); }
	}
}
