/*
 * Declares TTimeChange, a callback type that hands one double, t, to a handler and returns
 * nothing. Any void method taking a single double can be bound to it.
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
using Borland.Vcl.Graphics;
using Borland.Vcl.Windows;
using Borland.Vcl.Messages;
using Borland.Vcl;
using Galretia;
namespace Frm_TemperatureCurve
{
	public delegate void TTimeChange(double t);

}
