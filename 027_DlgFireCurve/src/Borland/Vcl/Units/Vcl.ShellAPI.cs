/*
 * Exposes the shell32 drag-and-drop calls used to accept files dropped on a window, read their
 * names and free the drop handle. The static constructor makes sure the System, Windows and Types
 * units are initialised before this unit's own InitializeUnit runs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;

namespace Borland.Vcl.Units
{
  //======================================================================================================================
  internal sealed partial class ShellAPI
  {
    static ShellAPI()
    {
      RuntimeHelpers.RunClassConstructor(typeof(ShellAPI).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      // Windows is initialised here because the drag-and-drop calls take window handles, and that
      // unit declares the related window APIs.
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
      InitializeUnit();
    }


    //====================================================================================================================
    #region [External declaration] -> shell32.DLL
    [DllImport("shell32.dll", EntryPoint="DragAcceptFiles", CharSet=CharSet.Ansi, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void DragAcceptFiles([Borland.Vcl.THandle] nint @Wnd, Borland.Delphi.LongBool @Accept);

    /// <summary>
    /// Frees the drop handle; it is called once, after every file name has been read with
    /// DragQueryFile.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint="DragFinish", CharSet=CharSet.Ansi, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static void DragFinish([Borland.Vcl.THandle] nint @Drop);

    /// <summary>
    /// An index of 0xFFFFFFFF returns the number of dropped files, and a null buffer returns a
    /// name's length without the terminator. CharSet.Auto picks the wide entry point, so cb counts
    /// characters, not bytes.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint="DragQueryFile", CharSet=CharSet.Auto, SetLastError=true)]
    [SuppressUnmanagedCodeSecurity]
    internal extern static uint DragQueryFile([Borland.Vcl.THandle] nint @Drop, uint @FileIndex, StringBuilder @FileName, uint @cb);
    #endregion
    //====================================================================================================================


    //====================================================================================================================
    #region [Sub]           InitializeUnit()
    internal static void InitializeUnit()
    {
      // The body is empty, so the dependency order in the static constructor is the only setup
      // this unit does.
      return;
    }
    #endregion
    //====================================================================================================================
  }

}
