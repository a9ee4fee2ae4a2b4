// Stand-in for the Borland.Vcl members that 024's drawers, combo boxes, check lists and frames use beyond the
// other pieces: list and combo item geometry (fixed item height), edit selection, menu item trees, the
// control-list notice of a container, a size constraint value, and a bitmap read from a BMP stream.
// Plain: values and events only; nothing is drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
	public enum TListBoxStyle { lbStandard, lbOwnerDrawFixed, lbOwnerDrawVariable, lbVirtual, lbVirtualOwnerDraw }

	/// <summary>A size constraint (0 = none), as the code casts it to and from integers.</summary>
	public partial struct TConstraintSize
	{
		int FValue;
		public static explicit operator TConstraintSize(int v) => new TConstraintSize { FValue = v };
		public static implicit operator int(TConstraintSize v) => v.FValue;
	}

	/// <summary>A scroll bar's step, as the code casts it from an integer.</summary>
	public partial struct TScrollBarInc
	{
		int FValue;
		public static explicit operator TScrollBarInc(int v) => new TScrollBarInc { FValue = v };
		public static implicit operator int(TScrollBarInc v) => v.FValue;
	}

	/// <summary>The canvas of a control (text flags follow the control's reading order: left to right here).</summary>
	public partial class TControlCanvas : TCanvas
	{
		public void UpdateTextFlags() { }
	}

	public partial class TControl
	{
		/// <summary>Whether the mouse is over the control (the stand-in has no mouse).</summary>
		public bool MouseInClient => false;
	}

	public partial class TWinControl
	{
		/// <summary>A control was put into or taken out of this one (CM_CONTROLLISTCHANGE).</summary>
		protected internal virtual void ControlListChange(TControl Control, bool Inserting) { }
	}

	public partial class TStrings
	{
		public void set_Strings(int Index, string Value) => this[Index] = Value;
	}

	public partial class TCustomPanel
	{
		public bool AutoSize { get; set; }
	}

	public partial class TImage
	{
		public bool AutoSize { get; set; }
	}

	public partial class TLabel
	{
		public TAlignment Alignment { get; set; }
	}

	public partial class TSpeedButton
	{
		public bool Transparent { get; set; } = true;
	}

	public partial class TScrollBox
	{
		public TBevelCut BevelInner { get; set; }
		public TBevelCut BevelOuter { get; set; } = TBevelCut.bvRaised;
		[MessageMethod(5)] public virtual void WMSize(ref TWMSize Message) { }
	}

	public partial class TCustomEdit
	{
		public char PasswordChar { get; set; }
		public int SelStart { get; set; }
		public int SelLength { get; set; }
	}

	/// <summary>Combo box item geometry and drop-down state (the list is not shown here).</summary>
	public partial class TCustomCombo
	{
		protected internal bool FDroppingDown;
		protected internal IntPtr FDropHandle;
		public int ItemHeight { get; set; } = 16;
		protected internal int ItemCount => Items.Count;
		public int SelStart { get; set; }
		public bool DroppedDown { get; set; }
		public bool AutoComplete { get; set; } = true;
		public TNotifyEvent OnCloseUp { get; set; }
		public TNotifyEvent OnSelect { get; set; }
	}

	/// <summary>List box items of a fixed height, from the top of the client area.</summary>
	public partial class TCustomListBox
	{
		public int ItemHeight { get; set; } = 13;
		public TListBoxStyle Style { get; set; }
		public TBorderStyle BorderStyle { get; set; } = TBorderStyle.bsSingle;
		public TBevelCut BevelInner { get; set; }
		public TBevelCut BevelOuter { get; set; } = TBevelCut.bvRaised;
		public TDrawItemEvent OnDrawItem { get; set; }
		public TCanvas Canvas { get; } = new TControlCanvas();
		public TRect ItemRect(int Index) => TRect.Create(0, Index * ItemHeight, ClientWidth, (Index + 1) * ItemHeight);
		/// <summary>The item at a client point; -1 past the last item when Existing, else the count.</summary>
		public int ItemAtPos(TPoint Pos, bool Existing)
		{
			int i = Pos.Y < 0 ? -1 : Pos.Y / ItemHeight;
			return i >= 0 && i < Items.Count ? i : Existing ? -1 : Items.Count;
		}
	}

	public partial class TCheckListBox
	{
		readonly List<bool> FEnabled = new List<bool>();
		public bool get_ItemEnabled(int Index) => Index >= FEnabled.Count || FEnabled[Index];
		public void set_ItemEnabled(int Index, bool Value) { while (FEnabled.Count <= Index) FEnabled.Add(true); FEnabled[Index] = Value; }
		/// <summary>Width of the check box column with its margin.</summary>
		protected internal int GetCheckWidth() => 15;
	}

	/// <summary>A menu item holds its sub-items (Items[i] in Delphi is this indexer).</summary>
	public partial class TMenuItem
	{
		readonly List<TMenuItem> FItems = new List<TMenuItem>();
		public TMenuItem this[int Index] => FItems[Index];
		public int Count => FItems.Count;
		public void Add(TMenuItem Item) => FItems.Add(Item);
		public void Clear() => FItems.Clear();
	}

	public partial class TPopupMenu
	{
		TMenuItem FItems;
		public TMenuItem Items => FItems ?? (FItems = new TMenuItem(this));
	}

	public partial class TStringGrid
	{
		/// <summary>The selected cells (left/top column and row to right/bottom).</summary>
		public TRect Selection { get; set; }
	}

	public partial class TCanvas
	{
		public void Rectangle(TRect Rect) => Rectangle(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom);
	}

	public partial class TBitmap
	{
		/// <summary>Reads a BMP: its size from the header (the pixels are not kept).</summary>
		public void LoadFromStream(TStream Stream)
		{
			var head = new byte[26];
			if (Stream.Inner.Read(head, 0, 26) < 26 || head[0] != 'B' || head[1] != 'M') throw new InvalidOperationException("Bitmap image is not valid");
			Width = BitConverter.ToInt32(head, 18);
			Height = System.Math.Abs(BitConverter.ToInt32(head, 22));
		}
	}
}
