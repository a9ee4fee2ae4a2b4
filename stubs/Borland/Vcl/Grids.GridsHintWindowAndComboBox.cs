// Stand-in for the VCL's Grids unit (TCustomGrid, TDrawGrid, TStringGrid, TInplaceEdit) and the hint
// window and combo-box bases that 021's TAdvStringGrid builds on (Delphi for .NET). Plain and non-visual
// (shared/design.md): the grid keeps its cells, sizes, current cell and in-place editor
// and calls its virtual methods (SelectCell, GetEditText/SetEditText, DrawCell, ColWidthsChanged, ...)
// where the VCL does; nothing is drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Borland.Vcl
{
	[Flags] public enum TGridDrawState { gdSelected = 1, gdFocused = 2, gdFixed = 4 }
	[Flags] public enum TGridOptions { goFixedVertLine = 1, goFixedHorzLine = 2, goVertLine = 4, goHorzLine = 8, goRangeSelect = 16, goDrawFocusSelected = 32, goRowSizing = 64, goColSizing = 128, goRowMoving = 256, goColMoving = 512, goEditing = 1024, goTabs = 2048, goRowSelect = 4096, goAlwaysShowEditor = 8192, goThumbTracking = 16384 }
	[Flags] public enum TOwnerDrawState { odSelected = 1, odGrayed = 2, odDisabled = 4, odChecked = 8, odFocused = 16, odDefault = 32, odComboBoxEdit = 4096 }
	[Flags] public enum TTextFormat { tfBottom = 1, tfCalcRect = 2, tfCenter = 4, tfEndEllipsis = 8, tfLeft = 16, tfSingleLine = 32, tfVerticalCenter = 64, tfWordBreak = 128 }
	public enum TComboBoxStyle { csDropDown, csSimple, csDropDownList, csOwnerDrawFixed, csOwnerDrawVariable }
	public enum TTextLayout { tlTop, tlCenter, tlBottom }
	public delegate void TDrawItemEvent(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State);
	public delegate void TDrawCellEvent(object Sender, int ACol, int ARow, TRect Rect, TGridDrawState State);
	public delegate void TSelectCellEvent(object Sender, int ACol, int ARow, ref bool CanSelect);
	public delegate void TSetEditEvent(object Sender, int ACol, int ARow, string Value);
	public delegate void TGetEditEvent(object Sender, int ACol, int ARow, ref string Value);

	public partial class TCanvas
	{
		public void TextRect(TRect Rect, int X, int Y, string Text) { }
		public void TextRect(ref TRect Rect, ref string Text, TTextFormat TextFormat) { }
	}

	public partial class TControl
	{
		public bool stored_Color() => true;
		public bool stored_Hint() => true;
	}

	public partial class TLabel { public TTextLayout Layout { get; set; } }

	public partial class TPicture
	{
		public void Assign(TGraphic Source) => Graphic = Source;
	}

	/// <summary>Combo box base: its style and owner drawing (OnDrawItem runs when an item is drawn).</summary>
	public partial class TCustomComboBox : TCustomCombo
	{
		public TCustomComboBox(Component AOwner) : base(AOwner) { }
		public TComboBoxStyle Style { get; set; }
		public TDrawItemEvent OnDrawItem { get; set; }
		public TCanvas Canvas { get; } = new TControlCanvas();
	}

	/// <summary>A hint window: sized for its text and shown at a screen rectangle.</summary>
	public partial class THintWindow : TCustomControl
	{
		public THintWindow(Component AOwner) : base(AOwner) { Visible = false; }
		/// <summary>The rectangle (at 0,0) that the hint text needs, at most MaxWidth wide.</summary>
		public virtual TRect CalcHintRect(int MaxWidth, string AHint, object AData) =>
			TRect.Create(0, 0, System.Math.Min(MaxWidth, Canvas.TextWidth(AHint)) + 6, Canvas.TextHeight(AHint) + 4);
		public virtual void ActivateHint(TRect Rect, string AHint) { Caption = AHint; SetBounds(Rect.Left, Rect.Top, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top); Visible = true; }
		public void ReleaseHandle() => Visible = false;
	}

	/// <summary>The grid's in-place editor: its text is the grid's edit text of the current cell.</summary>
	public partial class TInplaceEdit : TCustomEdit
	{
		public TInplaceEdit(Component AOwner) : base(AOwner) { FGrid = AOwner as TCustomGrid; }
		readonly TCustomGrid FGrid;
		protected internal TCustomGrid Grid => FGrid;
		protected internal virtual void UpdateContents() => Text = FGrid.EditText(FGrid.Col, FGrid.Row);
	}

	/// <summary>A grid of columns and rows with fixed rows and columns, a current cell and an in-place editor.</summary>
	public partial class TCustomGrid : TCustomControl
	{
		readonly Dictionary<int, int> FColWidths = new Dictionary<int, int>(), FRowHeights = new Dictionary<int, int>();
		int FCol = 1, FRow = 1, FLeftCol = 1, FTopRow = 1, FInplaceCol = -1, FInplaceRow = -1;
		bool FEditorMode;
		public TCustomGrid(Component AOwner) : base(AOwner) { SetBounds(0, 0, 320, 120); TabStop = true; }
		public int ColCount { get; set; } = 5;
		int FRowCount = 5;
		public int RowCount { get => FRowCount; set { FRowCount = value; if (FRow >= value) FRow = value - 1; } }
		public int FixedCols { get; set; } = 1;
		public int FixedRows { get; set; } = 1;
		public int DefaultColWidth { get; set; } = 64;
		public int DefaultRowHeight { get; set; } = 24;
		public int GridLineWidth { get; set; } = 1;
		public TGridOptions Options { get; set; } = TGridOptions.goFixedVertLine | TGridOptions.goFixedHorzLine | TGridOptions.goVertLine | TGridOptions.goHorzLine | TGridOptions.goRangeSelect;
		public TInplaceEdit InplaceEditor { get; private set; }

		public int get_ColWidths(int Index) => FColWidths.TryGetValue(Index, out var w) ? w : DefaultColWidth;
		public void set_ColWidths(int Index, int Value) { FColWidths[Index] = Value; ColWidthsChanged(); }
		public int get_RowHeights(int Index) => FRowHeights.TryGetValue(Index, out var h) ? h : DefaultRowHeight;
		public void set_RowHeights(int Index, int Value) { FRowHeights[Index] = Value; RowHeightsChanged(); }

		public int Col { get => FCol; set => MoveCurrent(value, FRow); }
		public int Row { get => FRow; set => MoveCurrent(FCol, value); }

		/// <summary>Moves to a cell that SelectCell allows; the open editor's text goes to the cell it was on.</summary>
		void MoveCurrent(int ACol, int ARow)
		{
			if ((ACol == FCol && ARow == FRow) || !SelectCell(ACol, ARow)) return;
			HideEdit();
			FCol = ACol; FRow = ARow;
			if (FEditorMode || (Options & TGridOptions.goAlwaysShowEditor) != 0) ShowEditor();
		}

		/// <summary>Showing the editor (goEditing only) fills it with GetEditText of the current cell.</summary>
		public bool EditorMode
		{
			get => FEditorMode;
			set { if (value) ShowEditor(); else { FEditorMode = false; HideEdit(); } }
		}

		void ShowEditor()
		{
			if ((Options & TGridOptions.goEditing) == 0) return;
			FEditorMode = true;
			if (InplaceEditor == null) InplaceEditor = CreateEditor();
			if (FInplaceCol == FCol && FInplaceRow == FRow) return;
			HideEdit();
			InplaceEditor.UpdateContents();
			if (!FEditorMode) return;
			FInplaceCol = FCol; FInplaceRow = FRow;
			var r = CellRect(FCol, FRow);
			InplaceEditor.SetBounds(r.Left, r.Top, r.Right - r.Left, r.Bottom - r.Top);
			InplaceEditor.Visible = true;
		}

		/// <summary>The editor's text is written back with SetEditText to the cell it was shown on.</summary>
		void HideEdit()
		{
			if (InplaceEditor == null || FInplaceCol < 0) return;
			int c = FInplaceCol, r = FInplaceRow;
			FInplaceCol = FInplaceRow = -1;
			InplaceEditor.Visible = false;
			SetEditText(c, r, InplaceEditor.Text);
		}

		/// <summary>The cell's rectangle in client coordinates; empty when the cell is scrolled out of view.</summary>
		public TRect CellRect(int ACol, int ARow)
		{
			int Pos(int index, int fixedCount, int first, Func<int, int> size)
			{
				if (index >= fixedCount && index < first) return -1;
				int p = 0;
				for (int i = 0; i < index; i++) if (i < fixedCount || i >= first) p += size(i) + GridLineWidth;
				return p;
			}
			int x = Pos(ACol, FixedCols, FLeftCol, get_ColWidths), y = Pos(ARow, FixedRows, FTopRow, get_RowHeights);
			if (ACol < 0 || ARow < 0 || ACol >= ColCount || ARow >= RowCount || x < 0 || y < 0 || x >= Width || y >= Height) return TRect.Create(0, 0, 0, 0);
			return TRect.Create(x, y, System.Math.Min(x + get_ColWidths(ACol), Width), System.Math.Min(y + get_RowHeights(ARow), Height));
		}

		/// <summary>The cell under a client point; -1 where there is none.</summary>
		public void MouseToCell(int X, int Y, ref int ACol, ref int ARow)
		{
			ACol = ARow = -1;
			for (int c = 0; c < ColCount; c++) { var r = CellRect(c, System.Math.Min(FixedRows, RowCount - 1)); if (r.Right > r.Left && X >= r.Left && X < r.Right) ACol = c; }
			for (int w = 0; w < RowCount; w++) { var r = CellRect(System.Math.Min(FixedCols, ColCount - 1), w); if (r.Bottom > r.Top && Y >= r.Top && Y < r.Bottom) ARow = w; }
		}

		protected virtual bool SelectCell(int ACol, int ARow) => true;
		protected virtual TInplaceEdit CreateEditor() => new TInplaceEdit(this);
		protected internal virtual string GetEditText(int ACol, int ARow) => "";
		internal string EditText(int ACol, int ARow) => GetEditText(ACol, ARow);
		/// <summary>Text typed into a cell (public here: the parts' tests type through it).</summary>
		public virtual void SetEditText(int ACol, int ARow, string Value) { }
		protected virtual void DrawCell(int ACol, int ARow, TRect ARect, TGridDrawState AState) { }
		protected virtual void TopLeftChanged() { }
		protected virtual void ColWidthsChanged() { }
		protected virtual void RowHeightsChanged() { }
		protected virtual void ColumnMoved(int FromIndex, int ToIndex) { }
		protected virtual void RowMoved(int FromIndex, int ToIndex) { }

		/// <summary>Painting: every visible cell through DrawCell.</summary>
		protected internal override void Paint()
		{
			for (int r = 0; r < RowCount; r++)
				for (int c = 0; c < ColCount; c++)
				{
					var rect = CellRect(c, r);
					if (rect.Right <= rect.Left) continue;
					var state = (c < FixedCols || r < FixedRows) ? TGridDrawState.gdFixed : (c == FCol && r == FRow ? TGridDrawState.gdSelected | TGridDrawState.gdFocused : 0);
					DrawCell(c, r, rect, state);
				}
		}

		/// <summary>Arrow keys move the current cell; Enter and F2 open the editor.</summary>
		protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
		{
			base.KeyDown(ref Key, Shift);
			switch (Key)
			{
				case 37: if (FCol > FixedCols) Col = FCol - 1; break;
				case 39: if (FCol < ColCount - 1) Col = FCol + 1; break;
				case 38: if (FRow > FixedRows) Row = FRow - 1; break;
				case 40: if (FRow < RowCount - 1) Row = FRow + 1; break;
				case 13: case 113: EditorMode = true; break;
			}
		}

		/// <summary>Typing a character on a cell opens the editor with that character.</summary>
		protected internal override void KeyPress(ref char Key)
		{
			base.KeyPress(ref Key);
			if (Key < ' ' || FEditorMode || (Options & TGridOptions.goEditing) == 0) return;
			EditorMode = true;
			if (FEditorMode) InplaceEditor.Text = Key.ToString();
		}

		/// <summary>A click selects the cell under the mouse; a click on the current cell opens the editor.</summary>
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button, Shift, X, Y);
			int c = -1, r = -1;
			MouseToCell(X, Y, ref c, ref r);
			if (c < FixedCols || r < FixedRows) return;
			if (c == FCol && r == FRow) EditorMode = true; else MoveCurrent(c, r);
		}
	}

	/// <summary>A grid whose cells the events draw, select and edit.</summary>
	public partial class TDrawGrid : TCustomGrid
	{
		public TDrawGrid(Component AOwner) : base(AOwner) { }
		public TDrawCellEvent OnDrawCell { get; set; }
		public TSelectCellEvent OnSelectCell { get; set; }
		public TSetEditEvent OnSetEditText { get; set; }
		public TGetEditEvent OnGetEditText { get; set; }
		protected override bool SelectCell(int ACol, int ARow) { bool can = true; OnSelectCell?.Invoke(this, ACol, ARow, ref can); return can; }
		protected override void DrawCell(int ACol, int ARow, TRect ARect, TGridDrawState AState) => OnDrawCell?.Invoke(this, ACol, ARow, ARect, AState);
		protected internal override string GetEditText(int ACol, int ARow) { string s = ""; OnGetEditText?.Invoke(this, ACol, ARow, ref s); return s; }
		public override void SetEditText(int ACol, int ARow, string Value) => OnSetEditText?.Invoke(this, ACol, ARow, Value);
	}

	/// <summary>A grid of strings: the edit text is the cell's text, and moved columns and rows take their cells along.</summary>
	public partial class TStringGrid : TDrawGrid
	{
		readonly Dictionary<(int, int), string> FCells = new Dictionary<(int, int), string>();
		public TStringGrid(Component AOwner) : base(AOwner) { }
		public string get_Cells(int ACol, int ARow) => FCells.TryGetValue((ACol, ARow), out var s) ? s : "";
		public void set_Cells(int ACol, int ARow, string Value) => FCells[(ACol, ARow)] = Value ?? "";
		protected internal override string GetEditText(int ACol, int ARow) { string s = get_Cells(ACol, ARow); OnGetEditText?.Invoke(this, ACol, ARow, ref s); return s; }
		public override void SetEditText(int ACol, int ARow, string Value) { set_Cells(ACol, ARow, Value); base.SetEditText(ACol, ARow, Value); }
		protected override void DrawCell(int ACol, int ARow, TRect ARect, TGridDrawState AState) { Canvas.TextRect(ARect, ARect.Left + 2, ARect.Top + 2, get_Cells(ACol, ARow)); base.DrawCell(ACol, ARow, ARect, AState); }
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class Grids { }
	public sealed partial class Mask { }
}

namespace Borland.Vcl
{
	/// <summary>WM_COMMAND: a child control's notification.</summary>
	public partial class TWMCommand : TMessage
	{
		public TWMCommand() { }
		public TWMCommand(TMessage M) : base(M) { }
	}

	/// <summary>A Win32 bitmap header (Windows unit).</summary>
	public partial struct tagBITMAP { }

	public partial class TWinControl
	{
		/// <summary>Focus left the control: raises OnExit.</summary>
		protected virtual void DoExit() => OnExit?.Invoke(this);
		/// <summary>Makes the window (its handle) now.</summary>
		protected internal void CreateHandle() { var _ = Handle; }
	}

	public partial class TCustomComboBox
	{
		[Borland.Delphi.MessageMethod(0x0111)] public virtual void WMCommand(ref TWMCommand Message) { }
	}
}
