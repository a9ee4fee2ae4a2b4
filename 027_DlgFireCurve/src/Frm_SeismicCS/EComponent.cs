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
namespace Frm_SeismicCS
{
	/// <summary>
	/// In this code none comes first, with ordinal 0, unlike the other seismic unit enums where
	/// none is last.
	/// </summary>
	public enum EComponent : byte
	{
		/// <summary>
		/// Stands for "no real value". Because it is ordinal 0, a default-initialised value means
		/// none.
		/// </summary>
		none,	//used for add a nonreal value
		Aa,	//used for the Dynamics
		Av,	//used for the Dynamics
		Fa,	//used for the Dynamics
		Fv,	//used for the Dynamics
		R0u,	//used for Siesmic QU
		R0v, //used for Siesmic QV
		phiaU, //used for Siesmic QU
		phiaV, //used for Siesmic QV
		phirU, //used for Siesmic QU
		phirV, //used for Siesmic QV
		phipU, //used for Siesmic QU
		phipV,  //used for Siesmic QV
		Omega0u, //used for Siesmic QU
		Omega0v //used for Siesmic QV
	}

}
