/*
 * Declares the shell32 ShellExecute import. CharSet.Auto picks the platform's string encoding, and
 * the result comes back as a handle-typed IntPtr.
 */
using System.Security;
using System.Runtime.InteropServices;
using System;
namespace Borland.Vcl.Units {
internal sealed partial class ShellAPI {
  [DllImport("shell32.dll", EntryPoint="ShellExecute", CharSet=CharSet.Auto, ExactSpelling=false, SetLastError=true)]

  [SuppressUnmanagedCodeSecurity]
  [return: THandle()]
  internal static extern IntPtr ShellExecute([THandle()] IntPtr hWnd, System.String Operation, System.String FileName, System.String Parameters, System.String Directory, Int32 ShowCmd);
}

}
