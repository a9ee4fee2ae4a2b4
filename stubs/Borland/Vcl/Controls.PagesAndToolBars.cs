// Stand-in for the Borland VCL controls that 027's dialogs and frames name (ExtCtrls, StdCtrls,
// ComCtrls, Grids, ToolWin, Menus): plain and non-visual, they keep their values and raise their
// events when code calls them (see Controls.cs).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Delphi.Arrays
{
	/// <summary>A Delphi dynamic array of T as a class.</summary>
	public partial class Array1W<T> { }
}

namespace Borland.Vcl
{
	public partial class TPanel
	{
		public partial class __n861fcff202ffccfb11eab08b : TComponentClass
		{
			public static __n861fcff202ffccfb11eab08b __nb235c1e93c71e7796b98d39c = new __n861fcff202ffccfb11eab08b();
			public __n861fcff202ffccfb11eab08b() { FInstanceTypeHandle = typeof(TPanel).TypeHandle; }
		}
	}


	public enum TAlignment { taLeftJustify, taRightJustify, taCenter }
	public partial class TBevel : TGraphicControl
	{
		public TBevel(Component AOwner) : base(AOwner) { SetBounds(0, 0, 50, 50); }
	}

	/// <summary>Check box (see Vcl.StreamsAndControls.cs).</summary>
	public partial class TCheckBox
	{
		public partial class __n0f88f974a697c0c66d749be4 : TWinControl.__n5ba6374a88a2a02f3be7817a
		{
			public static new __n0f88f974a697c0c66d749be4 __nb235c1e93c71e7796b98d39c = new __n0f88f974a697c0c66d749be4();
			public __n0f88f974a697c0c66d749be4() { FInstanceTypeHandle = typeof(TCheckBox).TypeHandle; FClassParent = TWinControl.__n5ba6374a88a2a02f3be7817a.__nb235c1e93c71e7796b98d39c; }
		}
	}

	/// <summary>Radio button: checking it unchecks the other radio buttons of its parent.</summary>
	public partial class TRadioButton : TWinControl
	{
		bool FChecked;
		public TRadioButton(Component AOwner) : base(AOwner) { SetBounds(0, 0, 113, 17); }
		public bool Checked
		{
			get => FChecked;
			set
			{
				if (FChecked == value) return;
				FChecked = value;
				if (value)
				{
					if (Parent != null)
						foreach (var c in Parent.FControls)
							if (c is TRadioButton r && r != this) r.FChecked = false;
					Click();
				}
			}
		}
	}

	public partial class TStaticText : TWinControl
	{
		public TStaticText(Component AOwner) : base(AOwner) { SetBounds(0, 0, 65, 17); }
		public TAlignment Alignment { get; set; }
	}

	public partial class TProgressBar : TWinControl
	{
		public TProgressBar(Component AOwner) : base(AOwner) { SetBounds(0, 0, 150, 17); }
		public int Position { get; set; }
	}

	public partial class TToolBar : TWinControl
	{
		public TToolBar(Component AOwner) : base(AOwner) { SetBounds(0, 0, 150, 29); }
	}

	public partial class TToolButton : TGraphicControl
	{
		public TToolButton(Component AOwner) : base(AOwner) { SetBounds(0, 0, 23, 22); }
		public bool Down { get; set; }
	}

	public partial class TTabSheet : TWinControl
	{
		public TTabSheet(Component AOwner) : base(AOwner) { }
		public bool TabVisible { get; set; } = true;
	}

	/// <summary>Page control: its pages are the tab sheets parented to it.</summary>
	public partial class TPageControl : TWinControl
	{
		TTabSheet FActivePage;
		public TPageControl(Component AOwner) : base(AOwner) { SetBounds(0, 0, 289, 193); }
		public List<TTabSheet> Pages { get { var l = new List<TTabSheet>(); foreach (var c in FControls) if (c is TTabSheet t) l.Add(t); return l; } }
		public int PageCount => Pages.Count;
		public TTabSheet ActivePage { get => FActivePage; set { FActivePage = value; OnChange?.Invoke(this); } }
		public int ActivePageIndex { get => FActivePage == null ? -1 : Pages.IndexOf(FActivePage); set => ActivePage = value >= 0 && value < PageCount ? Pages[value] : null; }
		public TNotifyEvent OnChange { get; set; }
	}

	/// <summary>The popup menus' message window of the Menus unit.</summary>
	public partial class TPopupList : TList
	{
		public partial class __n22f2949ce131e9932b1e4102 : TClass
		{
			public static __n22f2949ce131e9932b1e4102 __nb235c1e93c71e7796b98d39c = new __n22f2949ce131e9932b1e4102();
			public __n22f2949ce131e9932b1e4102() : base(typeof(TPopupList)) { }
		}
		protected virtual void WndProc(ref TMessage Message) { }
	}

	public partial struct tagPIXELFORMATDESCRIPTOR
	{
		public ushort nSize, nVersion;
		public uint dwFlags;
		public byte iPixelType, cColorBits, cRedBits, cRedShift, cGreenBits, cGreenShift, cBlueBits, cBlueShift, cAlphaBits, cAlphaShift;
		public byte cAccumBits, cAccumRedBits, cAccumGreenBits, cAccumBlueBits, cAccumAlphaBits, cDepthBits, cStencilBits, cAuxBuffers, iLayerType, bReserved;
		public uint dwLayerMask, dwVisibleMask, dwDamageMask;
	}
}

namespace Borland.Vcl
{
	/// <summary>The combo's canvas (its font measures the items; nothing is drawn here).</summary>
	public partial class TCustomCombo
	{
		public TCanvas Canvas { get; } = new TControlCanvas();
	}
}
