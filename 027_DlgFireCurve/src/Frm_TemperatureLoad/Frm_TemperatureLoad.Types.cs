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
using Diamonds;
using Galretia;
namespace Frm_TemperatureLoad
{
	//Text position on the canvas
	public enum ETextPosition : byte
	{
		/// <summary>
		/// Anchor of the text relative to its point, as horizontal position then vertical.
		/// </summary>
		tpLeftTop,
		tpLeftMiddle,
		tpLeftBottom,
		tpCenterBottom,
		tpCenterMiddle,
		tpCenterTop,
		tpRightTop,
		tpRightMiddle,
		tpRightBottom
	}

	//TCopyTemperatureLoadClick is used to pass an event to the ListOfTemparatureLoad AddNewTemperatureLoadRow();
	public delegate void TCopyTemperatureLoadClick(object Sender);

	//TScale is used to scale values and translate
	//values
	//screen values start top right at 0 ; y positive downwards!
	//values are scaled proportional to lenght and to rotation
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct TScale
	{
		/// <summary>
		/// Ranges and factor for mapping values to the screen. Screen y grows downwards, so y
		/// values must be flipped when drawn.
		/// </summary>
		public double xMin;
		public double xMax;
		/// <summary>
		/// A single factor is used for both axes, which keeps the proportions.
		/// </summary>
		public double scale;
		public double yMin;
		public double yMax;
		/// <summary>
		/// Canvas the scaled values are drawn on.
		/// </summary>
		public Borland.Vcl.TCanvas canvas;
	}

}
