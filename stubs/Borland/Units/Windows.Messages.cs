// Stand-in for the Win32 routines and constants of Borland.Vcl.Units.Windows that the section and material
// library (024) calls (user32 is not here): messages go through the stand-in's message queue and controls,
// a message box shows nothing and answers OK. Compiled into the main library as a piece of the parts'
// partial Windows class; 024's copy keeps the routines it declares and does not call.
using System;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
	internal sealed partial class Windows
	{
		internal const int VK_RETURN = 0x0D, VK_ESCAPE = 0x1B;
		internal const int MB_OK = 0, IDOK = 1;
		internal const int CF_TEXT = 1;
		internal const int WM_SETCURSOR = 0x0020;
		internal const uint DT_VCENTER = 0x04, DT_SINGLELINE = 0x20, DT_NOPREFIX = 0x800;
		internal const uint SWP_NOSIZE = 0x01, SWP_NOMOVE = 0x02, SWP_NOZORDER = 0x04, SWP_NOREDRAW = 0x08, SWP_NOACTIVATE = 0x10, SWP_SHOWWINDOW = 0x40, SWP_HIDEWINDOW = 0x80;

		/// <summary>Queues the message for the control of that handle; false when there is none.</summary>
		internal static LongBool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam) => MessageQueue.Post(hWnd, Msg, wParam, lParam);

		/// <summary>Hands the message to the control of that handle at once and returns its result.</summary>
		internal static IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam) =>
			MessageQueue.Find(hWnd)?.Perform((int)Msg, wParam, lParam) ?? IntPtr.Zero;

		internal static IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, IntPtr lParam) => SendMessage(hWnd, Msg, (IntPtr)wParam, lParam);

		/// <summary>Moves, sizes, shows or hides the control of that handle as the flags say.</summary>
		internal static LongBool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags)
		{
			var c = MessageQueue.Find(hWnd);
			if (c == null) return false;
			if ((uFlags & SWP_NOMOVE) == 0) { c.Left = X; c.Top = Y; }
			if ((uFlags & SWP_NOSIZE) == 0) { c.Width = cx; c.Height = cy; }
			if ((uFlags & SWP_SHOWWINDOW) != 0) c.Visible = true;
			if ((uFlags & SWP_HIDEWINDOW) != 0) c.Visible = false;
			return true;
		}

		internal static LongBool DrawFocusRect(IntPtr hDC, ref TRect lprc) => true;
		internal static uint GetSysColor(int nIndex) => 0;

		/// <summary>Shows nothing (no user here): keeps the text as the last message and answers OK.</summary>
		internal static int MessageBox(IntPtr hWnd, string lpText, string lpCaption, uint uType)
		{
			Dialogs.LastMessage = lpText;
			return IDOK;
		}
	}
}
