/*
 * Lays out and draws pieces of an arithmetic expression on a VCL canvas and converts them to
 * RTF-style text: brackets, fractions, subscripts, roots, superscripts and operators. Each class
 * overrides the TArithmPart hooks for width, height, baseline, drawing and RTF output. Fractions,
 * scripts and roots split their text at a brace position found by CorrespondingSpecialDelim and
 * hold each side as a TArithmPartList. Drawing code calls the same measuring methods as the
 * layout, so the geometry in Write must stay in step with GetWidth, GetHeight and the baseline
 * methods. Scripts shrink the shared canvas font around sub-part calls and put the old size back
 * afterwards.
 */
namespace GalreTia
{
	using System;
	using Borland.Vcl;
	using Borland.Delphi;

	/* default added unit */
	using GalreTia.Units;

	//---------------------------------------------------------------------------
	// Brackets
	//---------------------------------------------------------------------------

	[TUnitName("GalreTia.ArithmeticString")]
	public class TBrackets : TArithmPart
	{
		/// <summary>
		/// Horizontal gap in pixels between the left bracket line and the contents; set in the
		/// static constructor.
		/// </summary>
		static private readonly int cFrontSpacing;
		static TBrackets()
		{
			cFrontSpacing = 10;
			cBackSpacing = 8; // spacing after the )
			cLegSize = 7; // legs of the (
		}

		static private readonly int cBackSpacing;
		static private readonly int cLegSize;

		// Frontspacing must be accounted for in all methods of TArithmPart

		public override int GetWidth(TCanvas ACanvas)
		{
			int Result = base.GetWidth(ACanvas);
			// Adds the front and back gaps plus two widths of "a" to the contents width; e.g.
			// contents 30 and "a" 6 wide gives 30 + 10 + 8 + 12 = 60.
			Result += cFrontSpacing + cBackSpacing + 2 * ACanvas.TextWidth("a");
			return Result;
		}

		public override void Write(TCanvas ACanvas, int X, int Y)
		{
			// Up and Down span the whole part vertically, taken from the baseline Y, so both
			// brackets grow with tall contents such as fractions.
			int Up = Y - GetBaseLineFromTop(ACanvas);
			int Down = Up + GetHeight(ACanvas);

			// Left bracket: top leg, vertical line, bottom leg; the bottom leg reaches one pixel
			// further than the top one.
			ACanvas.MoveTo(X + cLegSize, Up);
			ACanvas.LineTo(X, Up);
			ACanvas.LineTo(X, Down);
			ACanvas.LineTo(X + cLegSize + 1, Down);

			X += cFrontSpacing;
			base.Write(ACanvas, X, Y);
			// X moves past the contents and the back gap, so the right bracket sits at X + 10 +
			// contents width + 8.
			X += base.GetWidth(ACanvas) + cBackSpacing;

			// Right bracket mirrors the left one, with its legs pointing back towards the
			// contents.
			ACanvas.MoveTo(X - cLegSize, Up);
			ACanvas.LineTo(X, Up);
			ACanvas.LineTo(X, Down);
			ACanvas.LineTo(X - cLegSize - 1, Down);
		}

		// RTF

		public override string ConvertToRTFFormat()
		{
			string Result = "(" + base.ConvertToRTFFormat() + ")";
			return Result;
		}

		// Constructors

		public TBrackets(string Value, bool AutoExtract = false) : 
			base(Value, AutoExtract)
		{
		
		}
	}

	//---------------------------------------------------------------------------
	// Fraction
	//---------------------------------------------------------------------------

	[TUnitName("GalreTia.ArithmeticString")]
	public class TFraction : TArithmPart
	{
		internal const byte cLineWidth = 1;
		/// <summary>
		/// Pixel gap between the fraction line and the top of the denominator.
		/// </summary>
		internal const byte cDenominatorSpacing = 2;
		/// <summary>
		/// Padding on each side of the wider of numerator and denominator.
		/// </summary>
		internal const byte cHSpacing = 5;

		// Value handling

		internal TArithmPartList FNumerator;
		internal TArithmPartList FDenominator;

		public override string Text
		{
			set
			{ string Value = value;
			FText = Value;
            if (FAutoExtract)
            {
                // The returned value is used as a 1-based position; if it is 2 for "a}{b", the
                // numerator is "a" and the denominator starts at index 3, giving "b". Math.Min
                // keeps the start inside the string when the brace is the last character.
                int Position = CorrespondingSpecialDelim("{", "}", Value, 1);
                // When no match is found, both lists keep their earlier values and the part is
                // measured and drawn as plain text.
                if (Position > 0)
                {
                    FNumerator = new TArithmPartList(Value.Substring(1 - 1, Position - 1), FAutoExtract);
                    FDenominator = new TArithmPartList(Value.Substring(System.Math.Min(Position + 2 - 1, Value.Length)), FAutoExtract);
                }
            }
        }
		}

		// Area handling

		public override int GetBaseLineFromTop(TCanvas ACanvas)
		{
			int Result;
			if (FNumerator != null)
			{
				// The baseline is the fraction line, just under the numerator.
				Result = FNumerator.GetHeight(ACanvas) + cLineWidth;
			}
			else
			{
				Result = ACanvas.TextHeight(FText) / 2;
			}
                
            return Result;
		}

		public override int GetHeight(TCanvas ACanvas)
		{
			int Result;
			if (FNumerator != null && FDenominator != null)
			{
				int Up = FNumerator.GetHeight(ACanvas);
				int Down = FDenominator.GetHeight(ACanvas);
				// Stacks numerator, line and denominator; e.g. 14 + 2 + 1 + 14 = 31.
				Result = Up + cDenominatorSpacing + cLineWidth + Down;
			}
			else
			{
				Result = ACanvas.TextHeight(FText);
			}
			return Result;
		}

		public override int GetWidth(TCanvas ACanvas)
		{
			int Result;
			if (FNumerator != null && FDenominator != null)
			{
				Result = FNumerator.GetWidth(ACanvas);
				Result = System.Math.Max(Result, FDenominator.GetWidth(ACanvas));
				// Width is the wider side plus padding; numerator 20 and denominator 30 give 30 +
				// 10 = 40.
				Result += 2 * cHSpacing;
			}
			else
			{
				Result = ACanvas.TextWidth(FText);
			}
			return Result;
		}

		public override void Write(TCanvas ACanvas, int X, int Y)
		{
			if (FNumerator != null && FDenominator != null)
			{           
                int Dist, Offset;
                int Width = GetWidth(ACanvas);

				// Shifts the numerator up so its bottom sits just above the fraction line drawn at
				// Y.
				Dist = FNumerator.GetBaseLineFromBottom(ACanvas) + cLineWidth;
				// Centres the numerator; with width 40 and numerator width 20 the offset is 10.
				Offset = (Width - FNumerator.GetWidth(ACanvas)) / 2;
				FNumerator.Write(ACanvas, X + Offset, Y - Dist);
                
                ACanvas.MoveTo(X, Y);
                ACanvas.LineTo(X + Width, Y);

                // Moves the denominator baseline down by its top part plus the gap, so it starts
                // below the line.
                Dist = FDenominator.GetBaseLineFromTop(ACanvas) + cDenominatorSpacing;
                Offset = (Width - FDenominator.GetWidth(ACanvas)) / 2;
                FDenominator.Write(ACanvas, X + Offset, Y + Dist);
			}
			else
			{
				// Without parts, Y is treated as the bottom edge of the text.
				ACanvas.TextOut(X, Y - ACanvas.TextHeight(FText), FText);
			}
		}

		// RTF

		public override string ConvertToRTFFormat()
		{
			string Result;
			if (FNumerator != null && FDenominator != null)
			{
				// Writes the fraction inline as "(numerator/denominator)".
				Result = "(" + FNumerator.ConvertToRtfFormat() + "/" + FDenominator.ConvertToRtfFormat() + ")";
			}
			else
			{
				Result = FText;
			}
			return Result;
		}

		// Constructors

		public TFraction(string Value, bool AutoExtract = false) : 
			base(Value, AutoExtract)
		{
		
		}
	}

	//---------------------------------------------------------------------------
	// Subscript
	//---------------------------------------------------------------------------

	[TUnitName("GalreTia.ArithmeticString")]
	public class TSubScript : TArithmPart
	{
		/// <summary>
		/// Scripts are drawn at 60 percent of the current font size.
		/// </summary>
		internal const double cSizeFactor = 0.6;
		/// <summary>
		/// Fraction of the script's baseline distance used to shift the script from the main part's
		/// baseline.
		/// </summary>
		internal const double cBaselineOffsetFactor = -0.6;

		internal TArithmPartList fMainPart;
		internal TArithmPartList fSubPart;

		internal int SubFontSize(int normalFontSize)
		{
			// The sign of the font size is dropped and the result is at least 4; size 12 gives
			// round(7.2) = 7, size 5 gives 3, which is raised to 4.
			int Result = (int)System.Math.Max(4, System.Math.Round(System.Math.Abs(normalFontSize) * cSizeFactor));

			return Result;
		}

		public override string Text
		{
			set
			{ string Value = value;
			FText = Value;
			if (FAutoExtract)
			{
				// Splits like TFraction: text before the matched position is the main part, text
				// after the following character is the subscript.
				int lPositionOfSecondGAG = CorrespondingSpecialDelim("{", "}", Value, 1);
				if (lPositionOfSecondGAG > 0)
				{
					fMainPart = new TArithmPartList(Value.Substring(1 - 1, lPositionOfSecondGAG - 1), FAutoExtract);
					fSubPart = new TArithmPartList(Value.Substring(System.Math.Min(lPositionOfSecondGAG + 2 - 1, Value.Length)), FAutoExtract);
				}
			}
		}
		}

		public override int GetHeight(TCanvas ACanvas)
		{
			int Result;
			if (fMainPart != null && fSubPart != null)
			{
				int lHeightOfMain = fMainPart.GetHeight(ACanvas);
				int lHeightOfSub;
				// The canvas is shared, so the font size is saved and restored; otherwise parts
				// measured later would use the reduced size.
				int lSaveFontSize = ACanvas.Font.Size;
				ACanvas.Font.Size = SubFontSize(ACanvas.Font.Size);
				// Extra height below the main part; with a sub baseline 4 from the bottom and 10
				// from the top this is 4 + round(-6) = -2.
				lHeightOfSub = (int)(fSubPart.GetBaseLineFromBottom(ACanvas) + System.Math.Round(fSubPart.GetBaseLineFromTop(ACanvas) * cBaselineOffsetFactor));
				ACanvas.Font.Size = lSaveFontSize;

				Result = lHeightOfMain + lHeightOfSub;
			}
			else
			{
				Result = ACanvas.TextHeight(FText);
			}
			return Result;
		}

		public override int GetWidth(TCanvas ACanvas)
		{
			int Result = 0;
			if (fMainPart != null && fSubPart != null)
			{
				Result += fMainPart.GetWidth(ACanvas);
				int lWidthOfSub;
				int lSaveFontSize = ACanvas.Font.Size;
				// The subscript width is measured at the reduced size so it agrees with how Write
				// draws it.
				ACanvas.Font.Size = SubFontSize(ACanvas.Font.Size);
				lWidthOfSub = fSubPart.GetWidth(ACanvas);
				ACanvas.Font.Size = lSaveFontSize;
				Result += lWidthOfSub;
			}
			else
			{
				Result = ACanvas.TextWidth(FText);
			}

			return Result;
		}

		public override void Write(TCanvas ACanvas, int X, int Y)
		{
			if (fMainPart != null && fSubPart != null)
			{
				fMainPart.Write(ACanvas, X, Y);
				X += fMainPart.GetWidth(ACanvas);
				int lOffset = fMainPart.GetBaseLineFromBottom(ACanvas);
				int lSaveFontSize = ACanvas.Font.Size;
				ACanvas.Font.Size = SubFontSize(ACanvas.Font.Size);
				// Offset starts at the main part's distance below its baseline and is reduced by
				// 0.6 of the sub's top distance; main 5 and sub 10 give 5 - 6 = -1, so the sub is
				// drawn at Y - 1.
				lOffset = (int)(lOffset + System.Math.Round(fSubPart.GetBaseLineFromTop(ACanvas) * cBaselineOffsetFactor));
				fSubPart.Write(ACanvas, X, Y + lOffset);
				// Restored only after the sub-part has drawn with the smaller font.
				ACanvas.Font.Size = lSaveFontSize;
			}
			else
			{
				ACanvas.TextOut(X, Y, FText);
			}
		}

		public override int GetBaseLineFromTop(TCanvas ACanvas)
		{
			int Result;
			if (fMainPart != null && fSubPart != null)
			{
				// Baseline is set at half the main part's height, leaving out the subscript.
				Result = fMainPart.GetHeight(ACanvas) / 2;
			}
			else
			{
				Result = GetHeight(ACanvas) / 2;
			}
			return Result;
		}

		// RTF

		public override string ConvertToRTFFormat()
		{
			string Result;
			if (fMainPart != null && fSubPart != null)
			{
				// Emits an RTF "\sub" group after the main part.
				Result = fMainPart.ConvertToRtfFormat() + "{\\sub " + fSubPart.ConvertToRtfFormat() + "}";
			}
			else
			{
				Result = FText;
			}

			return Result;
		}

		// Constructors

		public TSubScript(string Value, bool AutoExtract = false) : 
			base(Value, AutoExtract)
		{
		
		}
	}

	//---------------------------------------------------------------------------
	// Root
	//---------------------------------------------------------------------------

	[TUnitName("GalreTia.ArithmeticString")]
	public class TRoot : TArithmPart
	{
		static TRoot()
		{
			// Pixel gaps used around the radicand and as the length of the closing leg.
			cSpacing = 3;
			cLegSize = 3;
		}

		static private readonly int cSpacing;
		static private readonly int cLegSize;

		/// <summary>
		/// Index text drawn at the top left of the root sign; empty means a plain square root.
		/// </summary>
		internal string fRootText = "";

		// Returns half the width of the root index text plus one, or cSpacing when there is no index.
		internal int GetRootSpacing(TCanvas ACanvas)
		{
			int Result;
			if (fRootText != "")
			{
				Result = 1 + ACanvas.TextWidth(fRootText) / 2;
			}
			else
			{
				Result = cSpacing;
			}

			return Result;
		}

		public override string Text
		{
			set
			{ string Value = value;
			FText = Value;
			if (FAutoExtract)
			{
                // The text before the matched position is the radicand and the text after the
                // following character is the index; when no match is found the whole value becomes
                // the radicand and fRootText is not changed.
                int lPositionOfEndBrace = CorrespondingSpecialDelim("{", "}", Value, 1);
				if (lPositionOfEndBrace > 0)
				{
					FInnerPart = new TArithmPartList(Value.Substring(1 - 1,lPositionOfEndBrace - 1), FAutoExtract);
					fRootText = Value.Substring(System.Math.Min(lPositionOfEndBrace + 2 - 1, Value.Length));
				}
				else
				{
					FInnerPart = new TArithmPartList(Value, FAutoExtract);
				}
            }
		}
		}

		public override int GetWidth(TCanvas ACanvas)
		{
            int Result;

			int rootspacing = GetRootSpacing(ACanvas);
			Result = base.GetWidth(ACanvas);
			// Matches Write: the check mark takes 2 * rootspacing, and cSpacing is added on each
			// side of the contents.
			Result += 2 * rootspacing + 2 * cSpacing;

			return Result;
		}

		public override void Write(TCanvas ACanvas, int X, int Y)
		{
			int up = Y - GetBaseLineFromTop(ACanvas);
			int d;
			int down = up + GetHeight(ACanvas);

			d = GetRootSpacing(ACanvas);
			if (fRootText != "")
			{
				// The index is written from the top edge, above the short rising stroke of the
				// sign.
				ACanvas.TextOut(X, up, fRootText);
			}

			// Check mark: from half height down to the bottom at X + d, then up to the top at X +
			// 2d.
			ACanvas.MoveTo(X, (up + down) / 2);
			ACanvas.LineTo(X + d, down);
			ACanvas.LineTo(X + 2 * d, up);
			// Contents start after the check mark and one gap.
			base.Write(ACanvas, X + 2 * d + cSpacing, Y);

			ACanvas.MoveTo(X + 2 * d, up);
			// X moves to the right end of the overbar, which is drawn along the top from X + 2d.
			X += base.GetWidth(ACanvas) + 2 * d + 2 * cSpacing;
			ACanvas.LineTo(X, up);
			// A short leg of cLegSize pixels hangs down at the right end of the overbar.
			ACanvas.LineTo(X, up + cLegSize);
		}

		// RTF

		public override string ConvertToRTFFormat()
		{
			// Emitted as plain "sqrt(...)"; the index text is not included.
			string Result = "sqrt(" + base.ConvertToRTFFormat() + ")";
			return Result;
		}

		// Constructors

		public TRoot(string Value, bool AutoExtract = false) : 
			base(Value, AutoExtract)
		{
		
		}
	}

	//---------------------------------------------------------------------------
	// Super
	//---------------------------------------------------------------------------

	[TUnitName("GalreTia.ArithmeticString")]
	public class TSuperScript : TArithmPart
	{
		internal const double cSizeFactor = 0.6;
		/// <summary>
		/// Smaller shift than the subscript's -0.6, so the superscript sits nearer the main part.
		/// </summary>
		internal const double cBaselineOffsetFactor = -0.4;

		internal TArithmPartList fMainPart;
		internal TArithmPartList fSuperPart;

		internal int SuperFontSize(int normalFontSize)
		{
			int Result = (int)System.Math.Max(4, System.Math.Round(System.Math.Abs(normalFontSize) * cSizeFactor));

			return Result;
		}

		public override string Text
		{
			set
			{ string Value = value;
			FText = Value;
			if (FAutoExtract)
			{
				// Splits like TSubScript: main part before the matched position, superscript after
				// the following character.
				int lPositionOfEndOfSuper = CorrespondingSpecialDelim("{", "}", Value, 1);
				if (lPositionOfEndOfSuper > 0)
				{
					fMainPart = new TArithmPartList(Value.Substring(1 - 1, lPositionOfEndOfSuper - 1), FAutoExtract);
					fSuperPart = new TArithmPartList(Value.Substring(System.Math.Min(lPositionOfEndOfSuper + 2 - 1, Value.Length)), FAutoExtract);
				}
			}
		}
		}

		public override int GetHeight(TCanvas ACanvas)
		{
			int Result;
			if (fMainPart != null && fSuperPart != null)
			{
				int lHeightOfMain = fMainPart.GetHeight(ACanvas);
				int lHeightOfMainBelowCenter;
				int lSaveFontSize = ACanvas.Font.Size;
				ACanvas.Font.Size = SuperFontSize(ACanvas.Font.Size);
				// Height added above the main part; with the super baseline 8 from the top and 5
				// from the bottom this is 8 + round(-2) = 6.
				lHeightOfMainBelowCenter = (int)(fSuperPart.GetBaseLineFromTop(ACanvas) + System.Math.Round(fSuperPart.GetBaseLineFromBottom(ACanvas) * cBaselineOffsetFactor));
				ACanvas.Font.Size = lSaveFontSize;

				Result = lHeightOfMain + lHeightOfMainBelowCenter;
			}
			else
			{
				Result = ACanvas.TextHeight(FText);
			}
			return Result;
		}

		public override int GetWidth(TCanvas ACanvas)
		{
			int Result = 0;
			if (fMainPart != null && fSuperPart != null)
			{
				Result += fMainPart.GetWidth(ACanvas);
				int lWidthOfSuper;
				int lSaveFontSize = ACanvas.Font.Size;
				ACanvas.Font.Size = SuperFontSize(ACanvas.Font.Size);
				lWidthOfSuper = fSuperPart.GetWidth(ACanvas);
				ACanvas.Font.Size = lSaveFontSize;
				Result += lWidthOfSuper;
			}
			else
			{
				Result = ACanvas.TextWidth(FText);
			}

			return Result;
		}

		public override void Write(TCanvas ACanvas, int X, int Y)
		{
            if (fMainPart != null && fSuperPart != null)
            {
                fMainPart.Write(ACanvas, X, Y);
                X += fMainPart.GetWidth(ACanvas);
                // Offset starts at the main part's distance above its baseline; the superscript is
                // then lifted by that minus 0.4 of its own bottom distance.
                int lOffset = fMainPart.GetBaseLineFromTop(ACanvas);
                int lSaveFontSize = ACanvas.Font.Size;
                ACanvas.Font.Size = SuperFontSize(ACanvas.Font.Size);
                lOffset = (int)(lOffset + System.Math.Round(fSuperPart.GetBaseLineFromBottom(ACanvas) * cBaselineOffsetFactor));
                // With main top 10 and super bottom 5 the offset is 10 - 2 = 8, so the superscript
                // baseline is at Y - 8.
                fSuperPart.Write(ACanvas, X, Y - lOffset);
                ACanvas.Font.Size = lSaveFontSize;
            }
            else
            {
                ACanvas.TextOut(X, Y, FText);
            }
		}

		public override int GetBaseLineFromTop(TCanvas ACanvas)
		{
			int Result;
			if (fMainPart != null && fSuperPart != null)
			{
				Result = fMainPart.GetBaseLineFromTop(ACanvas);
				int lSaveFontSize = ACanvas.Font.Size;
				ACanvas.Font.Size = SuperFontSize(ACanvas.Font.Size);
				// The baseline moves down by the part of the superscript that sticks out above the
				// main part, matching the lift used in Write.
				Result = (int)(Result + fSuperPart.GetBaseLineFromTop(ACanvas) + System.Math.Round(fSuperPart.GetBaseLineFromBottom(ACanvas) * cBaselineOffsetFactor));
				ACanvas.Font.Size = lSaveFontSize;
			}
			else
			{
				Result = ACanvas.TextHeight(FText) / 2;
			}
			return Result;
		}

		// RTF

		public override string ConvertToRTFFormat()
		{
			string Result;
			if (fMainPart != null && fSuperPart != null)
			{
				// Emits an RTF "\super" group after the main part.
				Result = fMainPart.ConvertToRtfFormat() + "{\\super " + fSuperPart.ConvertToRtfFormat() + "}";
			}
			else
			{
				Result = FText;
			}
			return Result;
		}

		// Constructors

		public TSuperScript(string Value, bool AutoExtract = false) : 
			base(Value, AutoExtract)
		{
		
		}
	}

	//---------------------------------------------------------------------------
	// Operator
	//---------------------------------------------------------------------------

	[TUnitName("GalreTia.ArithmeticString")]
	public class TOperator : TArithmPart
	{
		static TOperator()
		{
			cSpacing = 3;
		}

		static private readonly int cSpacing;

		public override int GetWidth(TCanvas ACanvas)
		{
			int Result = base.GetWidth(ACanvas);
			// Adds cSpacing of padding on each side of the operator text.
			Result += 2 * cSpacing;
			return Result;
		}

		public override void Write(TCanvas ACanvas, int X, int Y)
		{
			// Shifting by one gap before drawing centres the text inside the padded width.
			X += cSpacing;
			base.Write(ACanvas, X, Y);
		}

		// RTF

		public override string ConvertToRTFFormat()
		{
			// Only a leading space is added in the RTF text, not a trailing one.
			string Result = " " + base.ConvertToRTFFormat();
			return Result;
		}

		// Constructors

		public TOperator(string Value, bool AutoExtract = false) : 
			base(Value, AutoExtract)
		{
		}
	}
}
