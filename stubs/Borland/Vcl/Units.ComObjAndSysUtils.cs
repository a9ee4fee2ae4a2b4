// Stand-in for the VCL's ComObj unit routines that 021 calls (Delphi for .NET).
using System;
using System.Runtime.InteropServices;

namespace Borland.Vcl.Units
{
	public sealed partial class ComObj
	{
		/// <summary>Raises the COM error of a failed HRESULT (negative value).</summary>
		public static void OleCheck(int Result) { if (Result < 0) Marshal.ThrowExceptionForHR(Result); }
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class SysUtils
	{
		/// <summary>Frees the object and clears the reference.</summary>
		public static void FreeAndNil(ref object Obj) { var o = Obj; Obj = null; Borland.Delphi.TObjectHelper.Free(o); }
		/// <summary>The system's text for an OS error code.</summary>
		public static string SysErrorMessage(int ErrorCode) => new global::System.ComponentModel.Win32Exception(ErrorCode).Message;
	}
}

namespace Borland.Vcl
{
	/// <summary>A help context number (Classes unit).</summary>
	public enum THelpContext : int { }

	/// <summary>The metafile records nothing here (see TMetafileCanvas): it saves as an empty stream.</summary>
	public partial class TMetafile
	{
		public bool Enhanced { get; set; } = true;
		public global::System.IntPtr Handle { get; set; }
		public void SaveToStream(global::System.IO.Stream Stream) { }
	}

	public partial class TCanvas { public void Refresh() { } }
}

namespace Borland.Vcl
{
	[Flags] public enum TReplaceFlags { rfReplaceAll = 1, rfIgnoreCase = 2 }

	/// <summary>A file found by FindFirst/FindNext.</summary>
	public partial struct TSearchRec
	{
		public string Name;
		public long Size;
		public int Attr;
		internal string[] Found;
		internal int Index;
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class SysUtils
	{
		public const int faAnyFile = 0x3F;

		/// <summary>Replaces the first (or every, rfReplaceAll) occurrence of OldPattern, case-insensitively with rfIgnoreCase.</summary>
		public static string StringReplace(string S, string OldPattern, string NewPattern, TReplaceFlags Flags)
		{
			if (string.IsNullOrEmpty(S) || string.IsNullOrEmpty(OldPattern)) return S ?? "";
			var cmp = (Flags & TReplaceFlags.rfIgnoreCase) != 0 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			var sb = new global::System.Text.StringBuilder();
			int start = 0, at;
			while ((at = S.IndexOf(OldPattern, start, cmp)) >= 0)
			{
				sb.Append(S, start, at - start).Append(NewPattern);
				start = at + OldPattern.Length;
				if ((Flags & TReplaceFlags.rfReplaceAll) == 0) break;
			}
			return sb.Append(S, start, S.Length - start).ToString();
		}

		public static bool DirectoryExists(string Directory) => global::System.IO.Directory.Exists(Directory);

		/// <summary>Renames a file; false when the target exists or the source cannot be moved.</summary>
		public static bool RenameFile(string OldName, string NewName)
		{
			try
			{
				if (string.Equals(global::System.IO.Path.GetFullPath(OldName), global::System.IO.Path.GetFullPath(NewName), StringComparison.Ordinal))
				{
					using (new global::System.IO.FileStream(OldName, global::System.IO.FileMode.Open, global::System.IO.FileAccess.ReadWrite, global::System.IO.FileShare.None)) { }
					return true;
				}
				global::System.IO.File.Move(OldName, NewName);
				return true;
			}
			catch (global::System.IO.IOException) { return false; }
			catch (UnauthorizedAccessException) { return false; }
		}

		/// <summary>The first file matching Path (a directory and a * / ? mask); 0 when found, else an error code.</summary>
		public static int FindFirst(string Path, int Attr, ref TSearchRec F)
		{
			string dir = global::System.IO.Path.GetDirectoryName(Path), mask = global::System.IO.Path.GetFileName(Path);
			F.Found = global::System.IO.Directory.Exists(string.IsNullOrEmpty(dir) ? "." : dir)
				? global::System.IO.Directory.GetFiles(string.IsNullOrEmpty(dir) ? "." : dir, mask) : new string[0];
			global::System.Array.Sort(F.Found, StringComparer.Ordinal);
			F.Index = -1;
			return FindNext(ref F);
		}

		public static int FindNext(ref TSearchRec F)
		{
			if (F.Found == null || ++F.Index >= F.Found.Length) return 18; // ERROR_NO_MORE_FILES
			var info = new global::System.IO.FileInfo(F.Found[F.Index]);
			F.Name = info.Name; F.Size = info.Length; F.Attr = (int)info.Attributes;
			return 0;
		}

		public static void FindClose(ref TSearchRec F) { F.Found = null; }
	}
}

namespace Borland.Vcl
{
	/// <summary>An ini file could not be read or written (IniFiles unit).</summary>
	public partial class EIniFileException : Exception { public EIniFileException(string Msg) : base(Msg) { } }
}
