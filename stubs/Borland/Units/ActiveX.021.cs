// Stand-in for the COM declarations of the VCL's ActiveX and Mtx units that 021's unit files name
// (Windows COM only): plain declarations, nothing is called here.
using System.Runtime.InteropServices;

namespace Borland.Vcl.Units
{
	/// <summary>COM task memory allocator (ActiveX unit).</summary>
	internal interface IMalloc { }

	/// <summary>Arguments of an IDispatch call (ActiveX unit).</summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct tagDISPPARAMS { public System.IntPtr rgvarg, rgdispidNamedArgs; public int cArgs, cNamedArgs; }

	/// <summary>Exception information of an IDispatch call (ActiveX unit).</summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct tagEXCEPINFO { public short wCode, wReserved; public string bstrSource, bstrDescription, bstrHelpFile; public int dwHelpContext; public System.IntPtr pvReserved, pfnDeferredFillIn; public int scode; }

	/// <summary>Context of a COM+ (MTS) object (Mtx unit).</summary>
	internal interface IObjectContext { }
}
