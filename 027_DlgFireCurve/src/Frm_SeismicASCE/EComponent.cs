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
namespace Frm_SeismicASCE
{
	/// <summary>
	/// Editable ASCE components. Values up to Ie index the component array. none is the last value,
	/// used as a sentinel for the array's range.
	/// </summary>
	public enum EComponent : byte
	{
		ss,	//used for the Dynamics
		s1,	//used for the Dynamics
		TL,	//used for the Dynamics
		fa,	//used for the Dynamics
		fv,	//used for the Dynamics
		Ru,	//used for Siesmic QU
		Rhou, //used for Siesmic QU
		Omegau, //used for Siesmic QU
		Cdu, //used for Siesmic QU
		Rv, //used for Siesmic QV
		Rhov, //used for Siesmic QV
		Omegav, //used for Siesmic QV
		Cdv, //used for Siesmic QV
		Ie,	//used for Siesmic QU and QV
		/// <summary>
		/// Must stay last, so that the array range and the sentinel stay correct.
		/// </summary>
		none	//This is added to make the component array works
	}

}
