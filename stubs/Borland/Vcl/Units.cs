// Stand-in for the unit classes of the Delphi for .NET VCL (Borland.Vcl.Units.*): each unit is a class
// (code runs their class constructors); their routines do the real work where there is some, and the
// visual ones (dialogs, themes, desktop composition) show and draw nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Borland.Delphi;

namespace Borland.Vcl
{
	public enum TThemedElement { teButton, teClock, teComboBox, teEdit, teExplorerBar, teHeader, teListView, teMenu, tePage, teProgress, teRebar, teScrollBar, teSpin, teStartPanel, teStatus, teTab, teTaskBand, teTaskBar, teToolBar, teToolTip, teTrackBar, teTrayNotify, teTreeview, teWindow }
	public enum TThemedButton { tbButtonDontCare, tbButtonRoot, tbPushButtonNormal, tbPushButtonHot, tbPushButtonPressed, tbPushButtonDisabled, tbPushButtonDefaulted, tbRadioButtonUncheckedNormal, tbRadioButtonUncheckedHot, tbRadioButtonUncheckedPressed, tbRadioButtonUncheckedDisabled, tbRadioButtonCheckedNormal, tbRadioButtonCheckedHot, tbRadioButtonCheckedPressed, tbRadioButtonCheckedDisabled, tbCheckBoxUncheckedNormal, tbCheckBoxUncheckedHot, tbCheckBoxUncheckedPressed, tbCheckBoxUncheckedDisabled, tbCheckBoxCheckedNormal, tbCheckBoxCheckedHot, tbCheckBoxCheckedPressed, tbCheckBoxCheckedDisabled, tbCheckBoxMixedNormal, tbCheckBoxMixedHot, tbCheckBoxMixedPressed, tbCheckBoxMixedDisabled }
	public enum TThemedToolBar { ttbToolBarDontCare, ttbToolBarRoot, ttbButtonNormal, ttbButtonHot, ttbButtonPressed, ttbButtonDisabled, ttbButtonChecked, ttbButtonCheckedHot }
	public enum TThemedTab { ttTabDontCare, ttTabRoot, ttTabItemNormal, ttTabItemHot, ttTabItemSelected, ttTabItemDisabled, ttTabItemFocused }
	public enum THEMESIZE { TS_MIN, TS_TRUE, TS_DRAW }

	public partial struct TThemedElementDetails { public TThemedElement Element; public int Part, State; }

	/// <summary>DrawThemeTextEx options.</summary>
	public partial struct DTTOPTS
	{
		public uint dwSize, dwFlags, crText;
	}

	/// <summary>Theme services: themes are off here, so the classic look is taken and nothing is drawn.</summary>
	public partial class TThemeServices
	{
		/// <summary>
		/// Always false in this stub, so every caller takes the classic, unthemed path; the VCL
		/// reports whether visual styles are active in the running application.
		/// </summary>
		public bool ThemesEnabled => false;
		public IntPtr get_Theme(TThemedElement Element) => IntPtr.Zero;
		public TThemedElementDetails GetElementDetails(TThemedButton Detail) => new TThemedElementDetails { Element = TThemedElement.teButton, Part = (int)Detail };
		public TThemedElementDetails GetElementDetails(TThemedToolBar Detail) => new TThemedElementDetails { Element = TThemedElement.teToolBar, Part = (int)Detail };
		public TThemedElementDetails GetElementDetails(TThemedTab Detail) => new TThemedElementDetails { Element = TThemedElement.teTab, Part = (int)Detail };
		/// <summary>
		/// Draws nothing in this stub, unlike the VCL, which paints the themed part onto the DC.
		/// </summary>
		public void DrawElement(IntPtr DC, TThemedElementDetails Details, TRect R) { }
		public TRect ContentRect(IntPtr DC, TThemedElementDetails Details, TRect BoundingRect) => BoundingRect;
		public void DrawParentBackground(IntPtr Window, IntPtr Target, IntPtr Details, bool OnlyIfTransparent) { }
		public void DrawIcon(IntPtr DC, TThemedElementDetails Details, TRect R, IntPtr himl, int Index) { }
	}

	public partial class TMouse { public TPoint CursorPos; }
}

namespace Borland.Vcl.Units
{
	public sealed partial class Messages { }
	public sealed partial class Menus { }
	public sealed partial class Buttons { }
	public sealed partial class StdCtrls { }
	public sealed partial class ExtCtrls { }

	public sealed partial class WinUtils
	{
		/// <summary>Module handle of the program (the stand-in's fixed image base).</summary>
		public static IntPtr HInstance() => (IntPtr)0x400000;
	}

	public sealed partial class DwmApi
	{
		/// <summary>
		/// Always false in this stub; the real routine asks the Desktop Window Manager whether
		/// composition is on.
		/// </summary>
		public static bool DwmCompositionEnabled() => false;
	}

	public sealed partial class Themes
	{
		static readonly TThemeServices Services = new TThemeServices();
		public static TThemeServices ThemeServices() => Services;
		public static bool ThemeControl(TControl AControl) => AControl != null && Services.ThemesEnabled;
	}

	public sealed partial class Types
	{
		public static TRect Rect(int Left, int Top, int Right, int Bottom) => TRect.Create(Left, Top, Right, Bottom);
		public static TPoint Point(int X, int Y) => new TPoint(X, Y);
		public static bool OffsetRect(ref TRect R, int DX, int DY) { R.Left += DX; R.Right += DX; R.Top += DY; R.Bottom += DY; return true; }
	}

	public sealed partial class Graphics
	{
		public const TColor clBlack = TColor.clBlack, clWhite = TColor.clWhite, clGray = TColor.clGray, clOlive = TColor.clOlive,
			clFuchsia = TColor.clFuchsia, clNone = TColor.clNone, clDefault = TColor.clDefault, clBtnFace = TColor.clBtnFace,
			clBtnShadow = TColor.clBtnShadow, clBtnHighlight = TColor.clBtnHighlight,
			clWindow = TColor.clWindow, clWindowText = TColor.clWindowText,
			clRed = TColor.clRed, clGreen = TColor.clGreen, clBlue = TColor.clBlue;

		static readonly Dictionary<int, int> SysColors = new Dictionary<int, int>
		{
			{ 0x05, 0xFFFFFF }, { 0x08, 0 }, { 0x0D, 0xFF9933 }, { 0x0E, 0xFFFFFF }, { 0x0F, 0xF0F0F0 }, { 0x10, 0xA0A0A0 },
			{ 0x11, 0x6D6D6D }, { 0x12, 0 }, { 0x14, 0xFFFFFF }, { 0x15, 0x696969 }, { 0x16, 0xE3E3E3 }, { 0x18, 0xE1FFFF }, { 0x1A, 0xCC6600 },
		};

		/// <summary>RGB value of a colour; system colours (high byte FF) take the classic Windows values.</summary>
		public static int ColorToRGB(TColor Color)
		{
			int c = (int)Color;
			// System colours come from this fixed table rather than the current Windows scheme,
			// and an index missing from it gives black (0).
			if (c < 0) return SysColors.TryGetValue(c & 0xFF, out var v) ? v : 0;
			return c;
		}
		/// <summary>
		/// Returns the same handle in this stub, while the VCL creates a new palette holding a copy
		/// of the entries.
		/// </summary>
		public static IntPtr CopyPalette(IntPtr Palette) => Palette;
		/// <summary>
		/// Gives a blank 8x8 bitmap and ignores both colours, where the VCL fills a checkered
		/// pattern of them.
		/// </summary>
		public static TBitmap AllocPatternBitmap(TColor BkColor, TColor FgColor) => new TBitmap { Width = 8, Height = 8 };
	}

	public sealed partial class Controls
	{
		public static readonly TMouse Mouse = new TMouse();
		/// <summary>The control owning a window handle (see MessageQueue), or null.</summary>
		public static TControl FindControl(IntPtr Handle) => MessageQueue.Find(Handle);
		/// <summary>No control is on a screen here, so no control is under a point.</summary>
		public static TControl FindDragTarget(TPoint Pos, bool AllowDisabled) => null;
		/// <summary>
		/// Empty in this stub; the VCL has the parent erase the control's background onto the DC.
		/// </summary>
		public static void PerformEraseBackground(TControl Control, IntPtr DC) { }
	}

	public sealed partial class Forms
	{
		public static readonly TApplication Application = new TApplication();
		public static readonly TScreen Screen = new TScreen();

		public static TCustomForm GetParentForm(TControl Control, bool TopForm = true)
		{
			TCustomForm found = null;
			for (var c = Control; c != null; c = c.Parent)
				if (c is TCustomForm f) { found = f; if (!TopForm) break; }
			return found;
		}

		/// <summary>True when the caption has VK as its accelerator (the letter after a single '&').</summary>
		public static bool IsAccel(char VK, string Str)
		{
			Str = Str ?? "";
			for (int i = 0; i < Str.Length - 1; i++)
				if (Str[i] == '&') { if (Str[i + 1] == '&') { i++; continue; } return char.ToUpperInvariant(Str[i + 1]) == char.ToUpperInvariant(VK); }
			return false;
		}
	}

	public sealed partial class Dialogs
	{
		/// <summary>The last text ShowMessage was given (nothing is shown), per thread: tests run side by side.</summary>
		[ThreadStatic] public static string LastMessage;
		/// <summary>
		/// Writes to standard error instead of showing a modal dialog, so it never waits for a
		/// user.
		/// </summary>
		public static void ShowMessage(string Msg) { LastMessage = Msg; Console.Error.WriteLine(Msg); }
	}

	public sealed partial class Classes
	{
		/// <summary>The component palette: the classes RegisterComponents put on each page.</summary>
		public static readonly Dictionary<string, List<Type>> Palette = new Dictionary<string, List<Type>>();

		public static void RegisterComponents(string Page, __na21253d601aa31a4612b438b[] ComponentClasses)
		{
			if (!Palette.TryGetValue(Page, out var l)) Palette[Page] = l = new List<Type>();
			foreach (var c in ComponentClasses) if (!l.Contains(c.InstanceType)) l.Add(c.InstanceType);
		}
	}

	public sealed partial class SysUtils
	{
		public static bool FileExists(string FileName) => File.Exists(FileName);
		public static string IntToStr(int Value) => Value.ToString(CultureInfo.InvariantCulture);
		public static string IntToStr(long Value) => Value.ToString(CultureInfo.InvariantCulture);
		public static string ExtractFileExt(string FileName)
		{
			int i = LastDelimiter(".\\/:", FileName);
			return i >= 0 && FileName[i] == '.' ? FileName.Substring(i) : "";
		}
		public static string ExtractFilePath(string FileName) => FileName.Substring(0, LastDelimiter("\\/:", FileName) + 1);
		static int LastDelimiter(string Delimiters, string S) => (S ?? "").LastIndexOfAny(Delimiters.ToCharArray());

		static readonly Regex Spec = new Regex(@"%(?:(\d+|\*):)?(-)?(\d+|\*)?(?:\.(\d+|\*))?([dusefgnmpxDUSEFGNMPX%])");

		/// <summary>Delphi's Format: %[index:][-][width][.prec]type with d u e f g n m p s x.</summary>
		public static string Format(string Fmt, object[] Args)
		{
			int next = 0;
			return Spec.Replace(Fmt, m =>
			{
				char t = char.ToLowerInvariant(m.Groups[5].Value[0]);
				if (t == '%') return "%";
				int Num(Group g) => g.Value == "*" ? Convert.ToInt32(Args[next++]) : int.Parse(g.Value);
				if (m.Groups[1].Success) next = Num(m.Groups[1]);
				int width = m.Groups[3].Success ? Num(m.Groups[3]) : 0;
				int prec = m.Groups[4].Success ? Num(m.Groups[4]) : -1;
				if (next >= Args.Length) throw new FormatException("Format '" + Fmt + "' invalid or incompatible with argument");
				object a = Args[next++];
				// Numbers use the invariant culture, so the DecimalSeparator and ThousandSeparator
				// fields are ignored here, unlike Delphi's Format.
				var inv = CultureInfo.InvariantCulture;
				string s;
				switch (t)
				{
					case 'd': s = Convert.ToInt64(a).ToString(inv); if (prec > 0) s = Convert.ToInt64(a) < 0 ? "-" + s.Substring(1).PadLeft(prec, '0') : s.PadLeft(prec, '0'); break;
					case 'u': s = Convert.ToUInt64(a).ToString(inv); break;
					case 'x': s = Convert.ToInt64(a).ToString("X", inv); if (prec > 0) s = s.PadLeft(prec, '0'); break;
					case 'f': s = Convert.ToDouble(a).ToString("F" + (prec < 0 ? 2 : prec), inv); break;
					case 'n': s = Convert.ToDouble(a).ToString("N" + (prec < 0 ? 2 : prec), inv); break;
					// Formats like 'n' in this stub, without Delphi's currency symbol and currency
					// format settings.
					case 'm': s = Convert.ToDouble(a).ToString("N" + (prec < 0 ? 2 : prec), inv); break;
					case 'e': s = Convert.ToDouble(a).ToString((prec < 0 ? "0.00000000000000E+000" : "0." + new string('0', global::System.Math.Max(prec - 1, 0)) + "E+000"), inv); break;
					case 'g': s = Convert.ToDouble(a).ToString("G" + (prec < 0 ? 15 : prec), inv); break;
					case 'p': s = Convert.ToInt64(a).ToString("X8", inv); break;
					default: s = Convert.ToString(a, inv); if (prec >= 0 && s.Length > prec) s = s.Substring(0, prec); break;
				}
				return m.Groups[2].Success ? s.PadRight(width) : s.PadLeft(width);
			});
		}
	}
}
