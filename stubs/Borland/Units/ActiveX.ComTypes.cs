// Stand-in for the COM declarations of the VCL's ActiveX and Mtx units that 021's unit files name
// (Windows COM only): plain declarations, nothing is called here.
using System.Runtime.InteropServices;

namespace Borland.Vcl.Units
{
	/// <summary>COM task memory allocator (ActiveX unit).</summary>
	internal interface IMalloc { }

	/// <summary>Arguments of an IDispatch call (ActiveX unit).</summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct tagDISPPARAMS { }

	/// <summary>Exception information of an IDispatch call (ActiveX unit).</summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct tagEXCEPINFO { }

	/// <summary>Context of a COM+ (MTS) object (Mtx unit).</summary>
	internal interface IObjectContext { }
}
