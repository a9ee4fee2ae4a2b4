using Borland.Vcl;

namespace Galretia.Units
{
	public sealed partial class GeneralTools
	{
		/// <summary>A label under the mouse shows as a link: underlined, with the hand cursor.</summary>
		public static void LabelMouseEnter(TLabel Label)
		{
			Label.Font.Style = Label.Font.Style | TFontStyles.fsUnderline;
			Label.Cursor = TCursor.crHandPoint;
		}

		public static void LabelMouseLeave(TLabel Label)
		{
			Label.Font.Style = Label.Font.Style & ~TFontStyles.fsUnderline;
			Label.Cursor = TCursor.crDefault;
		}

		/// <summary>Paints every pixel of colour From in colour To.</summary>
		public static void SwapColour(ref TBitmap Bitmap, TColor From, TColor To)
		{
			for (int x = 0; x < Bitmap.Width; x++)
				for (int y = 0; y < Bitmap.Height; y++)
					if (Bitmap.Canvas.get_Pixels(x, y) == From) Bitmap.Canvas.set_Pixels(x, y, To);
		}

		/// <summary>The bitmap's background (its transparent colour) becomes Colour.</summary>
		public static void ChangeBackground(ref TBitmap Bitmap, TColor Colour) => SwapColour(ref Bitmap, Bitmap.TransparentColor, Colour);

		/// <summary>The colour of selected rows in the program's lists.</summary>
		public static TColor GetDiamondsSelectionColor() => TColor.clHighlight;
	}
}
