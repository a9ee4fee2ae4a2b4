using System;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace ElnoLia.Components
{
	/// <summary>
	/// A drawn button that switches its Checked state on each click and shows it as a check box.
	/// </summary>
	public partial class TCheckSwitchBtn
	{
		internal bool FChecked;

		internal TNotifyEvent FOnChange;

		public TCheckSwitchBtn(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		internal void SetChecked(bool Value)
		{
			if (FChecked != Value)
			{
				FChecked = Value;
				this.Invalidate();
				if (FOnChange != null)
				{
					FOnChange(this);
				}
			}
		}

		/// <summary>
		/// The switch flips before OnClick runs, so the handler sees the new state.
		/// </summary>
		public override void Click()
		{
			this.SetChecked(!FChecked);
			base.Click();
		}

		protected internal override void DoDraw(TRect clientRect, TButtonState state)
		{
			TRect box = Types.Rect(clientRect.Left, clientRect.Top, clientRect.Left + 13, clientRect.Top + 13);
			Windows.DrawFrameControl(this.Canvas.Handle, ref box, 4, (uint)(FChecked ? 1024 : 0));
			this.DrawButtonText(Types.Rect(box.Right + 4, clientRect.Top, clientRect.Right, clientRect.Bottom), state);
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public bool Checked
		{
			get { return FChecked; }
			set { this.SetChecked(value); }
		}

		public TNotifyEvent OnChange
		{
			get { return FOnChange; }
			set { FOnChange = value; }
		}
	}
}
