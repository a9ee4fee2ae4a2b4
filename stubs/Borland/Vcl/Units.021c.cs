// Stand-in for the VCL's ComObj unit routines that 021 calls (Delphi for .NET).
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
		/// <summary>Delphi's Math.IfThen for numbers (kept here: a Math unit class would capture `Math.` in the parts).</summary>
		public static double IfThen(bool AValue, double ATrue, double AFalse = 0) => AValue ? ATrue : AFalse;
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
