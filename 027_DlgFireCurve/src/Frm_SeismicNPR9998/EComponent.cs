/*
 * Declares the byte-sized EComponent enum for Frm_SeismicNPR9998: nine named members followed by a
 * closing none.
 */
using System.Windows.Forms;
using PascalCompatible;
using Borland.Delphi;
using Borland.Delphi.Arrays;
using Borland.Delphi.Classes;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.IB;
using Borland.Vcl.Buttons;
using Borland.Vcl.Dialogs;
using Borland.Vcl.Grids;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Windows;
using Borland.Vcl.WinUtils;
using Borland.Vcl.GraphicsClasses;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl;
using Galretia;
using Diamonds;
using Language;
namespace Frm_SeismicNPR9998
{
	public enum EComponent : byte
	{
		agr,
		kag,
		qu,
		qv,
		qw,
		TBh,
		TCh,
		TBv,
		TCv,
		/// <summary>
		/// none is 9, the count of members before it; agr is 0 and TCv is 8.
		/// </summary>
		none
	}
}
