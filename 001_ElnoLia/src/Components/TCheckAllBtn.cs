/*
 * Draws a tri-state check box with an optional caption and can be bound to a TCheckListBox so that
 * one click checks or unchecks all of its items. ConnectCheckListBox takes over the list's
 * OnClickCheck and saves any earlier handler. After that, each item toggle runs UpdateCheckedState
 * before the saved handler, and DisconnectCheckListBox puts the saved handler back. Click moves
 * the state on and copies it to every item. DoDraw gets both rectangles from
 * CalcTextAndCheckBoxPos and paints them through the theme services when the control is themed, or
 * with DrawFrameControl when it is not.
 */
namespace ElnoLia.Components
{
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	using Borland.Vcl;
	using Borland.Vcl.Units;
	using ElnoLia.Components.Units;

	[Borland.Delphi.TUnitNameAttribute("ElnoLia.Components.CheckAllButton")]
	public partial class TCheckAllBtn : TCustomDrawnButton
	{
		internal ECheckedState FCheckedState;

		internal TCheckListBox FConnectedCheckListBox;

		/// <summary>
		/// Holds the list's OnClickCheck handler from before connection. It is called after this
		/// button's own handling and restored on disconnect.
		/// </summary>
		internal TNotifyEvent FBackupOnClickCheckHandler;

		internal int FSpacing;

		internal int FMargin;

		/// <summary>
		/// The check box size comes from the theme part size. With an empty caption the box is
		/// centred across Client; otherwise it sits FMargin from the left edge. Vertically it is
		/// always centred: a 20-pixel-high client and a 13-pixel box give top = Client.Top + (20 -
		/// 13 + 1) / 2 = Client.Top + 4.
		/// </summary>
		internal void CalcTextAndCheckBoxPos([In] TRect Client, out TRect ChkBounds, out TRect TextBounds)
		{
			TPoint size = Types.Point(Client.Right - Client.Left, Client.Bottom - Client.Top);
			TPoint func;
			TSize checkBoxSize;
			ElnoLia.Components.Units.Themes.GetThemePartSize(Borland.Vcl.Units.Themes.ThemeServices().get_Theme(TThemedElement.teButton), this.Canvas.Handle, 3, 1, System.IntPtr.Zero, THEMESIZE.TS_DRAW, out checkBoxSize);
			if (this.Caption == "")
			{
				ChkBounds.Left = Client.Left + (size.X - checkBoxSize.Width + 1) / 2;
			}
			else
			{
				ChkBounds.Left = Client.Left + this.FMargin;
			}
			ChkBounds.Right = ChkBounds.Left + checkBoxSize.Width;
			ChkBounds.Top = Client.Top + (size.Y - checkBoxSize.Height + 1) / 2;
			ChkBounds.Bottom = ChkBounds.Top + checkBoxSize.Height;
			string text = this.Caption;
			if (((((text != null) ? text.Length : 0) > 0)))
			{
				// The text rectangle starts Spacing pixels right of the box, with zero height. The
				// size read back from the rectangle after DrawText gives the text height, which is
				// then centred the same way as the box.
				TextBounds = Types.Rect(ChkBounds.Right + this.Spacing, 0, Client.Right, 0);
				Borland.Vcl.Units.Windows.DrawText(this.Canvas.Handle, this.Caption, ((this.Caption != null) ? this.Caption.Length : 0), ref TextBounds, 1024);
				func = Types.Point(TextBounds.Right - TextBounds.Left, TextBounds.Bottom - TextBounds.Top);
				TextBounds.Top = Client.Top + (size.Y - func.Y + 1) / 2;
				TextBounds.Bottom = TextBounds.Top + func.Y;
			}
			else
			{
				// With no caption both outputs are zeroed, so DrawButtonText gets an empty
				// rectangle.
				TextBounds = Types.Rect(0, 0, 0, 0);
				func = Types.Point(0, 0);
			}
		}

		internal void SetSpacing(int Value)
		{
			if (this.FSpacing != Value)
			{
				this.FSpacing = Value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// A value below -1, or one equal to the current margin, is ignored without a repaint.
		/// </summary>
		internal void SetMargin(int Value)
		{
			if ((Value != this.FMargin && Value >= -1))
			{
				this.FMargin = Value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Repaints even when the value is unchanged.
		/// </summary>
		internal void SetCheckedState(ECheckedState NewValue)
		{
			this.FCheckedState = NewValue;
			this.Invalidate();
		}

		/// <summary>
		/// Runs as the connected list's OnClickCheck. It recomputes the button state first, then
		/// forwards the original sender to the saved handler.
		/// </summary>
		internal void CheckListBoxCheckChanged(object Sender)
		{
			this.UpdateCheckedState();
			if (this.FBackupOnClickCheckHandler != null)
			{
				this.FBackupOnClickCheckHandler(Sender);
			}
		}

		protected internal override void DoDraw(TRect clientRect, TButtonState state)
		{
			TThemedButton elem = new TThemedButton();
			int FrameState = new int();
			TThemedElementDetails buttonDetails;
			TRect chkBounds;
			TRect textBounds;
			// Both rectangles are computed once, before the themed or unthemed branch is chosen.
			this.CalcTextAndCheckBoxPos(clientRect, out chkBounds, out textBounds);
			if (Borland.Vcl.Units.Themes.ThemeControl(this))
			{
				ECheckedState eCheckedState = this.FCheckedState;
				switch (eCheckedState)
				{
					case ECheckedState.csChecked:
					{
						elem = TThemedButton.tbCheckBoxCheckedNormal;
						break;
					}
					case ECheckedState.csUnchecked:
					{
						elem = TThemedButton.tbCheckBoxUncheckedNormal;
						break;
					}
					case ECheckedState.csIndeterminate:
					{
						elem = TThemedButton.tbCheckBoxMixedNormal;
						break;
					}
				}
				buttonDetails = Borland.Vcl.Units.Themes.ThemeServices().GetElementDetails(elem);
				Borland.Vcl.Units.Themes.ThemeServices().DrawElement(this.Canvas.Handle, buttonDetails, chkBounds);
				this.DrawButtonText(textBounds, state);
			}
			else
			{
				this.Canvas.Font = this.Font;
				if (state == TButtonState.bsDown)
				{
					Types.OffsetRect(ref clientRect, 1, 1);
				}
				switch (this.FCheckedState)
				{
					case ECheckedState.csChecked:
					{
						FrameState = 1024;
						break;
					}
					case ECheckedState.csUnchecked:
					{
						FrameState = 0;
						break;
					}
					case ECheckedState.csIndeterminate:
					{
						FrameState = 1032;
						break;
					}
				}
				Borland.Vcl.Units.Windows.DrawFrameControl(this.Canvas.Handle, ref chkBounds, 4, (uint)(FrameState));
				this.DrawButtonText(textBounds, state);
			}
		}

		public TCheckAllBtn(System.ComponentModel.Component AOwner) : 
				base(AOwner)
		{
			this.FSpacing = 4;
			this.FMargin = 1;
		}

		/// <summary>
		/// Unchecked and indeterminate both become checked, and checked becomes unchecked. Every
		/// item is then set to match. The saved handler fires once, with the button as sender, and
		/// only if the list has items. base.Click runs last, so OnClick sees the new state.
		/// </summary>
		public override void Click()
		{
			switch (this.CheckedState)
			{
				case ECheckedState.csUnchecked:
				{
					this.CheckedState = ECheckedState.csChecked;
					break;
				}
				case ECheckedState.csChecked:
				{
					this.CheckedState = ECheckedState.csUnchecked;
					break;
				}
				case ECheckedState.csIndeterminate:
				{
					this.CheckedState = ECheckedState.csChecked;
					break;
				}
			}
			if (this.FConnectedCheckListBox != null)
			{
				int count = this.FConnectedCheckListBox.Items.Count;
				for (int i = 0; i < count; i++)
				{
					this.FConnectedCheckListBox.set_Checked(i, (this.CheckedState == ECheckedState.csChecked));
				}
				if ((this.FConnectedCheckListBox.Items.Count > 0 && this.FBackupOnClickCheckHandler != null))
				{
					this.FBackupOnClickCheckHandler(this);
				}
			}
			base.Click();
		}

		public void ConnectCheckListBox(TCheckListBox aCheckListBox)
		{
			// Releases any previously connected list first so its own handler is restored before
			// the new one is hooked.
			this.DisconnectCheckListBox();
			this.FConnectedCheckListBox = aCheckListBox;
			this.UpdateCheckedState();
			// aCheckListBox must not be null, because it is dereferenced here right after
			// UpdateCheckedState.
			if (this.FConnectedCheckListBox.OnClickCheck != null)
			{
				this.FBackupOnClickCheckHandler = this.FConnectedCheckListBox.OnClickCheck;
			}
			this.FConnectedCheckListBox.OnClickCheck = new TNotifyEvent(this.CheckListBoxCheckChanged);
		}

		public void DisconnectCheckListBox()
		{
			// Does nothing when no list is connected, so calling it twice is harmless.
			if (this.FConnectedCheckListBox != null)
			{
				if (this.FBackupOnClickCheckHandler != null)
				{
					this.FConnectedCheckListBox.OnClickCheck = this.FBackupOnClickCheckHandler;
				}
				else
				{
					this.FConnectedCheckListBox.OnClickCheck = null;
				}
				this.FBackupOnClickCheckHandler = null;
				this.FConnectedCheckListBox = null;
			}
		}

		/// <summary>
		/// Compares every item with the first and returns indeterminate on the first mismatch. For
		/// items checked, unchecked, checked, that happens at index 1. A missing or empty list
		/// leaves the state unchanged.
		/// </summary>
		public void UpdateCheckedState()
		{
			if ((this.FConnectedCheckListBox != null && ((TCustomListBox)this.FConnectedCheckListBox).Count >= 1))
			{
				bool firstIsChecked = this.FConnectedCheckListBox.get_Checked(0);
				int count = ((TCustomListBox)this.FConnectedCheckListBox).Count;
				for (int i = 1; i < count; i++)
				{
					if (this.FConnectedCheckListBox.get_Checked(i) != firstIsChecked)
					{
						this.CheckedState = ECheckedState.csIndeterminate;
						return;
					}
				}
				if (firstIsChecked)
				{
					this.CheckedState = ECheckedState.csChecked;
				}
				else
				{
					this.CheckedState = ECheckedState.csUnchecked;
				}
			}
		}

		[Browsable(true)]
		[DefaultValue(1)]
		public int Margin
		{
			get
			{
				int Margin = this.FMargin;
				return Margin;
			}
			set
			{
				// Goes through SetMargin, so values below -1 are dropped.
				this.SetMargin(value);
			}
		}

		[Browsable(true)]
		[DefaultValue(4)]
		public int Spacing
		{
			get
			{
				int Spacing = this.FSpacing;
				return Spacing;
			}
			set
			{
				this.SetSpacing(value);
			}
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public ECheckedState CheckedState
		{
			get
			{
				ECheckedState CheckedState = this.FCheckedState;
				return CheckedState;
			}
			set
			{
				this.SetCheckedState(value);
			}
		}
	}
}
