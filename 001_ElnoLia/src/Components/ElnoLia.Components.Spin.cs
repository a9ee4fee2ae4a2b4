using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using ElnoLia.Components.Units;

namespace ElnoLia.Components
{
	/// <summary>
	/// A speed button that, with tbAllowTimer set, repeats its click while it is held down: first
	/// after InitRepeatPause, then every RepeatPause milliseconds.
	/// </summary>
	public partial class TTimerSpeedButtonBS
	{
		internal TTimer FRepeatTimer;

		internal TTimeBtnStateBS FTimeBtnState;

		public TTimerSpeedButtonBS(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		public override void Destroy()
		{
			if (FRepeatTimer != null)
			{
				FRepeatTimer.Free();
			}
			base.Destroy();
		}

		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button, Shift, X, Y);
			if ((FTimeBtnState & TTimeBtnStateBS.tbAllowTimer) != 0)
			{
				if (FRepeatTimer == null)
				{
					FRepeatTimer = new TTimer(this);
				}
				FRepeatTimer.OnTimer = this.TimerExpired;
				FRepeatTimer.Interval = Spin.InitRepeatPause;
				FRepeatTimer.Enabled = true;
			}
		}

		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button, Shift, X, Y);
			if (FRepeatTimer != null)
			{
				FRepeatTimer.Enabled = false;
			}
		}

		/// <summary>
		/// Each tick while the button is still down is one more click.
		/// </summary>
		internal void TimerExpired(object Sender)
		{
			FRepeatTimer.Interval = Spin.RepeatPause;
			if (this.FState == TButtonState.bsDown)
			{
				try
				{
					this.Click();
				}
				catch (Exception)
				{
					FRepeatTimer.Enabled = false;
					throw;
				}
			}
		}

		public TTimeBtnStateBS TimeBtnState
		{
			get { return FTimeBtnState; }
			set { FTimeBtnState = value; }
		}
	}

	/// <summary>
	/// Two stacked repeating buttons; a click on the upper one raises OnUpClick, on the lower one
	/// OnDownClick.
	/// </summary>
	public partial class TSpinButtonBS
	{
		internal TTimerSpeedButtonBS FUpButton;

		internal TTimerSpeedButtonBS FDownButton;

		internal TWinControl FFocusControl;

		internal TNotifyEvent FOnUpClick;

		internal TNotifyEvent FOnDownClick;

		public TSpinButtonBS(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			this.SetBounds(0, 0, 20, 25);
			FUpButton = this.CreateButton();
			FDownButton = this.CreateButton();
			FUpButton.SetBounds(0, 0, 20, 12);
			FDownButton.SetBounds(0, 12, 20, 13);
		}

		internal TTimerSpeedButtonBS CreateButton()
		{
			TTimerSpeedButtonBS Result = new TTimerSpeedButtonBS(this);
			Result.OnClick = this.BtnClick;
			Result.TimeBtnState = TTimeBtnStateBS.tbAllowTimer;
			Result.Parent = this;
			return Result;
		}

		internal void BtnClick(object Sender)
		{
			if (FFocusControl != null && FFocusControl.TabStop && FFocusControl.Enabled)
			{
				FFocusControl.SetFocus();
			}
			if (Sender == FUpButton)
			{
				if (FOnUpClick != null)
				{
					FOnUpClick(this);
				}
			}
			else if (FOnDownClick != null)
			{
				FOnDownClick(this);
			}
		}

		public TTimerSpeedButtonBS UpButton
		{
			get { return FUpButton; }
		}

		public TTimerSpeedButtonBS DownButton
		{
			get { return FDownButton; }
		}

		public TWinControl FocusControl
		{
			get { return FFocusControl; }
			set { FFocusControl = value; }
		}

		public TNotifyEvent OnUpClick
		{
			get { return FOnUpClick; }
			set { FOnUpClick = value; }
		}

		public TNotifyEvent OnDownClick
		{
			get { return FOnDownClick; }
			set { FOnDownClick = value; }
		}
	}

	/// <summary>
	/// An edit for whole numbers with a spin button: the buttons and the up and down keys step Value by
	/// Increment, kept within MinValue..MaxValue unless both are equal.
	/// </summary>
	public partial class TSpinEditBS
	{
		internal int FMinValue;

		internal int FMaxValue;

		internal int FIncrement;

		internal bool FEditorEnabled;

		internal TSpinButtonBS FButton;

		public TSpinEditBS(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FButton = new TSpinButtonBS(this);
			FButton.Parent = this;
			FButton.FocusControl = this;
			FButton.OnUpClick = this.UpClick;
			FButton.OnDownClick = this.DownClick;
			this.Text = "0";
			FIncrement = 1;
			FEditorEnabled = true;
		}

		/// <summary>
		/// Clamps to MinValue..MaxValue; with equal bounds there is no limit.
		/// </summary>
		internal int CheckValue(int NewValue)
		{
			int Result = NewValue;
			if (FMaxValue != FMinValue)
			{
				if (NewValue < FMinValue)
				{
					Result = FMinValue;
				}
				else if (NewValue > FMaxValue)
				{
					Result = FMaxValue;
				}
			}
			return Result;
		}

		internal int GetValue()
		{
			int Result;
			if (!int.TryParse(this.Text, out Result))
			{
				Result = FMinValue;
			}
			return Result;
		}

		internal void SetValue(int NewValue)
		{
			this.Text = SysUtils.IntToStr(this.CheckValue(NewValue));
		}

		internal void UpClick(object Sender)
		{
			if (!this.ReadOnly)
			{
				this.Value = this.Value + FIncrement;
			}
		}

		internal void DownClick(object Sender)
		{
			if (!this.ReadOnly)
			{
				this.Value = this.Value - FIncrement;
			}
		}

		/// <summary>
		/// Up and down arrows step the value before the OnKeyDown handler runs.
		/// </summary>
		protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
		{
			if (Key == 38)
			{
				this.UpClick(this);
			}
			else if (Key == 40)
			{
				this.DownClick(this);
			}
			base.KeyDown(ref Key, Shift);
		}

		/// <summary>
		/// Only digits, signs and control characters are typed in; others are dropped (Key becomes #0),
		/// as is any typing when EditorEnabled is off.
		/// </summary>
		protected internal override void KeyPress(ref char Key)
		{
			if (!FEditorEnabled || !(char.IsDigit(Key) || Key == '+' || Key == '-' || Key < ' '))
			{
				Key = '\0';
			}
			if (Key != '\0')
			{
				base.KeyPress(ref Key);
			}
		}

		public int Value
		{
			get { return this.GetValue(); }
			set { this.SetValue(value); }
		}

		public int MinValue
		{
			get { return FMinValue; }
			set { FMinValue = value; }
		}

		public int MaxValue
		{
			get { return FMaxValue; }
			set { FMaxValue = value; }
		}

		[System.ComponentModel.DefaultValue(1)]
		public int Increment
		{
			get { return FIncrement; }
			set { FIncrement = value; }
		}

		[System.ComponentModel.DefaultValue((short)(-1))]
		public bool EditorEnabled
		{
			get { return FEditorEnabled; }
			set { FEditorEnabled = value; }
		}

		public TSpinButtonBS Button
		{
			get { return FButton; }
		}
	}
}
