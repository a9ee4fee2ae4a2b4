/*
 * Declares two parallel enums. One holds ordinal save options 0 to 3; the other is a byte flags
 * set where each flag is 1 shifted left by the matching ordinal, so soLeft combined with soWidth
 * is 1 | 8 = 9.
 */
using System;
using PascalCompatible;
using Borland.Delphi;
using Borland.Delphi.Arrays;
using Borland.Delphi.Classes;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.IB;
using Borland.Vcl.Forms;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Windows;
using Borland.Vcl.Messages;
using Borland.Vcl;
using Galretia;
namespace SavableForm
{
	public enum TFormSaveOption : byte
	{
		soLeft,
		soTop,
		soHeight,
		soWidth
	}

	[System.Serializable]
	[System.Flags]
	public enum TFormSaveOptions : byte
	{
		soLeft = 1,
		soTop = 2,
		soHeight = 4,
		soWidth = 8
	}
}
