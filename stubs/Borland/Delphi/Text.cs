// Stand-in for the Delphi for .NET text file type (Borland.Delphi.Text) and the System unit's
// routines (Borland.Delphi.Units.System). Files are UTF-8; Reset, Rewrite and Append open them.
using System;
using System.IO;
using System.Text;

namespace Borland.Delphi
{
	/// <summary>A Delphi TextFile: a name (AssignFile) and a reader or writer once opened.</summary>
	public partial class Text
	{
		public string FileName;
		internal StreamReader Reader;
		internal StreamWriter Writer;
		internal static readonly Encoding Utf8 = new UTF8Encoding(false);

		string FLine;

		/// <summary>True when nothing is left to read (the current line included).</summary>
		public bool Eof() => Reader == null || (string.IsNullOrEmpty(FLine) && Reader.Peek() < 0);

		/// <summary>Read(F, S): the rest of the current line; the line end stays for ReadLn.</summary>
		public string ReadWideString()
		{
			string s = FLine ?? Reader.ReadLine() ?? "";
			FLine = "";
			return s;
		}

		/// <summary>ReadLn(F): skips to the start of the next line.</summary>
		public Text ReadLn()
		{
			if (FLine == null) Reader.ReadLine();
			FLine = null;
			return this;
		}

		public Text WriteWideString(string S, int Width) { Writer.Write((S ?? "").PadLeft(Width)); return this; }
		public Text WriteInteger(int I, int Width) { Writer.Write(I.ToString().PadLeft(Width)); return this; }
		public Text WriteLn() { Writer.Write("\r\n"); return this; }
		public Text Flush() { Writer.Flush(); return this; }

		internal void Close()
		{
			Reader?.Dispose(); Writer?.Dispose();
			Reader = null; Writer = null; FLine = null;
		}
	}
}

namespace Borland.Delphi.Units
{
	/// <summary>The System unit: string and text file routines (hashed names as the code calls them).</summary>
	public sealed partial class System
	{
		/// <summary>1-based position of Sub in S, 0 when absent.</summary>
		public static int Pos(string Sub, string S) => string.IsNullOrEmpty(Sub) || S == null ? 0 : S.IndexOf(Sub, StringComparison.Ordinal) + 1;

		/// <summary>Copy(S, Index, Count): 1-based substring, clipped to the string.</summary>
		public static string __n96faef23f3f411bd0cf79c45(string S, int Index, int Count)
		{
			S = S ?? "";
			if (Index < 1) Index = 1;
			if (Index > S.Length || Count <= 0) return "";
			return S.Substring(Index - 1, global::System.Math.Min(Count, S.Length - Index + 1));
		}

		/// <summary>Ordinal string compare (nil equals ''): 0 when equal.</summary>
		public static int __n5c13c701d68c16d38d30a747(string A, string B) => string.CompareOrdinal(A ?? "", B ?? "");

		/// <summary>I/O check after a file operation ({$I+}); operations here raise at once, so nothing is pending.</summary>
		public static void __n59b97438b7f5db8dad1b3afd() { }

		public static void AssignFile(ref Text F, string FileName) { if (F == null) F = new Text(); F.Close(); F.FileName = FileName; }
		public static void __na044272106ae1f054dd32890(ref Text F, string FileName) => AssignFile(ref F, FileName);

		public static void Reset(Text F) { F.Close(); F.Reader = new StreamReader(F.FileName, Text.Utf8, true); }
		public static void __n35bc455062a619f2579e4bdf(Text F) => Reset(F);

		public static void Rewrite(Text F) { F.Close(); F.Writer = new StreamWriter(F.FileName, false, Text.Utf8); }
		public static void __n7dd30df0ee08fa2fa5829c2f(Text F) => Rewrite(F);

		public static void Append(Text F) { F.Close(); F.Writer = new StreamWriter(F.FileName, true, Text.Utf8); }
		public static void __ncc5d4a011bd1f27e1864c81e(Text F) => Append(F);

		public static void CloseFile(Text F) { F?.Close(); }
		public static void __nd73bff9837e11f3bfecdee3e(Text F) => CloseFile(F);
	}
}
