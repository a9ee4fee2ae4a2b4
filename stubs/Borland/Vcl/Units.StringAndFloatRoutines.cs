// Stand-in for the RTL and VCL unit routines that 021 calls (Borland.Delphi.System, SysUtils, StrUtils,
// Dialogs) and the members of classes, printers and help that it sets. The routines do their real
// work; dialogs answer as no user is there (MessageDlg returns the default button, mrCancel here).
using System;
using System.Globalization;
using Borland.Vcl;

namespace Borland.Delphi.Units
{
	public sealed partial class System
	{
		public static double Sin(double X) => global::System.Math.Sin(X);
		public static double Cos(double X) => global::System.Math.Cos(X);
		public static double Sqrt(double X) => global::System.Math.Sqrt(X);
		public static double ArcTan(double X) => global::System.Math.Atan(X);
		/// <summary>Trunc: the integer part of X, towards zero.</summary>
		public static long __nc995c433d07adee8dfab3c3e(double X) => (long)global::System.Math.Truncate(X);
		/// <summary>The one-character string of C.</summary>
		public static string __n52585a4b315c98648166f32b(char C) => C.ToString();
		/// <summary>Delete: removes Count characters of S from the 1-based Index.</summary>
		public static void __n69a0037439630d3c9fbaef53(ref string S, int Index, int Count)
		{
			S = S ?? "";
			if (Index < 1 || Index > S.Length || Count <= 0) return;
			S = S.Remove(Index - 1, global::System.Math.Min(Count, S.Length - Index + 1));
		}
		/// <summary>The class reference (metaclass) of an object.</summary>
		public static __na21253d601aa31a4612b438b __nef0726f7190bd53527b35cfc(object Obj) => __na21253d601aa31a4612b438b.Of(Obj.GetType());
		public static __na21253d601aa31a4612b438b GetMetaFromObject(object Obj) => __na21253d601aa31a4612b438b.Of(Obj.GetType());
	}
}

namespace Borland.Vcl
{
	public enum TMsgDlgType { mtWarning, mtError, mtInformation, mtConfirmation, mtCustom }
	public delegate bool THelpEvent(ushort Command, object Data, ref bool CallHelp);
	public enum TFontPitch { fpDefault, fpVariable, fpFixed }

	public partial class TFont { public TFontPitch Pitch { get; set; } }

	public partial class TApplication
	{
		public string HelpFile { get; set; } = "";
		public THelpEvent OnHelp { get; set; }
	}

	public partial class TStrings
	{
		public char Delimiter { get; set; } = ',';
		public bool StrictDelimiter { get; set; }
		/// <summary>The strings joined by Delimiter; setting splits at Delimiter (and at spaces unless StrictDelimiter).</summary>
		public string DelimitedText
		{
			get => string.Join(Delimiter.ToString(), FStrings);
			set
			{
				Clear();
				var seps = StrictDelimiter ? new[] { Delimiter } : new[] { Delimiter, ' ' };
				foreach (var s in (value ?? "").Split(seps, StringSplitOptions.None))
					if (StrictDelimiter || s.Length > 0) Add(s);
			}
		}
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class SysUtils
	{
		public static string DecimalSeparator = ".";
		public static string ThousandSeparator = ",";
		public const int fmOpenReadWrite = 2, fmShareDenyWrite = 0x20;

		static NumberFormatInfo Numbers() => new NumberFormatInfo { NumberDecimalSeparator = DecimalSeparator.ToString(), NumberGroupSeparator = ThousandSeparator.ToString() };
		/// <summary>The shortest text of Value with DecimalSeparator (15 significant digits, as Delphi).</summary>
		public static string FloatToStr(double Value) => Value.ToString("G15", Numbers());
		/// <summary>The number in S written with DecimalSeparator; EConvertError (FormatException) otherwise.</summary>
		public static double StrToFloat(string S)
		{
			if (double.TryParse((S ?? "").Trim(), NumberStyles.Float, Numbers(), out var v)) return v;
			throw new FormatException("'" + S + "' is not a valid floating point value");
		}
		public static void RaiseLastOSError() => throw new global::System.ComponentModel.Win32Exception();
	}

	public sealed partial class StrUtils
	{
		public static string LeftStr(string AText, int ACount) { AText = AText ?? ""; return ACount <= 0 ? "" : AText.Substring(0, global::System.Math.Min(ACount, AText.Length)); }
		/// <summary>ACount characters of AText from the 1-based AStart.</summary>
		public static string MidStr(string AText, int AStart, int ACount)
		{
			AText = AText ?? "";
			if (AStart < 1) AStart = 1;
			if (AStart > AText.Length || ACount <= 0) return "";
			return AText.Substring(AStart - 1, global::System.Math.Min(ACount, AText.Length - AStart + 1));
		}
		public static string IfThen(bool AValue, string ATrue, string AFalse = "") => AValue ? ATrue : AFalse;
	}


	public sealed partial class Dialogs
	{
		/// <summary>Records the message (LastMessage) and answers as no user is there: mrCancel.</summary>
		public static int MessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx)
		{
			ShowMessage(Msg);
			return 2;
		}
	}
}
