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
namespace Frm_SeismicEC8
{
	/// <summary>
	/// EC8 components. The T, Sh and avgRto entries exist only so the component array covers them.
	/// none comes last.
	/// </summary>
	public enum EComponent : byte
	{
		qu,	//used for behaviour factor for SQU
		qv, //used for behaviour factor for SQV
		qw, //used for behaviour factor for SQW
		agr,	//used for the ground reference acceleration
		beta,	//used for the coefficient beta (lower bound factor for the horizontal design spectrum)
		qd,	//used for the linear elastic demand behaviour factor ydissip
		gi, //Used for Diaphragm
		/// <summary>
		/// From here on, entries are array fillers rather than behaviour-factor inputs.
		/// </summary>
		TBh,	//This is added to make the component array works
		TCh, //This is added to make the component array works
		TDh, //This is added to make the component array works
		TBv,	//This is added to make the component array works
		TCv, //This is added to make the component array works
		TDv, //This is added to make the component array works
		Sh,	//This is added to make the component array works
		avgRto, //This is added to make the component array works
		/// <summary>
		/// Keep last as the end marker.
		/// </summary>
		none
	}

}
