// Stand-in for the Win32 calls of Borland.Vcl.Units.Windows that 001 makes (user32/gdi32 are not
// here). Compiled into the main library as a piece of the parts' partial Windows class: nothing is
// drawn; rectangles, text measures and the cursor position are worked out as the code needs them.
using System;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
	internal sealed partial class Windows
	{
		internal static LongBool GetCursorPos(out TPoint lpPoint)
		{
			lpPoint = Controls.Mouse.CursorPos;
			return true;
		}

		internal static LongBool InflateRect(ref TRect lprc, int dx, int dy)
		{
			lprc.Left -= dx; lprc.Top -= dy; lprc.Right += dx; lprc.Bottom += dy;
			return true;
		}

		/// <summary>
		/// With DT_CALCRECT (1024) the rectangle gets the text's size (TCanvas character cell, lines
		/// broken at line ends); nothing is drawn. Returns the text height.
		/// </summary>
		internal static int DrawText(IntPtr hDC, string lpString, int nCount, ref TRect lpRect, uint uFormat)
		{
			string s = (lpString ?? "").Substring(0, Math.Max(0, Math.Min(nCount, (lpString ?? "").Length)));
			string[] lines = s.Split('\n');
			int width = 0;
			foreach (string l in lines) width = Math.Max(width, l.TrimEnd('\r').Length * TCanvas.CharWidth);
			int height = lines.Length * TCanvas.LineHeight;
			if ((uFormat & 1024) != 0)
			{
				lpRect.Right = lpRect.Left + width;
				lpRect.Bottom = lpRect.Top + height;
			}
			return height;
		}

		internal static LongBool DrawFrameControl(IntPtr DC, ref TRect Rect, uint uType, uint uState) => true;
		internal static LongBool DrawEdge(IntPtr hdc, ref TRect qrc, uint edge, uint grfFlags) => true;
		internal static int FillRect(IntPtr hDC, ref TRect lprc, IntPtr hbr) => 1;
		internal static IntPtr GetStockObject(int Index) => (IntPtr)(0x100 + Index);
		internal static uint SetTextColor(IntPtr DC, uint Color) => 0;
		internal static uint SetBkColor(IntPtr DC, uint Color) => 0xFFFFFF;
		internal static LongBool BitBlt(IntPtr DestDC, int X, int Y, int Width, int Height, IntPtr SrcDC, int XSrc, int YSrc, uint Rop) => true;

		/// <summary>A cursor from the module's resources: the handle stands for the resource name.</summary>
		internal static IntPtr LoadCursor(IntPtr hInstance, string lpCursorName) => (IntPtr)(0x10000 + (lpCursorName ?? "").GetHashCode() % 0x10000);
	}
}
