/*
 * Shows a list of strings as a check list box in which single entries can be hidden, disabled or
 * checked without being lost. FInitialData holds every entry, and three parallel arrays hold each
 * entry's checked, visible and enabled flags by data index, while the box's Items hold only the
 * visible entries. GUIIndex and GetDataIndex translate between the two numberings. Load or Add
 * must size those arrays before any setter is called. Rows are owner-drawn with a hover underline,
 * clicks toggle the stored flag and report it by data index through FItemChecked, and IExpandable
 * lets the box grow past its height limit and shrink back.
 */
using System;
using System.Linq;
using Borland.Vcl;
using Borland.Vcl.Units;
using static Borland.Vcl.Units.Forms;
using Galretia;

namespace FenbeBex.GUI
{
[Borland.Delphi.TUnitNameAttribute("FenbeBex.GUI.CheckListBoxItem")]
public partial class TCheckListBoxItemsDrawer : TCheckListBox, IExpandable
{
		/// <summary>
		/// Each array is indexed by position in FInitialData, not by visible row.
		/// </summary>
		internal bool[] FCheckedValue;
		internal bool[] FVisibleValue;
		internal bool[] FEnabledValue;

	internal TStringList FInitialData;
	protected internal TItemChecked FItemChecked;
	protected internal TDrawItemEvent FCustomTextDraw;
	/// <summary>
	/// -1 when the pointer is over no row.
	/// </summary>
	protected internal int FHoverIndex;
	/// <summary>
	/// Constraints.MaxHeight saved by Expand and restored by Collapse.
	/// </summary>
	protected internal int FConstraintValue;
	protected internal bool FExpanded;

	internal void DrawItem(TWinControl Control, int Index, TRect Rect, TOwnerDrawState State)
	{
		TCanvas cv;
		int format;
		int dataIndex;

		cv = ((TCheckListBoxItemsDrawer)Control).Canvas;
		dataIndex = GetDataIndex(Index);
		cv.Brush.Color = ((TCheckListBoxItemsDrawer)Control).Color;
		cv.Brush.Style = TBrushStyle.bsSolid;
		cv.Font.Color = ((TCheckListBoxItemsDrawer)Control).Font.Color;
		// The row is cleared to the box colour first, so the custom drawer or DrawText paints on a
		// blank background.
		cv.FillRect(Rect);
		if (((System.Int32)State & (System.Int32)TOwnerDrawStates.odFocused)
					 != 0)
		{
			cv.Brush.Color = ((TCheckListBoxItemsDrawer)Control).Color;
			cv.Pen.Color = ((TCheckListBoxItemsDrawer)Control).Color;
			Borland.Vcl.Units.Windows.DrawFocusRect(cv.Handle, ref Rect);
		}
		cv.Font.Style = (TFontStyles)0;
		// Only an enabled row under the pointer is underlined.
		if ((Index == FHoverIndex) && 
			((Index >= 0) && (base.get_ItemEnabled(Index))))
			cv.Font.Style = (TFontStyles)unchecked((int)(TFontStyles.fsUnderline));
		// When FCustomTextDraw is set, it draws the text alone. The default path draws a single
		// vertically centred line, 2 pixels in from the left, with & shown literally.
		if (FCustomTextDraw != null)
		{
			FCustomTextDraw(Control, Index, Rect, State);
		}
		else
		{
			String s = ((TCheckListBoxItemsDrawer)Control).Items.get_Strings(Index);
			format = DrawTextBiDiModeFlags(unchecked((int)(System.Int32)(int)(
						Borland.Vcl.Units.Windows.DT_SINGLELINE | Borland.Vcl.Units.Windows.DT_NOPREFIX
						 | Borland.Vcl.Units.Windows.DT_VCENTER)));
			Rect.Left = Rect.Left + 2;
			Borland.Vcl.Units.Windows.DrawText(cv.Handle, s, s != null ? 
				s.Length : 0, ref Rect, (UInt32)format);
		}
	}

	internal void MouseMove(object Sender, TShiftState Shift, int X, int Y)
	{
		int itemIndex;

		itemIndex = ItemAtPos(TPoint.Create(X, Y), true);
		// Repaints only when the hovered row changes, so moving within a row redraws nothing.
		if (itemIndex != FHoverIndex)
		{
			FHoverIndex = itemIndex;
			this.Repaint();
		}
		// The hand cursor shows only over an enabled row.
		if (itemIndex < 0)
			Screen.Cursor = TCursor.crDefault;
		else if (base.get_ItemEnabled(itemIndex)) 
			Screen.Cursor = TCursor.crHandPoint;
		else
			Screen.Cursor = TCursor.crDefault;
	}

	internal void MouseLeave(object Sender)
	{
		FHoverIndex = -1;
		this.Repaint();
		Screen.Cursor = TCursor.crDefault;
	}

	internal void MouseDown(object Sender, TMouseButton Button, TShiftState Shift, int X, 
		int Y)
	{
		int itemIndex;
		int dataIndex;
		
		itemIndex = (Sender as TCheckListBox).ItemAtPos(TPoint.Create(X, Y), true);
		if (itemIndex >= 0)
		{
			dataIndex = GetDataIndex(itemIndex);
			if (base.get_ItemEnabled(itemIndex))
			{
				// A press right of the check box flips the stored flag and sets the box to match.
				// A press on the check box stores the opposite of the box's current state without
				// setting it.
				if (X - ItemRect(itemIndex).Left >= GetCheckWidth())
				{
					FCheckedValue[dataIndex] = !FCheckedValue[dataIndex];
					(Sender as TCheckListBox).set_Checked(itemIndex, FCheckedValue[dataIndex]);
				}
				else
				{
					FCheckedValue[dataIndex] = !((Sender as TCheckListBox).get_Checked(itemIndex));
				}
				// The callback receives the data index, so hidden rows do not shift the numbers it
				// sees.
				if (FItemChecked != null)
				{
					FItemChecked(dataIndex, FCheckedValue[dataIndex]);
				}
			}
		}
	}

	internal void SetListHeight()
	{
		TRect rec;
		// An empty list collapses to zero height; otherwise the client area ends at the bottom of
		// the last row, e.g. 3 rows of 20 pixels give 60.
		if (this.Items.Count == 0)
			this.Height = 0;
		else
		{
			rec = ItemRect(Items.Count-1);
			this.ClientHeight = rec.Bottom;
		}
	}

	protected internal void SetText(string value, int index)
	{
		int guiIndex;

		// Stores the text by data index and updates the shown row only if the entry is visible.
		if (FInitialData.get_Strings(index) != value)
		{
			FInitialData.set_Strings(index, value);
			guiIndex = GUIIndex(index);
			if (guiIndex != -1)
				Items.set_Strings(guiIndex, value);
		}
	}

	protected internal void SetEnabled(bool value, int index)
	{
		int guiIndex;

		if (value != FEnabledValue[index])
		{
			FEnabledValue[index] = value;
			guiIndex = GUIIndex(index);
			if (guiIndex != -1)
				this.set_ItemEnabled(guiIndex, value);
		}
	}

	protected internal void SetVisible(bool value, int index)
	{
		// A visibility change shifts the positions of later rows, so the whole list is rebuilt
		// instead of one row being updated.
		if (value != FVisibleValue[index])
		{
			FVisibleValue[index] = value;
			LoadItems();
		}
	}

	protected internal void SetChecked(bool value, int index)
	{
		int guiIndex;

		if (value != FCheckedValue[index])
		{
			FCheckedValue[index] = value;
			guiIndex = GUIIndex(index);
			if (guiIndex != -1)
				this.set_Checked(guiIndex, FCheckedValue[index]);
		}
	}

	protected internal virtual void Add(object value)
	{
		// Only strings are accepted; anything else is ignored. The new entry starts unchecked,
		// visible and enabled, and the height is refit.
		if (value is System.String)
		{
			FInitialData.Add((System.String)value);
			System.Array.Resize(ref FCheckedValue, (FCheckedValue != null ? FCheckedValue.Length : 0) + 1);
			FCheckedValue[(FCheckedValue != null ? FCheckedValue.Length : 0) - 1] = false;
			System.Array.Resize(ref FVisibleValue, (FVisibleValue != null ? FVisibleValue.Length : 0) + 1);
			FVisibleValue[(FCheckedValue != null ? FCheckedValue.Length : 0) - 1] = true;
			System.Array.Resize(ref FEnabledValue, (FEnabledValue != null ? FEnabledValue.Length : 0) + 1);
			FEnabledValue[(FCheckedValue != null ? FCheckedValue.Length : 0) - 1] = true;
			this.Items.Add((System.String)value);
			SetListHeight();
		}
	}

	protected internal void LoadItems()
	{
		int i;

		// BeginUpdate and EndUpdate bracket the rebuild so the box is not redrawn per row; each
		// visible entry gets back its object, enabled state and check mark.
		this.Items.BeginUpdate();
		this.Items.Clear();
		for (i = 0; i <= FInitialData.Count - 1; i++)
		{
			if (FVisibleValue[i])
			{
				this.Items.AddObject(FInitialData.get_Strings(i), FInitialData.get_Objects(i));
				base.set_ItemEnabled(Items.Count-1, FEnabledValue[i]);
				this.set_Checked(Items.Count-1, FCheckedValue[i]);
			}
		}
		this.Items.EndUpdate();
		SetListHeight();
	}

	/// <summary>
	/// Counts visible entries up to and including the data index and subtracts one; for visibility
	/// flags true,false,true,true, data index 3 gives row 2. A hidden entry gives -1.
	/// </summary>
	protected internal int GUIIndex(int value)
	{
		int result;
		int index;

		if (FVisibleValue[value])
		{
			result = 0;
			for (index = 0; index <= value; index++)
			{
				if (FVisibleValue[index])
					result++;
			}
			result--;
		}
		else
			result = -1;
		return result;
	}

	/// <summary>
	/// Walks the data until value+1 visible entries have been seen and returns the last one; with
	/// the flags true,false,true,true, row 2 gives data index 3. A row past the last visible entry
	/// yields the last visible data index, and with none visible the result is 0.
	/// </summary>
	protected internal int GetDataIndex(int value)
	{
		int Result = default(int);
		int i;
		int count;

		i = 0;
		count = -1;
		while (i < (FVisibleValue != null ? FVisibleValue.Length : 0) && count < value)
		{
			if (FVisibleValue[i])
			{
				count++;
				Result = i;
			}
			i++;
		}
		return Result;
	}

	protected internal void Expand()
	{
		// FExpanded is decided before the height changes, since CanExpand compares the current
		// height with the full height. A MaxHeight of 0 lifts the limit, so the box can show every
		// row at ItemHeight each.
		FExpanded = FExpanded || CanExpand();
		FConstraintValue = (System.Int32)this.Constraints.MaxHeight;
		this.Constraints.MaxHeight = (TConstraintSize)0;
		this.ClientHeight = this.Items.Count * this.ItemHeight;
	}

	void IExpandable.Expand()
	{
		this.Expand();
	}

	protected internal void Collapse()
	{
		FExpanded = false;
		this.Constraints.MaxHeight = (TConstraintSize)FConstraintValue;
		// A saved limit of 0 means none, so the height is clamped only for a positive limit.
		if (FConstraintValue > 0)
			this.Height = System.Math.Min(this.Height, (System.Int32)this.Constraints.MaxHeight);
	}

	void IExpandable.Collapse()
	{
		this.Collapse();
	}

	protected internal bool CanExpand()
	{
		// True while expanded or while the rows need more height than the client area has, e.g. 5
		// rows of 20 in 80 pixels.
		return FExpanded || this.ClientHeight < this.Items.Count * this.ItemHeight;
	}

	bool IExpandable.CanExpand()
	{
		return this.CanExpand();
	}

	public TCheckListBoxItemsDrawer(System.ComponentModel.Component AOwner) : base(AOwner)
	{
		FHoverIndex = -1;
		this.BevelInner = TBevelCut.bvNone;
		this.BevelOuter = TBevelCut.bvNone;
		// Owner-draw with fixed 20-pixel rows routes all painting through DrawItem.
		this.Style = TListBoxStyle.lbOwnerDrawFixed;
		this.ItemHeight = 20;
		this.ParentColor = true;
		this.BorderStyle = TBorderStyle.bsNone;
		this.OnDrawItem = this.DrawItem;
		this.OnMouseMove = this.MouseMove;
		this.OnMouseLeave = this.MouseLeave;
		this.OnMouseDown = this.MouseDown;
		FExpanded = false;
	}

	/// <summary>
	/// Takes the list as the full data set, resets every entry to visible, enabled and unchecked,
	/// and fits the height.
	/// </summary>
	public void Load(TStringList value)
	{
		FInitialData = value;
		this.Items = value;
		System.Array.Resize(ref FCheckedValue, value.Count);
		System.Array.Resize(ref FVisibleValue, value.Count);
		System.Array.Resize(ref FEnabledValue, value.Count);
		for (int i =0; i<= (FVisibleValue != null ? FVisibleValue.Length : 0) - 1;i++)
		{
			FVisibleValue[i] = true;
			FEnabledValue[i] = true;
			FCheckedValue[i] = false;
		}
		SetListHeight();
	}

}
}
