/*
 * Wraps the uxtheme GetThemePartSize function in two overloads, one taking a TRect and one a raw
 * rectangle pointer. Each returns an HRESULT and a TSize. The theme library is loaded lazily: if
 * it is not yet known to be available and has not been checked, InitThemeLibrary runs first. When
 * the library is unavailable, the result is E_NOTIMPL.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;

using Borland.Delphi;
using Borland.Vcl;
using __Unit = Borland.Vcl.Units.Themes;
using __FullUnit = Borland.Vcl.Units.UxTheme;
using TUnit = ElnoLia.Components.Units.Themes;

namespace ElnoLia.Components.Units
{
  public sealed partial class Themes
  {
    /// <summary>
    /// Standard COM "not implemented" HRESULT; unchecked is needed because 0x80004001 exceeds
    /// int.MaxValue.
    /// </summary>
    private const int E_NOTIMPL = unchecked((int)0x80004001);

    /// <summary>
    /// Shared by both overloads: once either flag is true, they no longer call InitThemeLibrary.
    /// </summary>
    internal static bool ThemeLibraryChecked = false;
    internal static bool ThemeLibraryAvailable = false;

    /// <summary>
    /// Takes the rectangle by reference; the TRect overload uses this one.
    /// </summary>
    [DllImport("uxtheme.dll", EntryPoint = "GetThemePartSize", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
    [return: HRESULT]
    internal static extern int _GetThemePartSize([THandle] IntPtr hTheme, [THandle] IntPtr hdc, int iPartId, int iStateId, [In] ref Rectangle prc, THEMESIZE eSize,
                                                 out Size psz);

    /// <summary>
    /// Same entry point with the rectangle as a raw pointer, so a caller can pass IntPtr.Zero.
    /// </summary>
    [DllImport("uxtheme.dll", EntryPoint = "GetThemePartSize", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
    [return: HRESULT]
    internal static extern int _GetThemePartSize([THandle] IntPtr hTheme, [THandle] IntPtr hdc, int iPartId, int iStateId, System.IntPtr prc,
                                                 THEMESIZE eSize, out Size psz);
    
    [return: HRESULT]
    public static int GetThemePartSize([THandle] IntPtr hTheme, [THandle] IntPtr hdc, int iPartId, int iStateId,
                                       [In] TRect prc, THEMESIZE eSize, out TSize psz)
    {
      int Result;
      // Rectangle takes x, y, width and height, so the TRect's width and height are passed instead
      // of its right and bottom edges.
      var r = new Rectangle(prc.Left, prc.Top, prc.GetWidth(), prc.GetHeight());
      // Stays 0 by 0 whenever the native call is skipped, so psz is then an empty size.
      Size s = default(Size);
      if (ThemeLibraryAvailable)
        Result = _GetThemePartSize(hTheme, hdc, iPartId, iStateId, ref r, eSize, out s);
      else
      {
        // note: we need all Theme library dependent routines to save calling InitThemeLibrary on every call
        Result = E_NOTIMPL;
        // While the library is unchecked, the call tries to load it. Once ThemeLibraryChecked is
        // true, the method goes straight to E_NOTIMPL.
        if (!ThemeLibraryChecked)
        {
          InitThemeLibrary();
          if (ThemeLibraryAvailable)
            Result = _GetThemePartSize(hTheme, hdc, iPartId, iStateId, ref r, eSize, out s);
        }
      }
      psz = TSize.Create(s.Width, s.Height);
      return Result;
    }
    
    /// <summary>
    /// Follows the same flow as the TRect overload, but passes prc unchanged to the native call.
    /// </summary>
    [return: HRESULT]
    public static int GetThemePartSize([THandle] IntPtr hTheme, [THandle] IntPtr hdc, int iPartId, int iStateId,
                                       IntPtr/*const TRect&*/ prc, THEMESIZE eSize, out TSize psz)
    {
      int Result;
      Size s = default(Size);
      if (ThemeLibraryAvailable)
        Result = _GetThemePartSize(hTheme, hdc, iPartId, iStateId, prc, eSize, out s);
      else
      {
        // note: we need all Theme library dependent routines to save calling InitThemeLibrary on every call
        Result = E_NOTIMPL;
        if (!ThemeLibraryChecked)
        {
          InitThemeLibrary();
          if (ThemeLibraryAvailable)
            Result = _GetThemePartSize(hTheme, hdc, iPartId, iStateId, prc, eSize, out s);
        }
      }
      psz = TSize.Create(s.Width, s.Height);
      return Result;
    }
  }
}
