/*
 * Declares COM entry points from ole32.dll and oleaut32.dll for getting the task memory allocator,
 * creating COM objects, locking and unlocking SAFEARRAY data and clearing a VARIANT. It also has a
 * helper that tests an HRESULT for success. Each import returns the raw HRESULT as an Int32, which
 * callers can pass to Succeeded.
 */
using System.Security;
using System.Runtime.InteropServices;
using System;
namespace Borland.Vcl.Units {
internal sealed class ActiveX {
  [DllImport("ole32.dll", CharSet=CharSet.Unicode, ExactSpelling=false)]

  [SuppressUnmanagedCodeSecurity]
  [return: HRESULT()]
  internal static extern Int32 CoGetMalloc(Int32 dwMemContext, out IMalloc malloc);
  [DllImport("ole32.dll", CharSet=CharSet.Unicode, ExactSpelling=false)]

  [SuppressUnmanagedCodeSecurity]
  [return: HRESULT()]
  internal static extern Int32 CoCreateInstance([MarshalAs(UnmanagedType.LPStruct)] System.Guid clsid, [MarshalAs(UnmanagedType.IUnknown)] System.Object unkOuter, Int32 dwClsContext, [MarshalAs(UnmanagedType.LPStruct)] System.Guid iid, [MarshalAs(UnmanagedType.Interface)] out System.Object pv);
  [DllImport("oleaut32.dll", CharSet=CharSet.Unicode, ExactSpelling=false)]

  [SuppressUnmanagedCodeSecurity]
  [return: HRESULT()]
  internal static extern Int32 SafeArrayAccessData(IntPtr psa, out IntPtr pvData);
  [DllImport("oleaut32.dll", CharSet=CharSet.Unicode, ExactSpelling=false)]

  [SuppressUnmanagedCodeSecurity]
  [return: HRESULT()]
  internal static extern Int32 SafeArrayUnaccessData(IntPtr psa);
  [DllImport("oleaut32.dll", CharSet=CharSet.Unicode, ExactSpelling=false)]

  [SuppressUnmanagedCodeSecurity]
  [return: HRESULT()]
  internal static extern Int32 VariantClear(IntPtr varg);

  /// <summary>
  /// Gives each alias name a private field whose type is the type that alias names.
  /// </summary>
  private static class TypeAliases {
    private static System.Guid TIID;
    private static System.Guid TCLSID;
    private static System.Guid FMTID;
    private static System.Guid TFmtID;
    private static IntPtr PSafeArray;
    private static tagDISPPARAMS TDispParams;
    private static tagDISPPARAMS DISPPARAMS;
    private static tagEXCEPINFO TExcepInfo;
    private static tagEXCEPINFO EXCEPINFO;
  }

  internal static bool Succeeded([HRESULT()] Int32 Res){
    bool result;
    // Only the sign (severity) bit is tested, so every non-negative code counts as success: 0 and
    // 1 give true, while -2147467263 gives false.
    result = (Res & int.MinValue) == 0;
    return result;
  }
}

}
