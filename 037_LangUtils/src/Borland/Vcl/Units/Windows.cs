/*
 * Declares a platform-invoke binding to the user32 FindWindow function, which returns the handle
 * of a top-level window matched by class name and/or title.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Borland.Vcl.Units
{
	internal sealed partial class Windows
	{
		[DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto, SetLastError = true), SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.THandle]
		internal static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
	}
}
