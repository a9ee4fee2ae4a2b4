/*
 * Flat speed button that shows a glyph with an optional text line below it and sizes itself to
 * fit. The SetButton overloads install a single image, a combined enabled/disabled image, or plain
 * text. Each then calls SetSize, which computes height and width from the glyph, the caption and a
 * cached text height. The mouse handlers show a hand cursor over the button and restore the
 * default on leaving.
 */
using Borland.Vcl;
using Borland.Vcl.Units;
using static Borland.Vcl.Units.Forms;
using Galretia.Units;

namespace FenbeBex.GUI
{
[Borland.Delphi.TUnitNameAttribute("FenbeBex.GUI.BitmapItem")]
public partial class TLabeledBitmapItemDrawer : TSpeedButton
{
	internal const byte OFFSET = 2;
	/// <summary>
	/// Text height of the button font, -1 until SetSize first measures it.
	/// </summary>
	internal int th;

	internal void MouseLeave(object Sender)
	{
		Screen.Cursor = TCursor.crDefault;
	}

	internal void MouseEnter(object Sender)
	{
		// Entering shows the hand only when enabled, while MouseMove sets it on any move.
		if (Enabled)
		{
			Screen.Cursor = TCursor.crHandPoint;
		}
	}

	internal void MouseMove(object Sender, TShiftState Shift, int X, int Y)
	{
		Screen.Cursor = TCursor.crHandPoint;
	}

	internal void SetSize()
	{
		if (th == -1)
		{
			th = this.Canvas.TextHeight("123456789");
		}
		if (Glyph != null)
		{
			// Height is glyph + OFFSET, plus OFFSET + text height when there is a caption, plus
			// Spacing; e.g. a 16-pixel glyph with text height 12 gives 16+2+14+2 = 34. Width is
			// one glyph frame plus 4.
			this.ClientHeight = Glyph.Height + OFFSET + Borland.Vcl.Units.Math.IfThen(Caption == "", 0, OFFSET + th) + base.Spacing;
			this.ClientWidth = Glyph.Width / (int)(this.NumGlyphs) + 4;
		}
		// The button never becomes narrower than 23 or shorter than 22 pixels.
		this.Width = Borland.Vcl.Units.Math.Max(this.Width, 23);
		this.Height = Borland.Vcl.Units.Math.Max(this.Height, 22);
	}

	public TLabeledBitmapItemDrawer(System.ComponentModel.Component AOwner) : base(AOwner)
	{
		this.OnMouseEnter = this.MouseEnter;
		this.Align = TAlign.alTop;
		this.Flat = true;
		// Each new button takes the owner's current component count as its group index, and
		// AllowAllUp lets a pressed button in its group be raised again.
		this.GroupIndex = TComponentHelper.get_ComponentCount(AOwner);
		this.AllowAllUp = true;
		this.OnMouseMove = this.MouseMove;
		this.OnMouseLeave = this.MouseLeave;
		this.Layout = TButtonLayout.blGlyphTop;
		this.Spacing = OFFSET;
		this.Transparent = true;
		this.ParentFont = false;
		this.Font.Size = 7;
		th = -1;
	}

	public void SetButton(TBitmap value, string hint = "")
	{
		// Pixels of the bitmap's transparent colour, reduced to its RGB part, are replaced by the
		// system colour whose index is the low byte of the button colour.
		GeneralTools.SwapColour(ref value, value.TransparentColor & (TColor)16777215, (TColor)(System.Int32)Borland.Vcl.Units.Windows.GetSysColor(
					(System.Int32)this.Color & 255));
		this.Glyph = value;
		this.Hint = hint;
		this.ShowHint = (hint != "");
		this.Font.Color = unchecked((TColor)(-16777199));
		SetSize();
	}

	public void SetButton(TBitmap valueEnabled, TBitmap valueDisabled, string hint = "")
	{
			GeneralTools.ChangeBackground(ref valueEnabled, this.Color);
			GeneralTools.ChangeBackground(ref valueDisabled, this.Color);
			// The new glyph holds the enabled image on the left and the disabled one on the right,
			// over a fill in the button colour; NumGlyphs = 2 makes the button use the second half
			// when disabled.
			this.Glyph = new Borland.Vcl.TBitmap();
			this.Glyph.Canvas.Brush.Color = this.Color;
			this.Glyph.Canvas.FillRect(this.Glyph.Canvas.ClipRect);
			this.Glyph.SetSize(valueEnabled.Width + valueDisabled.Width, Borland.Vcl.Units.Math.Max(valueEnabled.Height, valueDisabled.Height));
			this.Glyph.Canvas.CopyRect(valueEnabled.Canvas.ClipRect, valueEnabled.Canvas, valueEnabled.Canvas.ClipRect);
			this.Glyph.Canvas.CopyRect(Borland.Vcl.TRect.Create(valueEnabled.Width, 0, valueEnabled.Width + valueDisabled.Width, Borland.Vcl.Units.Math.Max(valueEnabled.Height, valueDisabled.Height)), valueDisabled.Canvas, valueDisabled.Canvas.ClipRect);
			this.NumGlyphs = (TNumGlyphs)2;
			this.Hint = hint;
		this.ShowHint = (hint != "");
			this.Font.Color = unchecked((TColor)(-16777199));
			SetSize();
	}

	public void SetButton(string value, string hint = "")
	{
		// Text-only button: the caption shows the value, and no glyph is installed here.
		this.Caption = value;
		this.Hint = hint;
		this.ShowHint = (hint != "");
		this.Font.Color = (TColor)0x000000;
		SetSize();
	}

	/// <summary>
	/// Changing the caption can add or remove the text row, so the size is recomputed.
	/// </summary>
	public void SetLabel(string value)
	{
		this.Caption = value;
		SetSize();
	}

}
}
