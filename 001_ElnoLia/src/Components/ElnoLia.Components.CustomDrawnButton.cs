using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace ElnoLia.Components
{
	/// <summary>
	/// A button that draws itself: descendants draw their face in DoDraw for the current state.
	/// </summary>
	public abstract partial class TCustomDrawnButton
	{
		internal TButtonState FState;

		protected TCustomDrawnButton(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			this.ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
		}

		public TCanvas Canvas { get; } = new TCanvas();

		/// <summary>
		/// Draws the button face into clientRect for the given state.
		/// </summary>
		protected internal abstract void DoDraw(TRect clientRect, TButtonState state);

		/// <summary>
		/// Paints the face: a disabled button is drawn as bsDisabled whatever its state.
		/// </summary>
		protected internal virtual void Paint()
		{
			this.DoDraw(this.ClientRect, this.Enabled ? FState : TButtonState.bsDisabled);
		}

		[MessageMethod(15)]
		public virtual void WMPaint(ref TMessage Message)
		{
			this.Paint();
		}

		/// <summary>
		/// Draws the caption into TextBounds; a disabled caption is drawn in the gray text colour.
		/// </summary>
		protected internal void DrawButtonText(TRect TextBounds, TButtonState State)
		{
			this.Canvas.Brush.Style = TBrushStyle.bsClear;
			this.Canvas.Font = this.Font;
			if (State == TButtonState.bsDisabled)
			{
				this.Canvas.Font.Color = TColor.clGrayText;
			}
			Windows.DrawText(this.Canvas.Handle, this.Caption, this.Caption?.Length ?? 0, ref TextBounds, 4 | 32);
		}

		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button, Shift, X, Y);
			if (Button == TMouseButton.mbLeft && this.Enabled)
			{
				FState = TButtonState.bsDown;
				this.Invalidate();
			}
		}

		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button, Shift, X, Y);
			if (FState == TButtonState.bsDown)
			{
				FState = TButtonState.bsUp;
				this.Invalidate();
			}
		}
	}
}
