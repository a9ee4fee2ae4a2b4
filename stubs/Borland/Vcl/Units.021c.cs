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
