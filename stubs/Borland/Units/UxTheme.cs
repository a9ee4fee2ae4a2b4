// Stand-in for the uxtheme.dll calls of Borland.Vcl.Units.UxTheme that 001 makes; compiled into the
// main library as a piece of the partial UxTheme class. Themes are off here, so these draw nothing.
using System;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
	internal sealed partial class UxTheme
	{
		internal static int DrawThemeTextEx(IntPtr hTheme, IntPtr hdc, int iPartId, int iStateId, string pszText, int cchText, uint dwTextFlags, ref TRect pRect, ref DTTOPTS pOptions) => 0;
		internal static IntPtr BeginBufferedPaint(IntPtr hdcTarget, ref TRect prcTarget, uint dwFormat, IntPtr pPaintParams, ref IntPtr phdc) { phdc = hdcTarget; return (IntPtr)1; }
		internal static int BufferedPaintMakeOpaque(IntPtr hBufferedPaint, TRect prc) => 0;
		internal static int EndBufferedPaint(IntPtr hBufferedPaint, LongBool fUpdateTarget) => 0;
	}

	/// <summary>Image list calls of the CommCtrl unit; image lists draw nothing here.</summary>
	internal sealed partial class CommCtrl
	{
		internal static LongBool ImageList_DrawEx(IntPtr himl, int i, IntPtr hdcDst, int x, int y, int dx, int dy, uint rgbBk, uint rgbFg, uint fStyle) => true;
	}
}
