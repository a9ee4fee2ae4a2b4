/*
 * Declares the byte-sized EComponent enum for Frm_SeismicNCH433: one real member, R0, then a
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
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Borland.Vcl;
using Diamonds;
using Galretia;
using Language;
namespace Frm_SeismicNCH433
{
	public enum EComponent : byte
	{
		R0,
		/// <summary>
		/// none is last, so its value 1 equals the number of real members before it; R0 is 0.
		/// </summary>
		none
	}

}
