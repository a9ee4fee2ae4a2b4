using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;

namespace Borland.Vcl.Units
{
  //======================================================================================================================
  internal sealed partial class Windows
  {
    static Windows()
    {
      // Running this type's own class constructor from inside it returns at once, because the
      // runtime already marks the type as being initialised.
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      // The base units are initialised before InitializeUnit, so that anything it comes to rely on
      // is ready first.
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
      // InitializeUnit is the last step, once every unit this one depends on has been initialised.
      InitializeUnit();
    }


    //====================================================================================================================
    #region [External declaration] -> gdi32.dll
    [DllImport("gdi32.dll", EntryPoint="ChoosePixelFormat", CharSet=CharSet.Ansi, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int ChoosePixelFormat([Borland.Vcl.THandle] nint DC, ref Borland.Vcl.tagPIXELFORMATDESCRIPTOR p2);

    /// <summary>
    /// Returns a new region handle, or zero on failure. The four arguments are left, top, right and
    /// bottom.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint="CreateRectRgn", CharSet=CharSet.Ansi, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    [return: Borland.Vcl.THandle()]
    internal extern static nint CreateRectRgn(int p1, int p2, int p3, int p4);

    /// <summary>
    /// Passing a zero region removes the clipping from the DC. The return value is a region kind,
    /// not a boolean.
    /// </summary>
#if false // also in 031's piece of this partial class, which builds
    [DllImport("gdi32.dll", EntryPoint="SelectClipRgn", CharSet=CharSet.Ansi, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int SelectClipRgn([Borland.Vcl.THandle] nint DC, [Borland.Vcl.THandle] nint Region);
#endif

    /// <summary>
    /// A window's pixel format can be set only once. The index usually comes from ChoosePixelFormat
    /// on the same DC.
    /// </summary>
    [DllImport("gdi32.dll", EntryPoint="SetPixelFormat", CharSet=CharSet.Ansi, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static Borland.Delphi.LongBool SetPixelFormat([Borland.Vcl.THandle] nint DC, int PixelFormat, [System.Runtime.InteropServices.InAttribute()] ref Borland.Vcl.tagPIXELFORMATDESCRIPTOR FormatDef);
    #endregion
    //====================================================================================================================


    //====================================================================================================================
    #region [External declaration] -> OpenGL32.DLL
    [DllImport("opengl32.dll", EntryPoint="wglCreateContext", CharSet=CharSet.Ansi, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    [return: Borland.Vcl.THandle()]
    internal extern static nint wglCreateContext([Borland.Vcl.THandle] nint DC);

    /// <summary>
    /// The context should not be current on any thread when it is deleted, so call wglMakeCurrent
    /// with zero handles first.
    /// </summary>
    [DllImport("opengl32.dll", EntryPoint="wglDeleteContext", CharSet=CharSet.Ansi, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static Borland.Delphi.LongBool wglDeleteContext([Borland.Vcl.THandle] nint p1);

    /// <summary>
    /// Passing zero for both handles releases the current context from the calling thread.
    /// </summary>
    [DllImport("opengl32.dll", EntryPoint="wglMakeCurrent", CharSet=CharSet.Ansi, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static Borland.Delphi.LongBool wglMakeCurrent([Borland.Vcl.THandle] nint DC, [Borland.Vcl.THandle] nint p2);
    #endregion
    //====================================================================================================================


    //====================================================================================================================
    #region [External declaration] -> user32.dll
#if false // user32 is not here: the stand-in piece stubs/Borland/Units/Windows.cs declares it and builds
    [DllImport("user32.dll", EntryPoint="GetCursorPos", CharSet=CharSet.Ansi, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static Borland.Delphi.LongBool GetCursorPos(out Borland.Vcl.TPoint lpPoint);
#endif

    /// <summary>
    /// A DC taken here stays owned by the caller until it is released.
    /// </summary>
    [DllImport("user32.dll", EntryPoint="GetDC", CharSet=CharSet.Ansi, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    [return: Borland.Vcl.THandle()]
    internal extern static nint GetDC([Borland.Vcl.THandle] nint hWnd);

    /// <summary>
    /// Gives back a DC taken with GetDC; the return value is 1 when it was released.
    /// </summary>
    [DllImport("user32.dll", EntryPoint="ReleaseDC", CharSet=CharSet.Ansi, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int ReleaseDC([Borland.Vcl.THandle] nint hWnd, [Borland.Vcl.THandle] nint DC);

    /// <summary>
    /// CharSet.Auto picks the wide entry point, so resource names are passed as Unicode.
    /// </summary>
#if false // user32 is not here: the stand-in piece stubs/Borland/Units/Windows.Bitmaps.cs declares it and builds
    [DllImport("user32.dll", EntryPoint="LoadBitmap", CharSet=CharSet.Auto, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    [return: Borland.Vcl.THandle()]
    internal extern static nint LoadBitmap([Borland.Vcl.THandle] nint hInstance, string lpBitmapName);
#endif

    /// <summary>
    /// Only one window can be locked at a time. Passing zero unlocks it.
    /// </summary>
    [DllImport("user32.dll", EntryPoint="LockWindowUpdate", CharSet=CharSet.Ansi, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static Borland.Delphi.LongBool LockWindowUpdate([Borland.Vcl.THandle] nint hWndLock);

#if false // also in the stand-in's managed piece of this partial class (stubs/Borland/Units/Windows.Messages.cs): user32 is not here
    [DllImport("user32.dll", EntryPoint="MessageBox", CharSet=CharSet.Auto, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static int MessageBox([Borland.Vcl.THandle] nint hWnd, string lpText, string lpCaption, uint uType);
#endif

    /// <summary>
    /// Queues the message and returns at once. SendMessage below waits until the window has handled
    /// the message.
    /// </summary>
#if false // also in the stand-in's managed piece of this partial class (stubs/Borland/Units/Windows.Messages.cs): user32 is not here
    [DllImport("user32.dll", EntryPoint="PostMessage", CharSet=CharSet.Auto, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static Borland.Delphi.LongBool PostMessage([Borland.Vcl.THandle] nint hWnd, uint Msg, [Borland.Vcl.THandle] nint wParam, [Borland.Vcl.THandle] nint lParam);
#endif

#if false // also in 031's piece of this partial class, which builds
    [DllImport("user32.dll", EntryPoint="ReleaseCapture", CharSet=CharSet.Ansi, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static Borland.Delphi.LongBool ReleaseCapture();
#endif

#if false // also in the stand-in's managed piece of this partial class (stubs/Borland/Units/Windows.Messages.cs): user32 is not here
    [DllImport("user32.dll", EntryPoint="SendMessage", CharSet=CharSet.Auto, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    [return: Borland.Vcl.THandle()]
    internal extern static nint SendMessage([Borland.Vcl.THandle] nint hWnd, uint Msg, [Borland.Vcl.THandle] nint wParam, [Borland.Vcl.THandle] nint lParam);
#endif
    #endregion
    //====================================================================================================================


    //====================================================================================================================
    #region [Sub]           InitializeUnit()
    internal static void InitializeUnit()
    {
      // The body is empty, but the static constructor still calls it as the last initialisation
      // step.
      return;
    }
    #endregion
    //====================================================================================================================


    //====================================================================================================================
    #region [Function]      RGB(byte r, byte g, byte b)
    internal static uint RGB(byte r, byte g, byte b)
    {
      // Packs the channels as 0x00BBGGRR, red in the low byte and blue in bits 16-23, with the top
      // byte left zero. For example RGB(255, 128, 0) gives 0x000080FF. The shifts run on int, so
      // no byte can spill into a neighbouring channel.
      uint result = (uint)((r | ((uint)(g << 8)) | ((uint)(b << 16))));
      return result;
    }
    #endregion
    //====================================================================================================================
    private class TypeAliases
    {
      #region Instance fields
      #pragma warning disable 169
      /// <summary>
      /// These fields are never read. Each records a Windows type name and the managed type that
      /// stands for it. Warning 169 is switched off because they go unused.
      /// </summary>
      private Borland.Delphi.LongBool                     BOOL;
      private nint                                        LPCWSTR;
      private nint                                        PSID;
      private nint                                        PSECURITY_DESCRIPTOR;
      private nint                                        FARPROC;
      private nint                                        TFarProc;
      private nint                                        PROC_22;
      private Borland.Vcl.TPoint                          TPoint;
      private Borland.Vcl.TPoint                          tagPoint;
      private Borland.Vcl.TPoint                          _POINTL;
      private Borland.Vcl.TPoint                          TPointL;
      private nint                                        ENUMRESTYPEPROC;
      private nint                                        ENUMRESNAMEPROC;
      private nint                                        ENUMRESLANGPROC;
      private nint                                        TWinTrustSubject;
      private Borland.Vcl.tagPIXELFORMATDESCRIPTOR        TPixelFormatDescriptor;
      private Borland.Vcl.tagPIXELFORMATDESCRIPTOR        PIXELFORMATDESCRIPTOR;
      private nint                                        HDEVNOTIFY;
      #pragma warning restore 169
      #endregion
    }
  }

}
