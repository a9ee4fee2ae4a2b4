/*
 * Extends a string grid so that cells can host embedded checkboxes, combo boxes, buttons, labels
 * and images, can be edited through a shared in-place combo box, can let long text spill into
 * neighbouring columns, and can show a delayed hint per cell. Each embedded control carries its
 * own Col and Row and lives in a per-kind TList. The Update methods reposition the controls from
 * CellRect after scrolling, resizing or moving columns and rows, and SelectCell refuses any
 * occupied cell. Editing follows a shared pattern: GetEditText saves the cell's prior text in
 * TekstVoorEditeren, and the key, mouse and combo box exit handlers later put that text back
 * before calling the accept handler with the new text by reference, then store whatever the
 * handler returns. Per-cell edit kinds in EditKindOfCells decide whether a cell opens the normal
 * editor, the in-place combo box, or no editor.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using Galretia.Units;

namespace Galretia
{
	[TUnitName("Galretia.AdvStringGrid")]
	public partial class TAdvStringGrid : TStringGrid
	{
		/// <summary>
		/// Single handler slots for the embedded-control events. The event accessors further down
		/// store a new handler here, replacing any earlier one.
		/// </summary>
		internal TCheckBoxClickEvent fOnCheckBoxClick;
		internal TComboBoxChangeEvent fOnComboBoxChange;
		internal TButtonClickEvent fOnButtonClick;
		/// <summary>
		/// One list per kind of embedded control. Each item knows its own Col and Row, and lookups
		/// scan the list linearly and stop at the first match.
		/// </summary>
		internal TList CheckBoxes;
		internal TList ComboBoxes;
		internal TList Buttons;
		internal TList Images;
		internal TList Labels;
		internal int OudeLeft;
		internal int OudeTop;
		/// <summary>
		/// Cell text captured by GetEditText when editing starts. The accept and escape paths write
		/// it back into the cell, so their handlers see the old value there.
		/// </summary>
		internal string TekstVoorEditeren;
		/// <summary>
		/// Shift state of the last mouse-down on any checkbox, passed on with the next checkbox
		/// click event.
		/// </summary>
		internal TShiftState CheckBoxShiftState;
		/// <summary>
		/// Set in MouseDown to whether the editor was open, together with EditCol and EditRow.
		/// MouseUp uses them to tell that a click closed an edit and to accept it for the right
		/// cell.
		/// </summary>
		internal bool StartEditorMode;
		internal int EditCol;
		internal int EditRow;
		/// <summary>
		/// One combo box reused for every cell whose edit kind is ekComboBox. StuurComboBoxEvents
		/// decides whether leaving it fires the accept handler.
		/// </summary>
		internal TGridComboBox InplaceComboBox;
		internal bool StuurComboBoxEvents;
		/// <summary>
		/// Records for cells covered by text spilling out of a narrower column, filled and checked
		/// by DrawCell while AllowLongText is on.
		/// </summary>
		internal TAdvList LargeCells;
		/// <summary>
		/// Per-cell edit kinds, grown one entry at a time by SetEditKind. Null means every cell
		/// uses the normal editor.
		/// </summary>
		internal TEditKindCell[] EditKindOfCells;
		/// <summary>
		/// Per-cell hint state. MouseMove arms the timer and stores the text and the client-space
		/// position, ExecuteHintTimer shows the window, and HintIsShowing tells MouseMove to hide
		/// it once the pointer moves.
		/// </summary>
		internal TTimer HintTimer;
		internal TPoint HintPosition;
		internal THintWindow HintWindow;
		internal string HintText;
		internal bool HintIsShowing;
		internal int OudeCol;
		internal int OudeRow;
		internal TChangeCellEvent FOnChangeCell;
		internal bool FAllowLongText;
		internal TAcceptEditEvent FOnAcceptEdit;
		internal TEscapeEditEvent FOnEscapeEdit;
		internal TStartEditEvent FOnStartEdit;
		internal TFont FEditFont;
		internal TColor FEditColor;
		internal string FEditHint;
		internal bool FOneClickEdit;
		internal bool FCenter;
		internal bool FMultiline;
		internal bool FCenterVertically;
		internal TShowInplaceComboBoxEvent FOnShowInplaceComboBox;
		/// <summary>
		/// True while the in-place combo box stands in for the editor. DrawCell skips its own cell
		/// painting in this mode.
		/// </summary>
		internal bool FInplaceComboBoxMode;
		internal TColor FCellColor;
		internal TNotifyEvent FOnChangeColWidth;
		internal TNotifyEvent FOnChangeRowHeight;
		internal bool FHintPerCell;
		internal TShowCellHintEvent FOnShowCellHint;

		/// <summary>
		/// Finds the list entry whose window handle matches the sender, breaking as soon as it
		/// matches. It then reports that entry's cell and checked state, together with the shift
		/// state stored by CheckBoxMouseDown.
		/// </summary>
		internal void CheckBoxClick(object Sender)
		{
			TGridCheckBox CheckBox = null;
			for (int Index = 0; Index < this.CheckBoxes.Count; Index++)
			{
				CheckBox = (TGridCheckBox)this.CheckBoxes.get_Items(Index);
				if (CheckBox.Handle == ((TGridCheckBox)Sender).Handle)
				{
					break;
				}
			}
			if (this.fOnCheckBoxClick != null)
			{
				this.fOnCheckBoxClick(this, CheckBox.Col, CheckBox.Row, CheckBox.Checked, this.CheckBoxShiftState);
			}
		}

		/// <summary>
		/// Stores the shift state for CheckBoxClick to pass on to the click handler.
		/// </summary>
		internal void CheckBoxMouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			this.CheckBoxShiftState = Shift;
		}

		/// <summary>
		/// Reports the item index and text of the combo box that raised the change, located by
		/// window handle as in CheckBoxClick.
		/// </summary>
		internal void ComboBoxChange(object Sender)
		{
			TGridComboBox ComboBox = null;
			for (int Index = 0; Index < this.ComboBoxes.Count; Index++)
			{
				ComboBox = (TGridComboBox)this.ComboBoxes.get_Items(Index);
				if (ComboBox.Handle == ((TGridComboBox)Sender).Handle)
				{
					break;
				}
			}
			if (this.fOnComboBoxChange != null)
			{
				this.fOnComboBoxChange(this, ComboBox.Col, ComboBox.Row, ComboBox.ItemIndex, ComboBox.Text);
			}
		}

		/// <summary>
		/// Owner-draw handler for the embedded combo boxes, which AddComboBox sets to
		/// csOwnerDrawFixed. Items and Bitmaps are parallel lists, so Index picks both the caption
		/// and its optional bitmap.
		/// </summary>
		internal void ComboBoxDrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
		{
			TGridComboBox ComboBox = null;
			for (int I = 0; I < this.ComboBoxes.Count; I++)
			{
				ComboBox = (TGridComboBox)this.ComboBoxes.get_Items(I);
				if (ComboBox.Handle == ((TGridComboBox)Control).Handle)
				{
					break;
				}
			}
			// Clears the item area before painting so pixels from a previous item don't remain.
			ComboBox.Canvas.FillRect(Rect);
			if (ComboBox.Bitmaps[Index] != null)
			{
				TBitmap Graphic = (TBitmap)ComboBox.Bitmaps[Index];
				ComboBox.Canvas.Draw(Rect.Left, Rect.Top, Graphic);
				// Text starts one pixel to the right of the bitmap. For example, a 16-pixel bitmap
				// at Rect.Left 4 puts the text at x 21.
				ComboBox.Canvas.TextOut(Rect.Left + Graphic.Width + 1, Rect.Top, ComboBox.Items.get_Strings(Index));
			}
			else
			{
				ComboBox.Canvas.TextOut(Rect.Left, Rect.Top, ComboBox.Items.get_Strings(Index));
			}
		}

		/// <summary>
		/// Finds the button by handle and reports its cell through the button click handler.
		/// </summary>
		internal void ButtonClick(object Sender)
		{
			TGridButton Button = null;
			for (int Index = 0; Index < this.Buttons.Count; Index++)
			{
				Button = (TGridButton)this.Buttons.get_Items(Index);
				if (Button.Handle == ((TGridButton)Sender).Handle)
				{
					break;
				}
			}
			if (this.fOnButtonClick != null)
			{
				this.fOnButtonClick(this, Button.Col, Button.Row);
			}
		}

		/// <summary>
		/// Repositions every checkbox over its cell. When the rectangle from CellRect is taller
		/// than the row height or wider than the column width, the checkbox is hidden instead of
		/// moved.
		/// </summary>
		internal void UpdateCheckBoxes()
		{
			TGridCheckBox CheckBox;
			for (int Index = 0; Index < this.CheckBoxes.Count; Index++)
			{
				CheckBox = (TGridCheckBox)this.CheckBoxes.get_Items(Index);
				TRect R = this.CellRect(CheckBox.Col, CheckBox.Row);
				if (R.Bottom - R.Top > this.get_RowHeights(CheckBox.Row) || R.Right - R.Left > this.get_ColWidths(CheckBox.Col))
				{
					CheckBox.Hide();
				}
				else
				{
					CheckBox.InternalMove(this.CellRect(CheckBox.Col, CheckBox.Row), true);
				}
			}
		}

		/// <summary>
		/// Works like UpdateCheckBoxes, but a combo box is also hidden when CellRect returns an
		/// all-zero rectangle. Hiding here sets Visible false and invalidates the box.
		/// </summary>
		internal void UpdateComboBoxes()
		{
			TGridComboBox ComboBox;
			for (int Index = 0; Index < this.ComboBoxes.Count; Index++)
			{
				ComboBox = (TGridComboBox)this.ComboBoxes.get_Items(Index);
				TRect R = this.CellRect(ComboBox.Col, ComboBox.Row);
				if (R.Bottom - R.Top > this.get_RowHeights(ComboBox.Row) || R.Right - R.Left > this.get_ColWidths(ComboBox.Col) || (R.Top == 0 && R.Bottom == 0 && R.Left == 0 && R.Right == 0))
				{
					ComboBox.Visible = false;
					ComboBox.Invalidate();
				}
				else
				{
					ComboBox.InternalMove(this.CellRect(ComboBox.Col, ComboBox.Row), true);
				}
			}
		}

		/// <summary>
		/// Button counterpart of UpdateCheckBoxes, with the same size test.
		/// </summary>
		internal void UpdateButtons()
		{
			TGridButton Button;
			for (int Index = 0; Index < this.Buttons.Count; Index++)
			{
				Button = (TGridButton)this.Buttons.get_Items(Index);
				TRect R = this.CellRect(Button.Col, Button.Row);
				if (R.Bottom - R.Top > this.get_RowHeights(Button.Row) || R.Right - R.Left > this.get_ColWidths(Button.Col))
				{
					Button.Hide();
				}
				else
				{
					Button.InternalMove(this.CellRect(Button.Col, Button.Row), true);
				}
			}
		}

		/// <summary>
		/// Image counterpart of UpdateCheckBoxes, with the same size test.
		/// </summary>
		internal void UpdateImages()
		{
			TGridImage Image;
			for (int Index = 0; Index < this.Images.Count; Index++)
			{
				Image = (TGridImage)this.Images.get_Items(Index);
				TRect R = this.CellRect(Image.Col, Image.Row);
				if (R.Bottom - R.Top > this.get_RowHeights(Image.Row) || R.Right - R.Left > this.get_ColWidths(Image.Col))
				{
					Image.Hide();
				}
				else
				{
					Image.InternalMove(this.CellRect(Image.Col, Image.Row), true);
				}
			}
		}

		/// <summary>
		/// Label counterpart of UpdateCheckBoxes, with the same size test.
		/// </summary>
		internal void UpdateLabels()
		{
			TGridLabel Label;
			for (int Index = 0; Index < this.Labels.Count; Index++)
			{
				Label = (TGridLabel)this.Labels.get_Items(Index);
				TRect R = this.CellRect(Label.Col, Label.Row);
				if (R.Bottom - R.Top > this.get_RowHeights(Label.Row) || R.Right - R.Left > this.get_ColWidths(Label.Col))
				{
					Label.Hide();
				}
				else
				{
					Label.InternalMove(this.CellRect(Label.Col, Label.Row), true);
				}
			}
		}

		/// <summary>
		/// Linear search that returns the first button at the cell, or null when there is none. The
		/// other Zoek methods work the same way on their own lists.
		/// </summary>
		internal TGridButton ZoekButton(int Col, int Row)
		{
			TGridButton Button;
			TGridButton Result = null;
			for (int Index = 0; Index < this.Buttons.Count; Index++)
			{
				Button = (TGridButton)this.Buttons.get_Items(Index);
				if (Button.Col == Col && Button.Row == Row)
				{
					Result = Button;
					break;
				}
			}
			return Result;
		}

		internal TGridLabel ZoekLabel(int Col, int Row)
		{
			TGridLabel Label;
			TGridLabel Result = null;
			for (int Index = 0; Index < this.Labels.Count; Index++)
			{
				Label = (TGridLabel)this.Labels.get_Items(Index);
				if (Label.Col == Col && Label.Row == Row)
				{
					Result = Label;
					break;
				}
			}
			return Result;
		}

		internal TGridComboBox ZoekComboBox(int Col, int Row)
		{
			TGridComboBox ComboBox;
			TGridComboBox Result = null;
			for (int Index = 0; Index < this.ComboBoxes.Count; Index++)
			{
				ComboBox = (TGridComboBox)this.ComboBoxes.get_Items(Index);
				if (ComboBox.Col == Col && ComboBox.Row == Row)
				{
					Result = ComboBox;
					break;
				}
			}
			return Result;
		}

		internal TGridCheckBox ZoekCheckBox(int Col, int Row)
		{
			TGridCheckBox CheckBox;
			TGridCheckBox Result = null;
			for (int Index = 0; Index < this.CheckBoxes.Count; Index++)
			{
				CheckBox = (TGridCheckBox)this.CheckBoxes.get_Items(Index);
				if (CheckBox.Col == Col && CheckBox.Row == Row)
				{
					Result = CheckBox;
					break;
				}
			}
			return Result;
		}

		internal TGridImage ZoekImage(int Col, int Row)
		{
			TGridImage Image;
			TGridImage Result = null;
			for (int Index = 0; Index < this.Images.Count; Index++)
			{
				Image = (TGridImage)this.Images.get_Items(Index);
				if (Image.Col == Col && Image.Row == Row)
				{
					Result = Image;
					break;
				}
			}
			return Result;
		}

		internal void SetOnChangeCell([In] TChangeCellEvent Value)
		{
			this.FOnChangeCell = Value;
		}

		/// <summary>
		/// Forwards the in-place editor's text to the change-cell handler, but only while the
		/// editor is open and both a handler and an editor exist.
		/// </summary>
		internal void InplaceEditChange(object Sender)
		{
			if (this.EditorMode)
			{
				if (this.FOnChangeCell != null)
				{
					if (this.InplaceEditor != null)
					{
						this.FOnChangeCell(this, this.Col, this.Row, this.InplaceEditor.Text);
					}
				}
			}
		}

		/// <summary>
		/// Returns true for the first record at the cell and hands it back through LargeCell. When
		/// nothing matches, LargeCell keeps whatever the caller passed in.
		/// </summary>
		internal bool IsLargeCell(int ACol, int ARow, ref TLargeCell LargeCell)
		{
			TLargeCell Cell;
			bool Result = false;
			for (int Index = 0; Index < this.LargeCells.Count; Index++)
			{
				Cell = (TLargeCell)this.LargeCells[Index];
				if (Cell.Col == ACol && Cell.Row == ARow)
				{
					Result = true;
					LargeCell = Cell;
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Adds one spill record. OrigColWidth is read from the column the record is for, so
		/// DrawCell can drop the records if that column's width later changes.
		/// </summary>
		internal void AddLargeCell(int ACol, int ARow, int StartPos, string Text, int OrigCol, int OrigLength)
		{
			TLargeCell LargeCell = new TLargeCell();
			LargeCell.Col = ACol;
			LargeCell.Row = ARow;
			LargeCell.StartPos = StartPos;
			LargeCell.Text = Text;
			LargeCell.OrigCol = OrigCol;
			LargeCell.OrigLength = OrigLength;
			LargeCell.OrigColWidth = this.get_ColWidths(ACol);
			this.LargeCells.Add(LargeCell);
		}

		/// <summary>
		/// Walks backwards so that deleting an entry doesn't shift the indices still to be visited.
		/// It drops every record spilled from OrigCol, then repaints.
		/// </summary>
		internal void RemoveLargeCells(int OrigCol)
		{
			TLargeCell LargeCell;
			for (int I = this.LargeCells.Count; I >= 1; I--)
			{
				LargeCell = (TLargeCell)this.LargeCells[I - 1];
				if (LargeCell.OrigCol == OrigCol)
				{
					this.LargeCells.DeleteItem(I - 1);
				}
			}
			this.Invalidate();
		}

		/// <summary>
		/// Turning long text off discards all spill records. Either way the grid repaints so the
		/// change shows.
		/// </summary>
		internal void SetAllowLongText([In] bool Value)
		{
			this.FAllowLongText = Value;
			if (!Value)
			{
				this.LargeCells.DeleteAll();
			}
			this.Invalidate();
		}

		internal void SetOnAcceptEdit([In] TAcceptEditEvent Value)
		{
			this.FOnAcceptEdit = Value;
		}

		internal void SetOnEscapeEdit([In] TEscapeEditEvent Value)
		{
			this.FOnEscapeEdit = Value;
		}

		/// <summary>
		/// Copies the font's settings into the grid's own TFont with Assign, rather than storing
		/// the caller's object.
		/// </summary>
		internal void SetEditFont([In] TFont Value)
		{
			this.FEditFont.Assign(Value);
		}

		internal void SetEditColor([In] TColor Value)
		{
			this.FEditColor = Value;
		}

		internal void SetEditHint([In] string Value)
		{
			this.FEditHint = Value;
		}

		internal void SetOnStartEdit([In] TStartEditEvent Value)
		{
			this.FOnStartEdit = Value;
		}

		internal void SetOneClickEdit([In] bool Value)
		{
			this.FOneClickEdit = Value;
		}

		internal void SetCenter([In] bool Value)
		{
			this.FCenter = Value;
		}

		internal void SetMultiline([In] bool Value)
		{
			this.FMultiline = Value;
		}

		internal void SetCenterVertically([In] bool Value)
		{
			this.FCenterVertically = Value;
		}

		/// <summary>
		/// Leaves the in-place combo box, and only acts when its mode is on. It writes the combo
		/// text into its cell and, if StuurComboBoxEvents is still set, runs the accept handler.
		/// Then the mode goes off, the box is hidden and focus returns to the grid.
		/// </summary>
		internal void ExitInplaceComboBox(object Sender)
		{
			string A;
			if (this.FInplaceComboBoxMode)
			{
				this.set_Cells(((TGridComboBox)Sender).Col, ((TGridComboBox)Sender).Row, ((TGridComboBox)Sender).Text);
				if (this.StuurComboBoxEvents)
				{
					if (this.FOnAcceptEdit != null)
					{
						// Accept pattern: A takes the new text, the cell gets the pre-edit text
						// back, the handler may change A, and A is stored. For example, with old
						// "5" and chosen "7", the handler sees "5" in the cell and "7" in A; if it
						// sets A to "8", the cell ends as "8".
						A = this.get_Cells(((TGridComboBox)Sender).Col, ((TGridComboBox)Sender).Row);
						this.set_Cells(((TGridComboBox)Sender).Col, ((TGridComboBox)Sender).Row, this.TekstVoorEditeren);
						this.FOnAcceptEdit(this, ((TGridComboBox)Sender).Col, ((TGridComboBox)Sender).Row, ref A);
						this.set_Cells(((TGridComboBox)Sender).Col, ((TGridComboBox)Sender).Row, A);
					}
				}
				this.FInplaceComboBoxMode = false;
				this.InplaceComboBox.Visible = false;
				this.SetFocus();
			}
		}

		/// <summary>
		/// Keys 13 and 27 close the combo box here. StuurComboBoxEvents is cleared first, so
		/// ExitInplaceComboBox stores the text without its own accept call and the handlers below
		/// fire only once.
		/// </summary>
		internal void KeyDownInplaceComboBox(object Sender, ref ushort Key, TShiftState Shift)
		{
			ushort PressedKey;
			string A;
			PressedKey = Key;
			if (PressedKey == 13 || PressedKey == 27)
			{
				Borland.Vcl.Units.Forms.Application.ProcessMessages();
				this.StuurComboBoxEvents = false;
				this.ExitInplaceComboBox(Sender);
				// For 27, the escape handler may adjust TekstVoorEditeren, which then replaces the
				// text the exit just wrote.
				if (Key == 27)
				{
					if (this.FOnEscapeEdit != null)
					{
						this.FOnEscapeEdit(Sender, this.Col, this.Row, ref this.TekstVoorEditeren);
					}
					this.set_Cells(this.Col, this.Row, this.TekstVoorEditeren);
				}
				// For 13, the same accept pattern runs on the grid's current Col and Row.
				if (Key == 13)
				{
					if (this.FOnAcceptEdit != null)
					{
						A = this.get_Cells(this.Col, this.Row);
						this.set_Cells(this.Col, this.Row, this.TekstVoorEditeren);
						this.FOnAcceptEdit(this, this.Col, this.Row, ref A);
						this.set_Cells(this.Col, this.Row, A);
					}
				}
			}
		}

		internal void SetOnShowInplaceComboBox([In] TShowInplaceComboBoxEvent Value)
		{
			this.FOnShowInplaceComboBox = Value;
		}

		/// <summary>
		/// Switching off while on calls StopInplaceComboBoxMode before the field changes. This
		/// order matters because ExitInplaceComboBox does nothing unless the mode is still true.
		/// </summary>
		internal void SetInplaceComboBoxMode([In] bool Value)
		{
			if (this.FInplaceComboBoxMode)
			{
				if (!Value)
				{
					this.StopInplaceComboBoxMode();
				}
			}
			this.FInplaceComboBoxMode = Value;
		}

		/// <summary>
		/// Closes the box and stores its text without firing the accept handler.
		/// </summary>
		internal void StopInplaceComboBoxMode()
		{
			this.StuurComboBoxEvents = false;
			this.ExitInplaceComboBox(this.InplaceComboBox);
		}

		internal void SetCellColor([In] TColor Value)
		{
			this.FCellColor = Value;
		}

		internal void SetOnChangeColWidth([In] TNotifyEvent Value)
		{
			this.FOnChangeColWidth = Value;
		}

		internal void SetOnChangeRowHeight([In] TNotifyEvent Value)
		{
			this.FOnChangeRowHeight = Value;
		}

		/// <summary>
		/// Turning per-cell hints on also turns the control's standard ShowHint off. Turning them
		/// off leaves ShowHint as it is.
		/// </summary>
		internal void SetHintPerCell([In] bool Value)
		{
			this.FHintPerCell = Value;
			if (this.FHintPerCell)
			{
				this.ShowHint = false;
			}
		}

		internal void SetOnShowCellHint([In] TShowCellHintEvent Value)
		{
			this.FOnShowCellHint = Value;
		}

		/// <summary>
		/// Fires once per arming: it disables itself, builds a hint window sized for HintText with
		/// a width limit of 300, and places it 20 pixels below the pointer position that MouseMove
		/// recorded, converted to screen coordinates. For example, a recorded point (10, 30) with
		/// the client origin at screen (200, 100) gives a top-left of (210 + rect left, 150 + rect
		/// top).
		/// </summary>
		internal void ExecuteHintTimer(object Sender)
		{
			this.HintTimer.Enabled = false;
			this.HintWindow = new THintWindow(this);
			this.HintWindow.Color = unchecked((TColor)(-16777192));
			TRect Rect;
			Rect = this.HintWindow.CalcHintRect(300, this.HintText, null);
			TPoint P;
			P = this.ClientToScreen(this.HintPosition);
			Rect.Left = Rect.Left + P.X;
			Rect.Top = Rect.Top + P.Y + 20;
			Rect.Right = Rect.Right + P.X;
			Rect.Bottom = Rect.Bottom + P.Y + 20;
			this.HintWindow.ActivateHint(Rect, this.HintText);
			this.HintIsShowing = true;
		}

		/// <summary>
		/// After scrolling, every embedded control is moved to its cell's new position, and then
		/// the grid takes focus.
		/// </summary>
		protected override void TopLeftChanged()
		{
			base.TopLeftChanged();
			this.UpdateCheckBoxes();
			this.UpdateComboBoxes();
			this.UpdateButtons();
			this.UpdateLabels();
			this.UpdateImages();
			this.SetFocus();
		}

		/// <summary>
		/// Controls are repositioned and the width handler is notified before the inherited
		/// handling runs.
		/// </summary>
		protected override void ColWidthsChanged()
		{
			this.UpdateCheckBoxes();
			this.UpdateComboBoxes();
			this.UpdateButtons();
			this.UpdateImages();
			this.UpdateLabels();
			if (this.FOnChangeColWidth != null)
			{
				this.FOnChangeColWidth(this);
			}
			base.ColWidthsChanged();
		}

		/// <summary>
		/// Same order as ColWidthsChanged, with the row-height handler.
		/// </summary>
		protected override void RowHeightsChanged()
		{
			this.UpdateCheckBoxes();
			this.UpdateComboBoxes();
			this.UpdateButtons();
			this.UpdateImages();
			this.UpdateLabels();
			if (this.FOnChangeRowHeight != null)
			{
				this.FOnChangeRowHeight(this);
			}
			base.RowHeightsChanged();
		}

		/// <summary>
		/// Starts from the inherited answer, then refuses any cell that holds a combo box,
		/// checkbox, button, label or image. The lists are checked in that order, and checking
		/// stops at the first hit.
		/// </summary>
		protected override bool SelectCell(int ACol, int ARow)
		{
			TGridComboBox ComboBox;
			TGridCheckBox CheckBox;
			TGridButton Button;
			TGridImage Image;
			TGridLabel Label;
			bool Result = base.SelectCell(ACol, ARow);
			for (int I = 0; I < this.ComboBoxes.Count; I++)
			{
				ComboBox = (TGridComboBox)this.ComboBoxes.get_Items(I);
				if (ComboBox.Col == ACol && ComboBox.Row == ARow)
				{
					Result = false;
					break;
				}
			}
			if (Result)
			{
				for (int I = 0; I < this.CheckBoxes.Count; I++)
				{
					CheckBox = (TGridCheckBox)this.CheckBoxes.get_Items(I);
					if (CheckBox.Col == ACol && CheckBox.Row == ARow)
					{
						Result = false;
						break;
					}
				}
			}
			if (Result)
			{
				for (int I = 0; I < this.Buttons.Count; I++)
				{
					Button = (TGridButton)this.Buttons.get_Items(I);
					if (Button.Col == ACol && Button.Row == ARow)
					{
						Result = false;
						break;
					}
				}
			}
			if (Result)
			{
				for (int I = 0; I < this.Labels.Count; I++)
				{
					Label = (TGridLabel)this.Labels.get_Items(I);
					if (Label.Col == ACol && Label.Row == ARow)
					{
						Result = false;
						break;
					}
				}
			}
			if (Result)
			{
				for (int I = 0; I < this.Images.Count; I++)
				{
					Image = (TGridImage)this.Images.get_Items(I);
					if (Image.Col == ACol && Image.Row == ARow)
					{
						Result = false;
						break;
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Keeps each control's Col in step with the moved column. Moving 1 to 3: a control at 1
		/// goes to 3, and those at 2 and 3 drop to 1 and 2. Moving 3 to 1: a control at 3 goes to
		/// 1, and those at 1 and 2 rise to 2 and 3. Other controls stay put, and every kind is
		/// repositioned afterwards.
		/// </summary>
		protected override void ColumnMoved(int FromIndex, int ToIndex)
		{
			base.ColumnMoved(FromIndex, ToIndex);
			TGridComboBox ComboBox;
			TGridCheckBox CheckBox;
			TGridButton Button;
			TGridImage Image;
			TGridLabel Label;
			for (int I = 0; I < this.ComboBoxes.Count; I++)
			{
				ComboBox = (TGridComboBox)this.ComboBoxes.get_Items(I);
				if (ComboBox.Col == FromIndex)
				{
					ComboBox.Col = ToIndex;
				}
				else if (ComboBox.Col <= ToIndex && ComboBox.Col > FromIndex && FromIndex < ToIndex)
				{
					ComboBox.Col--;
				}
				else if (ComboBox.Col >= ToIndex && ComboBox.Col < FromIndex && FromIndex > ToIndex)
				{
					ComboBox.Col++;
				}
			}
			for (int I = 0; I < this.CheckBoxes.Count; I++)
			{
				CheckBox = (TGridCheckBox)this.CheckBoxes.get_Items(I);
				if (CheckBox.Col == FromIndex)
				{
					CheckBox.Col = ToIndex;
				}
				else if (CheckBox.Col <= ToIndex && CheckBox.Col > FromIndex && FromIndex < ToIndex)
				{
					CheckBox.Col--;
				}
				else if (CheckBox.Col >= ToIndex && CheckBox.Col < FromIndex && FromIndex > ToIndex)
				{
					CheckBox.Col++;
				}
			}
			for (int I = 0; I < this.Buttons.Count; I++)
			{
				Button = (TGridButton)this.Buttons.get_Items(I);
				if (Button.Col == FromIndex)
				{
					Button.Col = ToIndex;
				}
				else if (Button.Col <= ToIndex && Button.Col > FromIndex && FromIndex < ToIndex)
				{
					Button.Col--;
				}
				else if (Button.Col >= ToIndex && Button.Col < FromIndex && FromIndex > ToIndex)
				{
					Button.Col++;
				}
			}
			for (int I = 0; I < this.Labels.Count; I++)
			{
				Label = (TGridLabel)this.Labels.get_Items(I);
				if (Label.Col == FromIndex)
				{
					Label.Col = ToIndex;
				}
				else if (Label.Col <= ToIndex && Label.Col > FromIndex && FromIndex < ToIndex)
				{
					Label.Col--;
				}
				else if (Label.Col >= ToIndex && Label.Col < FromIndex && FromIndex > ToIndex)
				{
					Label.Col++;
				}
			}
			for (int I = 0; I < this.Images.Count; I++)
			{
				Image = (TGridImage)this.Images.get_Items(I);
				if (Image.Col == FromIndex)
				{
					Image.Col = ToIndex;
				}
				else if (Image.Col <= ToIndex && Image.Col > FromIndex && FromIndex < ToIndex)
				{
					Image.Col--;
				}
				else if (Image.Col >= ToIndex && Image.Col < FromIndex && FromIndex > ToIndex)
				{
					Image.Col++;
				}
			}
			this.UpdateCheckBoxes();
			this.UpdateComboBoxes();
			this.UpdateButtons();
			this.UpdateLabels();
			this.UpdateImages();
		}

		/// <summary>
		/// Applies the same remapping as ColumnMoved to Row, for the same five lists.
		/// </summary>
		protected override void RowMoved(int FromIndex, int ToIndex)
		{
			base.RowMoved(FromIndex, ToIndex);
			TGridComboBox ComboBox;
			TGridCheckBox CheckBox;
			TGridButton Button;
			TGridLabel Label;
			TGridImage Image;
			for (int I = 0; I < this.ComboBoxes.Count; I++)
			{
				ComboBox = (TGridComboBox)this.ComboBoxes.get_Items(I);
				if (ComboBox.Row == FromIndex)
				{
					ComboBox.Row = ToIndex;
				}
				else if (ComboBox.Row <= ToIndex && ComboBox.Row > FromIndex && FromIndex < ToIndex)
				{
					ComboBox.Row--;
				}
				else if (ComboBox.Row >= ToIndex && ComboBox.Row < FromIndex && FromIndex > ToIndex)
				{
					ComboBox.Row++;
				}
			}
			for (int I = 0; I < this.CheckBoxes.Count; I++)
			{
				CheckBox = (TGridCheckBox)this.CheckBoxes.get_Items(I);
				if (CheckBox.Row == FromIndex)
				{
					CheckBox.Row = ToIndex;
				}
				else if (CheckBox.Row <= ToIndex && CheckBox.Row > FromIndex && FromIndex < ToIndex)
				{
					CheckBox.Row--;
				}
				else if (CheckBox.Row >= ToIndex && CheckBox.Row < FromIndex && FromIndex > ToIndex)
				{
					CheckBox.Row++;
				}
			}
			for (int I = 0; I < this.Buttons.Count; I++)
			{
				Button = (TGridButton)this.Buttons.get_Items(I);
				if (Button.Row == FromIndex)
				{
					Button.Row = ToIndex;
				}
				else if (Button.Row <= ToIndex && Button.Row > FromIndex && FromIndex < ToIndex)
				{
					Button.Row--;
				}
				else if (Button.Row >= ToIndex && Button.Row < FromIndex && FromIndex > ToIndex)
				{
					Button.Row++;
				}
			}
			for (int I = 0; I < this.Labels.Count; I++)
			{
				Label = (TGridLabel)this.Labels.get_Items(I);
				if (Label.Row == FromIndex)
				{
					Label.Row = ToIndex;
				}
				else if (Label.Row <= ToIndex && Label.Row > FromIndex && FromIndex < ToIndex)
				{
					Label.Row--;
				}
				else if (Label.Row >= ToIndex && Label.Row < FromIndex && FromIndex > ToIndex)
				{
					Label.Row++;
				}
			}
			for (int I = 0; I < this.Images.Count; I++)
			{
				Image = (TGridImage)this.Images.get_Items(I);
				if (Image.Row == FromIndex)
				{
					Image.Row = ToIndex;
				}
				else if (Image.Row <= ToIndex && Image.Row > FromIndex && FromIndex < ToIndex)
				{
					Image.Row--;
				}
				else if (Image.Row >= ToIndex && Image.Row < FromIndex && FromIndex > ToIndex)
				{
					Image.Row++;
				}
			}
			this.UpdateCheckBoxes();
			this.UpdateComboBoxes();
			this.UpdateButtons();
			this.UpdateLabels();
			this.UpdateImages();
		}

		/// <summary>
		/// Paints one cell in one of four ways. While the in-place combo box is active, it paints
		/// nothing of its own. Without long text, Multiline or Center, it uses the inherited
		/// drawing. With Multiline or Center, it fills the cell and calls TextRect with format
		/// flags. With AllowLongText, it uses the inherited drawing plus spill records, or draws
		/// spill text.
		/// </summary>
		protected override void DrawCell(int ACol, int ARow, TRect ARect, TGridDrawState AState)
		{
			int C;
			int B;
			TTextFormat F;
			TLargeCell LargeCell = null;
			// OldColor is only read back for non-fixed cells, which are the same cells where it is
			// overwritten below.
			TColor OldColor = (TColor)16777215;
			if ((AState & TGridDrawState.gdSelected) != 0)
			{
				this.Canvas.Brush.Color = unchecked((TColor)(-16777203));
			}
			// Non-fixed cells get CellColor as their brush, and the earlier brush is restored at
			// the end.
			if (ACol >= this.FixedCols && ARow >= this.FixedRows)
			{
				OldColor = this.Canvas.Brush.Color;
				this.Canvas.Brush.Color = this.FCellColor;
			}
			if (!this.FInplaceComboBoxMode)
			{
				TRect R;
				if (!this.FAllowLongText)
				{
					// Default path: a selected cell's font colour is reset to the grid's font
					// colour before the inherited drawing runs.
					if (!this.FMultiline && !this.FCenter)
					{
						if ((AState & TGridDrawState.gdSelected) != 0)
						{
							this.Canvas.Font.Color = this.Font.Color;
						}
						base.DrawCell(ACol, ARow, ARect, AState);
					}
					else
					{
						// Focus colours are set first, then the fixed, selected or normal state
						// decides the brush. For a focused cell that is neither fixed nor
						// selected, the brush becomes CellColor while the focus font colour stays.
						if ((AState & TGridDrawState.gdFocused) != 0)
						{
							this.Canvas.Brush.Color = unchecked((TColor)(-16777203));
							this.Canvas.Font.Color = unchecked((TColor)(-16777202));
						}
						else
						{
							this.Canvas.Font.Color = this.Font.Color;
						}
						if ((AState & TGridDrawState.gdFixed) != 0)
						{
							this.Canvas.Brush.Color = unchecked((TColor)(-16777201));
						}
						else if ((AState & TGridDrawState.gdSelected) != 0)
						{
							this.Canvas.Brush.Color = unchecked((TColor)(-16777203));
							this.Canvas.Font.Color = unchecked((TColor)(-16777202));
						}
						else
						{
							this.Canvas.Brush.Color = this.CellColor;
						}
						this.Canvas.FillRect(ARect);
						// The flags build up: Multiline adds word break, Center adds horizontal
						// centring, and CenterVertically adds vertical centring together with
						// single-line.
						F = 0;
						if (this.FMultiline)
						{
							F = TTextFormat.tfWordBreak;
						}
						if (this.FCenter)
						{
							F = F | TTextFormat.tfCenter;
						}
						if (this.FCenterVertically)
						{
							F = F | TTextFormat.tfVerticalCenter | TTextFormat.tfSingleLine;
						}
						string CellText = this.get_Cells(ACol, ARow);
						this.Canvas.TextRect(ref ARect, ref CellText, F);
					}
				}
				else if (this.IsLargeCell(ACol, ARow, ref LargeCell))
				{
					// Records for this cell become stale when the origin column's text width no
					// longer matches OrigLength, or when this column's width differs from
					// OrigColWidth. In that case every record from that origin is removed.
					if ((LargeCell.OrigCol == ACol && this.Canvas.TextWidth(this.get_Cells(ACol, ARow)) != LargeCell.OrigLength) || this.get_ColWidths(ACol) != LargeCell.OrigColWidth)
					{
						this.RemoveLargeCells(LargeCell.OrigCol);
					}
					else if (string.IsNullOrEmpty(this.get_Cells(ACol, ARow)) || ACol == LargeCell.OrigCol)
					{
						// Before drawing, the clip rectangle is narrowed by one pixel in fixed
						// rows, and widened by one when vertical grid lines are off.
						if (ARow < base.FixedRows)
						{
							ARect.Right = ARect.Right - 1;
						}
						else if ((this.Options & TGridOptions.goVertLine) == 0)
						{
							ARect.Right = ARect.Right + 1;
						}
						// Text is drawn from the stored StartPos, which is the origin cell's left
						// edge plus 2, and is clipped to this cell. Each covered column therefore
						// shows its own slice of the same string.
						this.Canvas.TextRect(ARect, LargeCell.StartPos, ARect.Top + 2, LargeCell.Text);
					}
					else
					{
						base.DrawCell(ACol, ARow, ARect, AState);
					}
				}
				else
				{
					base.DrawCell(ACol, ARow, ARect, AState);
					// Text wider than the cell creates spill records: one for the origin, then one
					// per following column until the overflow is used up or the last column is
					// reached. For example, width 150 in a 64-pixel cell leaves 86 over; a
					// 64-pixel neighbour leaves 22, and one more brings it to -42, so three
					// records result.
					if (this.Canvas.TextWidth(this.get_Cells(ACol, ARow)) > ARect.Right - ARect.Left)
					{
						// Requests a repaint so the new records are drawn on the next paint.
						this.Invalidate();
						C = this.Canvas.TextWidth(this.get_Cells(ACol, ARow));
						this.AddLargeCell(ACol, ARow, ARect.Left + 2, this.get_Cells(ACol, ARow), ACol, this.Canvas.TextWidth(this.get_Cells(ACol, ARow)));
						B = ACol;
						C = C - (ARect.Right - ARect.Left);
						while (C > 0 && B < this.ColCount - 1)
						{
							B++;
							R = this.CellRect(B, ARow);
							this.AddLargeCell(B, ARow, ARect.Left + 2, this.get_Cells(ACol, ARow), ACol, this.Canvas.TextWidth(this.get_Cells(ACol, ARow)));
							C = C - (R.Right - R.Left);
						}
					}
				}
			}
			if (ACol >= this.FixedCols && ARow >= this.FixedRows)
			{
				this.Canvas.Brush.Color = OldColor;
			}
		}

		protected internal override void Paint()
		{
			base.Paint();
		}

		/// <summary>
		/// While the editor is open, only keys 27, 9, 38 and 40 are handled here, and other keys
		/// are not passed to the inherited KeyDown. Outside editing, every key goes to the
		/// inherited handler.
		/// </summary>
		protected internal override void KeyDown(ref ushort Key, TShiftState ShiftState)
		{
			ushort PressedKey;
			string A;
			if (this.EditorMode)
			{
				PressedKey = Key;
				switch (PressedKey)
				{
					case 27:
					{
						// Key 27 closes the editor and restores the pre-edit text. The escape
						// handler then sees that text in A and may change what is stored.
						this.EditorMode = false;
						this.set_Cells(this.Col, this.Row, this.TekstVoorEditeren);
						if (this.FOnEscapeEdit != null)
						{
							A = this.get_Cells(this.Col, this.Row);
							this.FOnEscapeEdit(this, this.Col, this.Row, ref A);
							this.set_Cells(this.Col, this.Row, A);
						}
						base.KeyDown(ref Key, ShiftState);
					}
					break;
					case 9:
					case 38:
					case 40:
					{
						// Keys 9, 38 and 40 close the editor and run the accept pattern. Only 38
						// and 40 reach the inherited handler, and Key is then cleared so nothing
						// else acts on it.
						this.EditorMode = false;
						if (this.FOnAcceptEdit != null)
						{
							A = this.get_Cells(this.Col, this.Row);
							this.set_Cells(this.Col, this.Row, this.TekstVoorEditeren);
							this.FOnAcceptEdit(this, this.Col, this.Row, ref A);
							this.set_Cells(this.Col, this.Row, A);
						}
						PressedKey = Key;
						if (PressedKey == 38 || PressedKey == 40)
						{
							base.KeyDown(ref Key, ShiftState);
						}
						Key = 0;
					}
					break;
				}
			}
			else
			{
				base.KeyDown(ref Key, ShiftState);
			}
		}

		/// <summary>
		/// In editor mode, character 13 closes the editor, runs the accept pattern and moves one
		/// column right unless the cursor is already in the last column. Other characters are not
		/// passed on while editing.
		/// </summary>
		protected internal override void KeyPress(ref char Key)
		{
			char PressedKey;
			string A;
			if (this.EditorMode)
			{
				PressedKey = Key;
				if (PressedKey == 13)
				{
					this.EditorMode = false;
					if (this.FOnAcceptEdit != null)
					{
						A = this.get_Cells(this.Col, this.Row);
						this.set_Cells(this.Col, this.Row, this.TekstVoorEditeren);
						this.FOnAcceptEdit(this, this.Col, this.Row, ref A);
						this.set_Cells(this.Col, this.Row, A);
					}
					if (this.Col < (this.ColCount - 1))
					{
						this.Col++;
					}
				}
			}
			else
			{
				base.KeyPress(ref Key);
			}
		}

		/// <summary>
		/// Takes a snapshot before the inherited handling can close the editor.
		/// </summary>
		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			this.StartEditorMode = this.EditorMode;
			if (this.EditorMode)
			{
				this.EditCol = this.Col;
				this.EditRow = this.Row;
			}
			base.MouseDown(Button, Shift, X, Y);
		}

		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			string A;
			base.MouseUp(Button, Shift, X, Y);
			// If the editor was open at mouse-down but is closed now, the click ended the edit.
			// The accept pattern then runs for EditCol and EditRow, taking the new text from the
			// in-place editor and writing the result back to it as well.
			if (!this.EditorMode)
			{
				if (this.StartEditorMode)
				{
					if (this.FOnAcceptEdit != null)
					{
						A = this.InplaceEditor.Text;
						this.set_Cells(this.EditCol, this.EditRow, this.TekstVoorEditeren);
						this.FOnAcceptEdit(this, this.EditCol, this.EditRow, ref A);
						this.set_Cells(this.EditCol, this.EditRow, A);
						this.InplaceEditor.Text = A;
					}
				}
			}
			// With OneClickEdit, a click on a selectable cell opens the editor and selects its
			// text. This only happens if no edit was open at mouse-down, so the click that closes
			// one edit doesn't open another.
			if (this.SelectCell(this.Col, this.Row))
			{
				if (this.FOneClickEdit)
				{
					if (!this.EditorMode)
					{
						if (!this.StartEditorMode)
						{
							if (this.InplaceEditor != null)
							{
								this.EditorMode = true;
								this.InplaceEditor.SelectAll();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Each move over a focused grid with per-cell hints stops the timer, and hides a showing
		/// hint once the pointer leaves the recorded point. If no hint is showing and the pointer
		/// is over a cell, the text defaults to Hint and the cell handler may replace it. A
		/// non-empty result re-arms the 3000 ms timer, so the hint appears only after the pointer
		/// rests.
		/// </summary>
		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			base.MouseMove(Shift, X, Y);
			int OutCol = 0, OutRow = 0;
			if (this.FHintPerCell)
			{
				if (this.Focused())
				{
					this.HintTimer.Enabled = false;
					if (this.HintIsShowing)
					{
						if (this.HintPosition.X != X || this.HintPosition.Y != Y)
						{
							this.HintWindow.ReleaseHandle();
							this.HintIsShowing = false;
						}
					}
					// Cell coordinates from MouseToCell are checked against ColCount and RowCount
					// before a hint is prepared.
					this.MouseToCell(X, Y, ref OutCol, ref OutRow);
					if (OutCol >= 0 && OutCol < this.ColCount)
					{
						if (OutRow >= 0 && OutRow < this.RowCount)
						{
							if (!this.HintIsShowing)
							{
								if (this.HintPerCell)
								{
									// The client-space point is kept so ExecuteHintTimer can place
									// the window, and so the next move can tell whether the
									// pointer has left it.
									this.HintPosition = Borland.Vcl.Units.Types.Point(X, Y);
									string Hint = this.Hint;
									if (this.FOnShowCellHint != null)
									{
										this.FOnShowCellHint(this, OutCol, OutRow, ref Hint);
									}
									this.HintText = Hint;
									if (!string.IsNullOrEmpty(this.HintText))
									{
										this.HintTimer.Enabled = true;
										Borland.Vcl.Units.Forms.Application.ProcessMessages();
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Leaving the grid cancels a pending hint and releases the handle of a hint window that
		/// was shown.
		/// </summary>
		protected override void DoExit()
		{
			base.DoExit();
			this.HintTimer.Enabled = false;
			if (this.HintWindow != null)
			{
				this.HintWindow.ReleaseHandle();
			}
		}

		/// <summary>
		/// The editor gets a copy of EditFont, plus the EditColor and EditHint values at creation
		/// time, with hints enabled.
		/// </summary>
		protected override TInplaceEdit CreateEditor()
		{
			TNewInplaceEdit Editor = new TNewInplaceEdit(this);
			Editor.Font.Assign(this.FEditFont);
			Editor.Color = this.FEditColor;
			Editor.Hint = this.FEditHint;
			Editor.ShowHint = true;
			return Editor;
		}

		/// <summary>
		/// Called when editing starts. It saves the cell text in TekstVoorEditeren before the start
		/// handler may alter the text the editor receives, then acts on the current cell's edit
		/// kind.
		/// </summary>
		protected internal override string GetEditText(int ACol, int ARow)
		{
			TEditKind EditKind;
			string Value = base.GetEditText(ACol, ARow);
			this.TekstVoorEditeren = Value;
			if (this.FOnStartEdit != null)
			{
				this.FOnStartEdit(this, ACol, ARow, ref Value);
			}
			EditKind = this.GetEditKind(this.Col, this.Row);
			if (EditKind == TEditKind.ekComboBox)
			{
				// The in-place combo box is emptied, moved over the current cell with a fixed
				// height of 100, and wired to this grid's exit and key handlers. The show handler
				// can then fill it, after which it takes focus while the normal editor is turned
				// off.
				this.StuurComboBoxEvents = true;
				this.InplaceComboBox.Items.Clear();
				this.InplaceComboBox.Col = this.Col;
				this.InplaceComboBox.Row = this.Row;
				this.InplaceComboBox.Left = this.CellRect(this.Col, this.Row).Left;
				this.InplaceComboBox.Top = this.CellRect(this.Col, this.Row).Top;
				this.InplaceComboBox.Width = this.CellRect(this.Col, this.Row).Right - this.CellRect(this.Col, this.Row).Left;
				this.InplaceComboBox.Height = 100;
				this.InplaceComboBox.OnExit = this.ExitInplaceComboBox;
				this.InplaceComboBox.OnKeyDown = this.KeyDownInplaceComboBox;
				if (this.FOnShowInplaceComboBox != null)
				{
					this.FOnShowInplaceComboBox(this, this.Col, this.Row, this.get_Cells(this.Col, this.Row), this.InplaceComboBox);
				}
				this.InplaceComboBox.Visible = true;
				this.InplaceComboBox.BringToFront();
				this.InplaceComboBox.SetFocus();
				this.FInplaceComboBoxMode = true;
				this.EditorMode = false;
			}
			else
			{
				// ekNone cancels editing, writes the saved text back and repaints the cell
				// directly.
				if (EditKind == TEditKind.ekNone)
				{
					this.EditorMode = false;
					this.set_Cells(ACol, ARow, this.TekstVoorEditeren);
					this.DrawCell(ACol, ARow, this.CellRect(ACol, ARow), 0);
				}
			}
			return Value;
		}

		/// <summary>
		/// Hidden from the designer. Setting it false while the combo box is open closes the box
		/// without running the accept handler.
		/// </summary>
		[Browsable(false)]
		public bool InplaceComboBoxMode
		{
			get
			{
				return this.FInplaceComboBoxMode;
			}

			[param: In]
			set
			{
				this.SetInplaceComboBoxMode(value);
			}
		}

		/// <summary>
		/// Both colours start at the same constant as their DefaultValue attributes. The shared
		/// in-place combo box is created hidden and parented to the grid, and the hint timer starts
		/// disabled with a 3000 ms interval.
		/// </summary>
		public TAdvStringGrid(Component AOwner) : base(AOwner)
		{
			this.FEditColor = unchecked((TColor)(-16777211));
			this.FCellColor = unchecked((TColor)(-16777211));
			this.CheckBoxes = new TList();
			this.ComboBoxes = new TList();
			this.Buttons = new TList();
			this.Images = new TList();
			this.Labels = new TList();
			this.LargeCells = new TAdvList();
			this.OudeLeft = 1;
			this.OudeTop = 1;
			this.FEditFont = new TFont();
			this.InplaceComboBox = new TGridComboBox(this.Parent);
			this.InplaceComboBox.TabStop = false;
			this.InplaceComboBox.SetGrid(this);
			this.InplaceComboBox.Parent = this;
			this.InplaceComboBox.Visible = false;
			this.FHintPerCell = false;
			this.OudeCol = -1;
			this.OudeRow = -1;
			this.HintTimer = new TTimer(this);
			this.HintTimer.Enabled = false;
			this.HintTimer.Interval = 3000;
			this.HintTimer.OnTimer = this.ExecuteHintTimer;
			this.HintIsShowing = false;
		}

		/// <summary>
		/// Disposed_ makes repeated calls do nothing. The lists, font, combo box and timer are
		/// freed and the edit-kind table is dropped, while a hint window only has its handle
		/// released.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				this.CheckBoxes.Free();
				this.ComboBoxes.Free();
				this.Buttons.Free();
				this.Labels.Free();
				this.Images.Free();
				TObjectHelper.Free(this.LargeCells);
				this.FEditFont.Free();
				this.InplaceComboBox.Free();
				this.EditKindOfCells = null;
				this.HintTimer.Free();
				if (this.HintWindow != null)
				{
					this.HintWindow.ReleaseHandle();
				}
				base.Destroy();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Only adds a checkbox when Col and Row fall inside the grid. The checkbox is created with
		/// Visible false, and UpdateCheckBoxes then positions every checkbox.
		/// </summary>
		public void AddCheckBox(int Col, int Row, [TCaption] string Caption, bool Checked)
		{
			TGridCheckBox CheckBox;
			if (Row < this.RowCount)
			{
				if (Col < this.ColCount)
				{
					if (Row >= 0)
					{
						if (Col >= 0)
						{
							CheckBox = new TGridCheckBox(this);
							CheckBox.Visible = false;
							CheckBox.Row = Row;
							CheckBox.Col = Col;
							CheckBox.Checked = Checked;
							CheckBox.SetGrid(this);
							CheckBox.Parent = this;
							CheckBox.OnClick = this.CheckBoxClick;
							CheckBox.OnMouseDown = this.CheckBoxMouseDown;
							CheckBox.Caption = Caption;
							this.CheckBoxes.Add(CheckBox);
							this.UpdateCheckBoxes();
						}
					}
				}
			}
		}

		/// <summary>
		/// Does nothing when a combo box already sits at the cell. The new box is owner-drawn so
		/// ComboBoxDrawItem can paint bitmaps. Items must be added through AddStringToComboBox or
		/// AddBitmapToComboBox to keep Items and Bitmaps aligned.
		/// </summary>
		public void AddComboBox(int Col, int Row)
		{
			TGridComboBox ComboBox;
			bool ZoekPositie = false;
			for (int Index = 0; Index < this.ComboBoxes.Count; Index++)
			{
				ComboBox = (TGridComboBox)this.ComboBoxes.get_Items(Index);
				if (ComboBox.Col == Col && ComboBox.Row == Row)
				{
					ZoekPositie = true;
					break;
				}
			}
			if (!ZoekPositie)
			{
				ComboBox = new TGridComboBox(this);
				ComboBox.Row = Row;
				ComboBox.Col = Col;
				ComboBox.SetGrid(this);
				ComboBox.Parent = this;
				ComboBox.Enabled = true;
				ComboBox.Style = TComboBoxStyle.csOwnerDrawFixed;
				ComboBox.OnDrawItem = this.ComboBoxDrawItem;
				ComboBox.OnChange = this.ComboBoxChange;
				this.ComboBoxes.Add(ComboBox);
				this.UpdateComboBoxes();
			}
		}

		/// <summary>
		/// Does nothing when a button already sits at the cell. Captions can be changed later with
		/// SetCaptionButton.
		/// </summary>
		public void AddButton(int Col, int Row, [TCaption] string Caption)
		{
			TGridButton Button;
			bool ZoekPositie = false;
			for (int Index = 0; Index < this.Buttons.Count; Index++)
			{
				Button = (TGridButton)this.Buttons.get_Items(Index);
				if (Button.Col == Col && Button.Row == Row)
				{
					ZoekPositie = true;
					break;
				}
			}
			if (!ZoekPositie)
			{
				Button = new TGridButton(this);
				Button.Row = Row;
				Button.Col = Col;
				Button.SetGrid(this);
				Button.Parent = this;
				Button.Enabled = true;
				Button.OnClick = this.ButtonClick;
				Button.Caption = Caption;
				this.Buttons.Add(Button);
				this.UpdateButtons();
			}
		}

		/// <summary>
		/// Skips occupied cells and any row or column at or past the counts. The graphic is copied
		/// into the image's Picture with Assign.
		/// </summary>
		public void AddImage(int Col, int Row, TGraphic Graphic, bool Stretch, bool Center, bool Transparent)
		{
			TGridImage Image;
			bool ZoekPositie = false;
			for (int Index = 0; Index < this.Images.Count; Index++)
			{
				Image = (TGridImage)this.Images.get_Items(Index);
				if (Image.Col == Col && Image.Row == Row)
				{
					ZoekPositie = true;
					break;
				}
			}
			if (!ZoekPositie)
			{
				if (Row < this.RowCount)
				{
					if (Col < this.ColCount)
					{
						Image = new TGridImage(this);
						Image.Row = Row;
						Image.Col = Col;
						Image.SetGrid(this);
						Image.Parent = this;
						Image.Picture.Assign(Graphic);
						Image.Stretch = Stretch;
						Image.Transparent = Transparent;
						Image.Center = Center;
						this.Images.Add(Image);
						this.UpdateImages();
					}
				}
			}
		}

		/// <summary>
		/// Does nothing when a label already sits at the cell. Labels get tlCenter layout.
		/// </summary>
		public void AddLabel(int Col, int Row, string Text)
		{
			TGridLabel Label;
			bool ZoekPositie = false;
			for (int Index = 0; Index < this.Labels.Count; Index++)
			{
				Label = (TGridLabel)this.Labels.get_Items(Index);
				if (Label.Col == Col && Label.Row == Row)
				{
					ZoekPositie = true;
					break;
				}
			}
			if (!ZoekPositie)
			{
				Label = new TGridLabel(this);
				Label.Row = Row;
				Label.Col = Col;
				Label.Layout = TTextLayout.tlCenter;
				Label.SetGrid(this);
				Label.Parent = this;
				Label.Enabled = true;
				Label.Caption = Text;
				this.Labels.Add(Label);
				this.UpdateLabels();
			}
		}

		public void SetCaptionButton(int Col, int Row, [TCaption] string Caption)
		{
			TGridButton Button = this.ZoekButton(Col, Row);
			if (Button != null)
			{
				Button.Caption = Caption;
			}
		}

		public void SetCaptionCheckBox(int Col, int Row, [TCaption] string Caption)
		{
			TGridCheckBox CheckBox = this.ZoekCheckBox(Col, Row);
			if (CheckBox != null)
			{
				this.ZoekCheckBox(Col, Row).Caption = Caption;
			}
		}

		/// <summary>
		/// A null bitmap entry is added with each plain string so that Bitmaps stays index-aligned
		/// with Items.
		/// </summary>
		public void AddStringToComboBox(int Col, int Row, string Text)
		{
			TGridComboBox ComboBox = this.ZoekComboBox(Col, Row);
			if (ComboBox != null)
			{
				ComboBox.Items.Add(Text);
				ComboBox.Bitmaps.Add(null);
			}
		}

		public void AddBitmapToComboBox(int Col, int Row, string Text, TBitmap Bitmap)
		{
			TGridComboBox ComboBox = this.ZoekComboBox(Col, Row);
			if (ComboBox != null)
			{
				ComboBox.Items.Add(Text);
				ComboBox.Bitmaps.Add(Bitmap);
			}
		}

		/// <summary>
		/// Frees each control first, then clears the list in one step. The other DeleteAll methods
		/// do the same for their own lists.
		/// </summary>
		public void DeleteAllCheckBoxes()
		{
			TGridCheckBox CheckBox;
			for (int Index = 0; Index < this.CheckBoxes.Count; Index++)
			{
				CheckBox = (TGridCheckBox)this.CheckBoxes.get_Items(Index);
				CheckBox.Free();
			}
			this.CheckBoxes.Clear();
		}

		public void DeleteAllComboBoxes()
		{
			TGridComboBox ComboBox;
			for (int Index = 0; Index < this.ComboBoxes.Count; Index++)
			{
				ComboBox = (TGridComboBox)this.ComboBoxes.get_Items(Index);
				ComboBox.Free();
			}
			this.ComboBoxes.Clear();
		}

		public void DeleteAllButtons()
		{
			TGridButton Button;
			for (int Index = 0; Index < this.Buttons.Count; Index++)
			{
				Button = (TGridButton)this.Buttons.get_Items(Index);
				Button.Free();
			}
			this.Buttons.Clear();
		}

		public void DeleteAllLabels()
		{
			TGridLabel Label;
			for (int Index = 0; Index < this.Labels.Count; Index++)
			{
				Label = (TGridLabel)this.Labels.get_Items(Index);
				Label.Free();
			}
			this.Labels.Clear();
		}

		public void DeleteAllImages()
		{
			TGridImage Image;
			for (int Index = 0; Index < this.Images.Count; Index++)
			{
				Image = (TGridImage)this.Images.get_Items(Index);
				Image.Free();
			}
			this.Images.Clear();
		}

		/// <summary>
		/// Looks the control up, removes it from its list and frees it. The other single Delete
		/// methods follow the same steps.
		/// </summary>
		public void DeleteCheckBox(int Col, int Row)
		{
			TGridCheckBox CheckBox = this.ZoekCheckBox(Col, Row);
			this.CheckBoxes.Remove(CheckBox);
			CheckBox.Free();
		}

		public void DeleteComboBox(int Col, int Row)
		{
			TGridComboBox ComboBox = this.ZoekComboBox(Col, Row);
			this.ComboBoxes.Remove(ComboBox);
			ComboBox.Free();
		}

		public void DeleteButton(int Col, int Row)
		{
			TGridButton Button = this.ZoekButton(Col, Row);
			this.Buttons.Remove(Button);
			Button.Free();
		}

		public void DeleteImage(int Col, int Row)
		{
			TGridImage Image = this.ZoekImage(Col, Row);
			this.Images.Remove(Image);
			Image.Free();
		}

		public void DeleteLabel(int Col, int Row)
		{
			TGridLabel Label = this.ZoekLabel(Col, Row);
			this.Labels.Remove(Label);
			Label.Free();
		}

		public bool GetCheckBoxState(int Col, int Row)
		{
			TGridCheckBox CheckBox = this.ZoekCheckBox(Col, Row);
			bool Result = CheckBox.Checked;
			return Result;
		}

		public void SetCheckBoxState(int Col, int Row, bool Value)
		{
			TGridCheckBox CheckBox = this.ZoekCheckBox(Col, Row);
			CheckBox.Checked = Value;
		}

		public string GetComboBoxText(int Col, int Row)
		{
			TGridComboBox ComboBox = this.ZoekComboBox(Col, Row);
			string Result = ComboBox.Text;
			return Result;
		}

		/// <summary>
		/// Copies the image's bitmap into the caller's bitmap. Nothing changes when the cell has no
		/// image.
		/// </summary>
		public void GetBitmap(int Col, int Row, TBitmap hBitmap)
		{
			TGridImage Image = this.ZoekImage(Col, Row);
			if (Image != null)
			{
				hBitmap.Assign(Image.Picture.Bitmap);
			}
		}

		public bool IsImage(int Col, int Row)
		{
			bool Result = this.ZoekImage(Col, Row) != null;
			return Result;
		}

		/// <summary>
		/// Replaces the picture of an existing image through Assign. No image is created when the
		/// cell has none.
		/// </summary>
		public void SetImage(int Col, int Row, TGraphic Graphic)
		{
			TGridImage Image = this.ZoekImage(Col, Row);
			if (Image != null)
			{
				Image.Picture.Assign(Graphic);
			}
		}

		/// <summary>
		/// Linear search in which the first matching entry wins. A cell with no entry gets
		/// ekNormal.
		/// </summary>
		public TEditKind GetEditKind(int Col, int Row)
		{
			TEditKind Result = TEditKind.ekNormal;
			int Count = (this.EditKindOfCells != null) ? this.EditKindOfCells.Length : 0;
			for (int I = 0; I < Count; I++)
			{
				if (this.EditKindOfCells[I].Col == Col)
				{
					if (this.EditKindOfCells[I].Row == Row)
					{
						Result = this.EditKindOfCells[I].EditKind;
						break;
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Same search as GetEditKind, but it only reports whether an entry exists.
		/// </summary>
		public bool EditKindExists(int Col, int Row)
		{
			bool Result = false;
			int Count = (this.EditKindOfCells != null) ? this.EditKindOfCells.Length : 0;
			for (int I = 0; I < Count; I++)
			{
				if (this.EditKindOfCells[I].Col == Col)
				{
					if (this.EditKindOfCells[I].Row == Row)
					{
						Result = true;
						break;
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// A new cell grows the array by one with Array.Resize and fills the last slot, while a
		/// known cell has its kind replaced in place. For example, with two entries, a new cell
		/// becomes index 2 of a three-entry array.
		/// </summary>
		public void SetEditKind(int Col, int Row, TEditKind EditKind)
		{
			if (!this.EditKindExists(Col, Row))
			{
				int NewLength = ((this.EditKindOfCells != null) ? this.EditKindOfCells.Length : 0) + 1;
				Array.Resize(ref this.EditKindOfCells, NewLength);
				this.EditKindOfCells[NewLength - 1].Col = Col;
				this.EditKindOfCells[NewLength - 1].Row = Row;
				this.EditKindOfCells[NewLength - 1].EditKind = EditKind;
			}
			else
			{
				int Count = (this.EditKindOfCells != null) ? this.EditKindOfCells.Length : 0;
				for (int I = 0; I < Count; I++)
				{
					if (this.EditKindOfCells[I].Col == Col)
					{
						if (this.EditKindOfCells[I].Row == Row)
						{
							this.EditKindOfCells[I].EditKind = EditKind;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Dropping the table makes every cell fall back to ekNormal.
		/// </summary>
		public void RemoveKindOfEditForAllCells()
		{
			this.EditKindOfCells = null;
		}

		public TGridComboBox GetInplaceComboBox()
		{
			TGridComboBox Result = this.InplaceComboBox;
			return Result;
		}

		/// <summary>
		/// Writes one line per row with the cells joined by tabs, overwriting the file in
		/// Encoding.Default. Cutting the trailing tab from each line needs ColCount above zero,
		/// hence the guard; with no rows or columns, no file is written at all.
		/// </summary>
		public void SaveToTextFile(string FileName)
		{
			if (this.ColCount > 0 && this.RowCount > 0)
			{
				using (StreamWriter F = new StreamWriter(FileName, false, Encoding.Default))
				{
					for (int I = 0; I < this.RowCount; I++)
					{
						string Line = "";
						for (int J = 0; J < this.ColCount; J++)
						{
							Line = Line + this.get_Cells(J, I) + "\t";
						}
						Line = Line.Substring(0, Line.Length - 1);
						F.WriteLine(Line);
					}
				}
			}
		}

		/// <summary>
		/// Returns the embedded combo box at column i and row j, or null when there is none.
		/// </summary>
		public TCustomComboBox GetComboBox(int i, int j)
		{
			TGridComboBox ComboBox = this.ZoekComboBox(i, j);
			TCustomComboBox Result = ComboBox;
			return Result;
		}

		/// <summary>
		/// The setter goes through SetAllowLongText, which clears the spill records when long text
		/// is switched off.
		/// </summary>
		[Browsable(true)]
		public bool AllowLongText
		{
			get
			{
				return this.FAllowLongText;
			}

			[param: In]
			set
			{
				this.SetAllowLongText(value);
			}
		}

		/// <summary>
		/// DefaultValue matches the constructor's initial colour, so the designer treats that value
		/// as unchanged.
		/// </summary>
		[Browsable(true), DefaultValue(-16777211)]
		public TColor CellColor
		{
			get
			{
				return this.FCellColor;
			}

			[param: In]
			set
			{
				this.SetCellColor(value);
			}
		}

		[Browsable(true)]
		public TFont EditFont
		{
			get
			{
				return this.FEditFont;
			}

			[param: In]
			set
			{
				this.SetEditFont(value);
			}
		}

		[Browsable(true), DefaultValue(-16777211)]
		public TColor EditColor
		{
			get
			{
				return this.FEditColor;
			}

			[param: In]
			set
			{
				this.SetEditColor(value);
			}
		}

		[Browsable(true)]
		public string EditHint
		{
			get
			{
				return this.FEditHint;
			}

			[param: In]
			set
			{
				this.SetEditHint(value);
			}
		}

		[Browsable(true)]
		public bool OneClickEdit
		{
			get
			{
				return this.FOneClickEdit;
			}

			[param: In]
			set
			{
				this.SetOneClickEdit(value);
			}
		}

		[Browsable(true)]
		public bool Multiline
		{
			get
			{
				return this.FMultiline;
			}

			[param: In]
			set
			{
				this.SetMultiline(value);
			}
		}

		[Browsable(true)]
		public bool Center
		{
			get
			{
				return this.FCenter;
			}

			[param: In]
			set
			{
				this.SetCenter(value);
			}
		}

		[Browsable(true)]
		public bool CenterVertically
		{
			get
			{
				return this.FCenterVertically;
			}

			[param: In]
			set
			{
				this.SetCenterVertically(value);
			}
		}

		/// <summary>
		/// The setter goes through SetHintPerCell, so enabling per-cell hints turns ShowHint off.
		/// </summary>
		[Browsable(true), DefaultValue((short)0)]
		public bool HintPerCell
		{
			get
			{
				return this.FHintPerCell;
			}

			[param: In]
			set
			{
				this.SetHintPerCell(value);
			}
		}

		/// <summary>
		/// The Synchronized accessors lock on the instance while they read or write the handler
		/// slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TCheckBoxClickEvent get_OnCheckBoxClick()
		{
			TCheckBoxClickEvent getFunc_ = this.fOnCheckBoxClick;
			return getFunc_;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCheckBoxClick(TCheckBoxClickEvent Value)
		{
			this.fOnCheckBoxClick = Value;
		}

		/// <summary>
		/// Adding a handler stores it through set_OnCheckBoxClick, replacing any previous one. The
		/// events below follow the same pattern for their own slots.
		/// </summary>
		public event TCheckBoxClickEvent OnCheckBoxClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnCheckBoxClick(value);
			}
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TComboBoxChangeEvent get_OnComboBoxChange()
		{
			TComboBoxChangeEvent getFunc_ = this.fOnComboBoxChange;
			return getFunc_;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnComboBoxChange(TComboBoxChangeEvent Value)
		{
			this.fOnComboBoxChange = Value;
		}

		public event TComboBoxChangeEvent OnComboBoxChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnComboBoxChange(value);
			}
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TButtonClickEvent get_OnButtonClick()
		{
			TButtonClickEvent getFunc_ = this.fOnButtonClick;
			return getFunc_;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnButtonClick(TButtonClickEvent Value)
		{
			this.fOnButtonClick = Value;
		}

		public event TButtonClickEvent OnButtonClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnButtonClick(value);
			}
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TChangeCellEvent get_OnChangeCell()
		{
			TChangeCellEvent getFunc_ = this.FOnChangeCell;
			return getFunc_;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChangeCell([In] TChangeCellEvent Value)
		{
			this.SetOnChangeCell(Value);
		}

		public event TChangeCellEvent OnChangeCell
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnChangeCell(value);
			}
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEscapeEditEvent get_OnEscapeEdit()
		{
			TEscapeEditEvent getFunc_ = this.FOnEscapeEdit;
			return getFunc_;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEscapeEdit([In] TEscapeEditEvent Value)
		{
			this.SetOnEscapeEdit(Value);
		}

		public event TEscapeEditEvent OnEscapeEdit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnEscapeEdit(value);
			}
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TAcceptEditEvent get_OnAcceptEdit()
		{
			TAcceptEditEvent getFunc_ = this.FOnAcceptEdit;
			return getFunc_;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnAcceptEdit([In] TAcceptEditEvent Value)
		{
			this.SetOnAcceptEdit(Value);
		}

		public event TAcceptEditEvent OnAcceptEdit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnAcceptEdit(value);
			}
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartEditEvent get_OnStartEdit()
		{
			TStartEditEvent getFunc_ = this.FOnStartEdit;
			return getFunc_;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartEdit([In] TStartEditEvent Value)
		{
			this.SetOnStartEdit(Value);
		}

		public event TStartEditEvent OnStartEdit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnStartEdit(value);
			}
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TShowInplaceComboBoxEvent get_OnShowInplaceComboBox()
		{
			TShowInplaceComboBoxEvent getFunc_ = this.FOnShowInplaceComboBox;
			return getFunc_;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnShowInplaceComboBox([In] TShowInplaceComboBoxEvent Value)
		{
			this.SetOnShowInplaceComboBox(Value);
		}

		public event TShowInplaceComboBoxEvent OnShowInplaceComboBox
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnShowInplaceComboBox(value);
			}
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TShowCellHintEvent get_OnShowCellHint()
		{
			TShowCellHintEvent getFunc_ = this.FOnShowCellHint;
			return getFunc_;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnShowCellHint([In] TShowCellHintEvent Value)
		{
			this.SetOnShowCellHint(Value);
		}

		public event TShowCellHintEvent OnShowCellHint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnShowCellHint(value);
			}
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChangeColWidth()
		{
			TNotifyEvent getFunc_ = this.FOnChangeColWidth;
			return getFunc_;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChangeColWidth([In] TNotifyEvent Value)
		{
			this.SetOnChangeColWidth(Value);
		}

		public event TNotifyEvent OnChangeColWidth
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnChangeColWidth(value);
			}
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChangeRowHeight()
		{
			TNotifyEvent getFunc_ = this.FOnChangeRowHeight;
			return getFunc_;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChangeRowHeight([In] TNotifyEvent Value)
		{
			this.SetOnChangeRowHeight(Value);
		}

		public event TNotifyEvent OnChangeRowHeight
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnChangeRowHeight(value);
			}
			remove
			{
			}
		}

		/// <summary>
		/// Exposes the inherited OnKeyDown slot through accessor methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TKeyEvent get_OnKeyDown()
		{
			TKeyEvent getFunc_ = base.OnKeyDown;
			return getFunc_;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(TKeyEvent Value)
		{
			base.OnKeyDown = Value;
		}

		/// <summary>
		/// Makes sure the static constructor of Galretia.Units.AdvStringGrid has run before this
		/// class is first used.
		/// </summary>
		static TAdvStringGrid()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.AdvStringGrid).TypeHandle);
		}
	}
}
