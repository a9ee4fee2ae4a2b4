using System;
using Borland.Vcl;

namespace ElnoLia.Components
{
	/// <summary>
	/// A splitter: dragging it with the left button resizes the control aligned before it on the same
	/// side, never below MinSize; OnMoved follows each completed drag.
	/// </summary>
	public partial class TBSSplitter
	{
		internal int FMinSize;

		internal TControl FControl;

		internal int FDownPos;

		internal int FStartSize;

		internal TNotifyEvent FOnMoved;

		public TBSSplitter(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			this.Align = TAlign.alLeft;
			this.Width = 3;
			FMinSize = 30;
		}

		/// <summary>
		/// The visible sibling with the same alignment whose edge touches the splitter.
		/// </summary>
		internal TControl FindControl()
		{
			if (this.Parent == null)
			{
				return null;
			}
			for (int I = 0; I < this.Parent.ControlCount; I++)
			{
				TControl C = this.Parent.get_Controls(I);
				if (C != this && C.Visible && C.Align == this.Align)
				{
					bool Touches = false;
					switch (this.Align)
					{
						case TAlign.alLeft: Touches = C.Left + C.Width == this.Left; break;
						case TAlign.alRight: Touches = C.Left == this.Left + this.Width; break;
						case TAlign.alTop: Touches = C.Top + C.Height == this.Top; break;
						case TAlign.alBottom: Touches = C.Top == this.Top + this.Height; break;
					}
					if (Touches)
					{
						return C;
					}
				}
			}
			return null;
		}

		internal bool Horizontal()
		{
			return this.Align == TAlign.alTop || this.Align == TAlign.alBottom;
		}

		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button, Shift, X, Y);
			if (Button == TMouseButton.mbLeft)
			{
				FControl = this.FindControl();
				FDownPos = this.Horizontal() ? Y : X;
				if (FControl != null)
				{
					FStartSize = this.Horizontal() ? FControl.Height : FControl.Width;
				}
			}
		}

		/// <summary>
		/// Moving right or down grows a left or top control and shrinks a right or bottom one.
		/// </summary>
		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			base.MouseMove(Shift, X, Y);
			if (FControl != null)
			{
				int Delta = (this.Horizontal() ? Y : X) - FDownPos;
				if (this.Align == TAlign.alRight || this.Align == TAlign.alBottom)
				{
					Delta = -Delta;
				}
				int NewSize = System.Math.Max(FMinSize, FStartSize + Delta);
				if (this.Horizontal())
				{
					FControl.Height = NewSize;
				}
				else
				{
					FControl.Width = NewSize;
				}
			}
		}

		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button, Shift, X, Y);
			if (FControl != null)
			{
				FControl = null;
				if (FOnMoved != null)
				{
					FOnMoved(this);
				}
			}
		}

		[System.ComponentModel.DefaultValue(30)]
		public int MinSize
		{
			get { return FMinSize; }
			set { FMinSize = value; }
		}

		public TNotifyEvent OnMoved
		{
			get { return FOnMoved; }
			set { FOnMoved = value; }
		}
	}
}
