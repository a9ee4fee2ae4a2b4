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
namespace Frm_SeismicNCSE02
{
	/// <summary>
	/// NCSE-02 components, with the c_ prefix. c_none marks the end.
	/// </summary>
	public enum EComponent : byte
	{
		c_ab,	//used for the acceleration based Post-Elastic Design Method
		c_K, //used for the acceleration based Post-Elastic Design Method
		c_C, //used for the acceleration based Post-Elastic Design Method
		c_DuctilityU, //used for the DuctilityU
		c_DuctilityV, //used for the DuctilityV
		c_DuctilityW, //used for the DuctilityW
		/// <summary>
		/// Must stay last.
		/// </summary>
		c_none
	}

}
