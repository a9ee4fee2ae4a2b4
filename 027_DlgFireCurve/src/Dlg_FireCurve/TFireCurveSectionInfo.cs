/*
 * Defines the per-section record that pairs a section type with the section infos derived from it.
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
using Borland.Vcl.GraphicsClasses;
using Borland.Vcl.Graphics;
using Borland.Vcl.Windows;
using Borland.Vcl.Messages;
using Borland.Vcl;
using Galretia;
using Diamonds;
namespace Dlg_FireCurve
{
	//TFireCurveSectionInfo is a record holding the type of
	//section together with the derived section infos
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	internal struct TFireCurveSectionInfo
	{
		public Galretia.ESectionType SectionType;
		/// <summary>
		/// A default-initialized record holds null here rather than an empty array, and SectionType
		/// holds the enum's zero value. Readers should check for null before using the array's
		/// length.
		/// </summary>
		public Diamonds.TSectionInfo[] DerivedSectionInfos;
	}

}
