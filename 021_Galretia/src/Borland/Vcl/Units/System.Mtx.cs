/*
 * Finds the object context of the current COM+ or MTS component. It imports the mtxex.dll and
 * ole32.dll lookups and picks one of them through availability flags. It also detects a
 * COM+-capable platform from the OS version.
 */
using System.Security;
using System.Runtime.InteropServices;
using System;
namespace Borland.Vcl.Units {
internal sealed partial class Mtx {
  [DllImport("mtxex.dll", EntryPoint="GetObjectContext", CharSet=CharSet.Ansi, ExactSpelling=false, SetLastError=true, CallingConvention=CallingConvention.Cdecl)]

  [SuppressUnmanagedCodeSecurity]
  [return: HRESULT()]
  internal static extern Int32 GetObjectContextProc(ref IObjectContext ObjectContext);
  [DllImport("ole32.dll", CharSet=CharSet.Ansi, ExactSpelling=false, SetLastError=true)]

  [SuppressUnmanagedCodeSecurity]
  [return: HRESULT()]
  internal static extern Int32 CoGetObjectContext([MarshalAs(UnmanagedType.LPStruct)] System.Guid riid, ref IObjectContext ObjectContext);
  /// <summary>
  /// GetObjectContext reads these flags after LoadMtsProcs has run, and CoGetObjectContextAvailable
  /// takes precedence over GetObjectContextAvailable.
  /// </summary>
  internal static bool GetObjectContextAvailable;
  internal static bool CoGetObjectContextAvailable;
  internal static bool SafeRefAvailable;
  internal static bool MtsProcsLoaded;

  internal static bool IsComPlusPlatform(){
    bool result;
    _OSVERSIONINFO VersionInfo = default(_OSVERSIONINFO);
    int tmp;
    // GetVersionEx needs the structure size filled in before the call.
    VersionInfo.dwOSVersionInfoSize = (UInt32)Marshal.SizeOf(VersionInfo);
    Borland.Vcl.Units.Windows.GetVersionEx(ref VersionInfo);
    // The result is true only for platform id 2 with major version 5 or higher: (2, 5) and (2, 6)
    // give true, (2, 4) and (1, 5) give false.
    if ((2 != VersionInfo.dwPlatformId) || (5 > VersionInfo.dwMajorVersion)) {
      tmp = 0;
    } else {
      tmp = 1;
    }
    result = 0 != tmp;
    return result;
  }

  /// <summary>
  /// Returns the default value when neither lookup is available. Only the mtxex path runs its
  /// HRESULT through OleCheck.
  /// </summary>
  internal static IObjectContext GetObjectContext(){
    IObjectContext result = default(IObjectContext);
    LoadMtsProcs();
    if (CoGetObjectContextAvailable) {
      // The GUID is passed as the interface id asked of CoGetObjectContext.
      CoGetObjectContext(new System.Guid("{51372AE0-CAE7-11CF-BE81-00AA00A2FA25}"), ref result);
    } else if (GetObjectContextAvailable) {
      ComObj.OleCheck(GetObjectContextProc(ref result));
    } else {
      result = default(IObjectContext);
    }
    return result;
  }
}

}
