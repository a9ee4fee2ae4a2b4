/*
 * Wraps the uxtheme SetWindowTheme import so that it runs only when the theme library is reported
 * available, and returns E_NOTIMPL otherwise.
 */
using System.Security;
using System.Runtime.InteropServices;
using System;
namespace Borland.Vcl.Units {
internal sealed partial class UxTheme {
  [DllImport("uxtheme.dll", EntryPoint="SetWindowTheme", CharSet=CharSet.Auto, ExactSpelling=false, SetLastError=true)]

  [SuppressUnmanagedCodeSecurity]
  [return: HRESULT()]
  internal static extern Int32 _SetWindowTheme([THandle()] IntPtr hwnd, System.String pszSubAppName, System.String pszSubIdList);

  [return: HRESULT()]
  internal static Int32 SetWindowTheme([THandle()] IntPtr hwnd, System.String pszSubAppName, System.String pszSubIdList){
    Int32 result;
    if (aa.Vcl.bi.ThemeLibraryAvailable) {
      result = _SetWindowTheme(hwnd, pszSubAppName, pszSubIdList);
    } else {
      result = -2147467263; // E_NOTIMPL
      // If the library has not been checked yet, InitThemeLibrary runs and the availability flag
      // is read again before giving up.
      if (!l.Vcl.bj.ThemeLibraryChecked) {
        InitThemeLibrary();
        if (aa.Vcl.bi.ThemeLibraryAvailable) {
          result = _SetWindowTheme(hwnd, pszSubAppName, pszSubIdList);
        }
      }
    }
    return result;
  }
}

}
