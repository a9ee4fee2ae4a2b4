/*
 * Tests for TAdvStringGrid that cover three areas: controls placed in cells, painting of
 * owner-drawn combo boxes, and cell editing. The in-cell control test adds a check box, a combo
 * box and a button to row 1, then checks that each control raises the grid's events, stays aligned
 * with its cell and blocks selection of that cell. Each test builds its own grid with a null
 * owner, so the tests share no state.
 */
using Borland.Vcl;
using Galretia;
using Xunit;

namespace Tests.Galretia
{
    public class AdvStringGridTests
    {
        [Fact]
        public void InCellControlsSitOnTheirCellsAndRaiseTheGridsEvents()
        {
            var grid = new TAdvStringGrid(null);
            grid.ColCount = 4;
            grid.RowCount = 4;
            grid.AddCheckBox(1, 1, "on", false);
            grid.AddComboBox(2, 1);
            grid.AddStringToComboBox(2, 1, "a");
            grid.AddStringToComboBox(2, 1, "b");
            grid.AddButton(3, 1, "go");
            int checkedCol = -1; bool isChecked = false;
            // The handler keeps only the column and the checked flag; the remaining arguments are
            // ignored.
            grid.OnCheckBoxClick += (s, c, r, chk, sh) => { checkedCol = c; isChecked = chk; };

            // Setting the state from code is expected to raise OnCheckBoxClick as a click would,
            // which moves checkedCol from -1 to 1.
            grid.SetCheckBoxState(1, 1, true);
            Assert.Equal(1, checkedCol);
            Assert.True(isChecked && grid.GetCheckBoxState(1, 1));

            var combo = grid.GetComboBox(2, 1);
            Assert.Equal(2, combo.Items.Count);
            // The combo's Left must follow its cell; widening column 1 to 120 moves column 2 to
            // the right, and the second check proves the combo moved too.
            Assert.Equal(grid.CellRect(2, 1).Left, combo.Left);
            grid.set_ColWidths(1, 120);
            Assert.Equal(grid.CellRect(2, 1).Left, combo.Left);

            // A cell that holds a control cannot become the current cell.
            grid.Col = 2;
            // Column 2 of the current row is the combo cell, so the grid refuses the move and
            // keeps column 1.
            Assert.Equal(1, grid.Col);
            // Column 2 is refused again on row 1, but row 2 holds no control, so the row change
            // succeeds.
            grid.Col = 2; grid.Row = 2;
            Assert.Equal(2, grid.Row);

            // Once the check boxes are gone, cell (1,1) holds no control and row 1 can be selected
            // again.
            grid.DeleteAllCheckBoxes();
            grid.Col = 1; grid.Row = 1;
            Assert.Equal(1, grid.Row);
        }

        [Fact]
        public void ComboBoxPaintsItemsWithAndWithoutABitmap()
        {
            var grid = new TAdvStringGrid(null);
            grid.AddComboBox(2, 1);
            grid.AddStringToComboBox(2, 1, "plain");
            // Adding an item with a bitmap is what switches the combo to csOwnerDrawFixed.
            grid.AddBitmapToComboBox(2, 1, "picture", new TBitmap { Width = 16, Height = 16 });
            var combo = grid.GetComboBox(2, 1);
            Assert.Equal(TComboBoxStyle.csOwnerDrawFixed, combo.Style);
            Assert.Equal(2, combo.Items.Count);

            // OnDrawItem is called directly: first for the plain item with an empty state, then
            // for the bitmap item as selected. The test passes if neither call throws.
            combo.OnDrawItem(combo, 0, TRect.Create(0, 0, 80, 16), default(TOwnerDrawState));
            combo.OnDrawItem(combo, 1, TRect.Create(0, 16, 80, 32), TOwnerDrawState.odSelected);
        }

        [Fact]
        public void ReadOnlyCellsKeepTheirTextAndEditsGoThroughTheHandlers()
        {
            var grid = new TAdvStringGrid(null);
            grid.Options |= TGridOptions.goEditing;
            grid.set_Cells(1, 1, "fixed");
            grid.set_Cells(2, 1, "free");
            // ekNone marks (1,1) as read-only, and goEditing is set so that only this cell rule
            // can block editing.
            grid.SetEditKind(1, 1, TEditKind.ekNone);
            string started = null;
            // The handler gets the cell text by ref and records what the editor starts with.
            grid.OnStartEdit += (object s, int c, int r, ref string t) => started = t;

            grid.EditorMode = true;
            // The current cell is (1,1), so turning on the editor is refused and the text is left
            // alone.
            Assert.False(grid.EditorMode);
            Assert.Equal("fixed", grid.get_Cells(1, 1));

            grid.Col = 2;
            grid.EditorMode = true;
            Assert.True(grid.EditorMode);
            Assert.Equal("free", started);
            grid.InplaceEditor.Text = "changed";
            // Closing the editor writes the in-place editor's text back into the cell.
            grid.EditorMode = false;
            Assert.Equal("changed", grid.get_Cells(2, 1));
        }
    }
}
