// Stand-in for the window calls of Borland.Vcl.Units.Windows that 021's grid controls make (user32.dll,
// Windows only; SetWindowPos is in Windows.Messages.cs); compiled into the main library as a piece of the partial Windows class. A window handle
// names a stand-in control (Borland.Vcl.MessageQueue): these calls act on that control.
using System;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
	internal sealed partial class Windows
	{
		internal static LongBool IsWindowVisible(IntPtr hWnd) => MessageQueue.Find(hWnd)?.Visible == true;

		internal static LongBool IsRectEmpty(ref TRect lprc) => lprc.Right <= lprc.Left || lprc.Bottom <= lprc.Top;

		/// <summary>Gives the window the keyboard focus; returns the window that had it (none is tracked here).</summary>
		internal static IntPtr SetFocus(IntPtr hWnd) { MessageQueue.Find(hWnd)?.SetFocus(); return IntPtr.Zero; }
	}
}

namespace Borland.Vcl.Units
{
	/// <summary>Memory and printer device-context calls of 021's printer tools: a global block is used in place
	/// (its handle is its address); a printer device context is a number that names no device (nothing prints here).</summary>
	internal sealed partial class Windows
	{
		static int LastDC = 0x1000;
		internal static IntPtr GlobalLock(IntPtr hMem) => hMem;
		internal static LongBool GlobalUnlock(IntPtr hMem) => true;
		internal static IntPtr GlobalFree(IntPtr hMem) => IntPtr.Zero;
		internal static IntPtr CreateDC(string lpszDriver, string lpszDevice, IntPtr lpszOutput, IntPtr lpInitData) => (IntPtr)global::System.Threading.Interlocked.Increment(ref LastDC);
		internal static LongBool DeleteDC(IntPtr hdc) => true;
		internal static uint GetLastError() => (uint)global::System.Runtime.InteropServices.Marshal.GetLastWin32Error();
	}
}
