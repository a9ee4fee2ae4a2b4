/*
 * Draws a panel as a rectangle filled with the panel's Color and outlined in BorderColor, and
 * declares an empty base class for frames.
 */
using System;
using Borland.Vcl;

namespace ElnoLia.Components
{
	/// <summary>
	/// A panel framed by a line of BorderColor.
	/// </summary>
	public partial class TBorderedPanel
	{
		internal TColor FBorderColor;

		public TBorderedPanel(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			this.BorderStyle = TBorderStyle.bsNone;
			FBorderColor = TColor.clBtnShadow;
		}

		internal void SetBorderColor(TColor Value)
		{
			// Invalidates only on a real change, so setting the current colour causes no repaint.
			if (FBorderColor != Value)
			{
				FBorderColor = Value;
				this.Invalidate();
			}
		}

		protected internal override void Paint()
		{
			this.Canvas.Brush.Color = this.Color;
			this.Canvas.Pen.Color = FBorderColor;
			// GDI Rectangle outlines with the pen and fills with the brush, so this one call draws
			// both border and background over the whole control.
			this.Canvas.Rectangle(0, 0, this.Width, this.Height);
		}

		public TColor BorderColor
		{
			get { return FBorderColor; }
			set { this.SetBorderColor(value); }
		}
	}

	/// <summary>
	/// Base of the suite's frames.
	/// </summary>
	public partial class TBaseFrame
	{
		public TBaseFrame(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
	}
}
