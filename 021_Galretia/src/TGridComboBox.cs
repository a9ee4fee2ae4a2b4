using System;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Galretia
{
  /// <summary>
  /// Geuzige combobox voor grids. 
  /// </summary>
  [TUnitName("Galretia.AdvStringGrid")]
  public class TGridComboBox : TComboBox
  {
    internal TAdvStringGrid Grid;
    internal int Col;
    internal int Row;
    internal TAdvList Bitmaps;

    public TGridComboBox(System.ComponentModel.Component AOwner)
      : base(AOwner)
    {
      this.Bitmaps = new TAdvList();
    }

    /// <summary>
    /// Frees the bitmap list, which frees every bitmap it holds, before the base control is
    /// destroyed.
    /// </summary>
    public override void Destroy()
    {
      if (!this.Disposed_)
      {
        TObjectHelper.Free(this.Bitmaps);
        base.Destroy();
        this.Disposed_ = true;
      }
    }

    public void Hide()
    {
      if (this.HandleAllocated())
      {
        if (Windows.IsWindowVisible(this.Handle) != false)
        {
          this.Invalidate();
          // Hides without redrawing or changing the z-order, so the grid below is repainted
          // through the earlier Invalidate.
          Windows.SetWindowPos(this.Handle, IntPtr.Zero, 0, 0, 0, 0, (uint)(Windows.SWP_HIDEWINDOW | Windows.SWP_NOREDRAW | Windows.SWP_NOZORDER));
          // Focus goes back to the grid only when the combo box had it, so hiding does not take
          // focus from other controls.
          if (this.Focused())
          {
            Windows.SetFocus(this.Grid.Handle);
          }
        }
      }
    }

    public void SetGrid(TAdvStringGrid Value)
    {
      this.Grid = Value;
    }

    /// <summary>
    /// Met deze procedure kun je een vrij element van de combobox plaatsen opeen bepaald cell van het grid, als de 
    /// combobox erin wordt geplaatst. Deze procedure neemt de rechthoek van de cell, en pas hem zo aan
    /// dat het naar de juiste grote past.
    /// </summary>
    public void InternalMove(TRect Loc, bool Redraw)
    {
      // An empty cell rectangle means the cell is not visible, so the editor hides instead of
      // moving.
      if (Windows.IsRectEmpty(ref Loc) != false)
      {
        this.Hide();
      }
      else
      {
        // The handle must exist before it is passed to IsWindowVisible and SetWindowPos.
        this.CreateHandle();
        // Skips the repaint only when the caller asked for none and the box is already on screen;
        // a box that was hidden is always repainted.
        if ((Redraw == false) && (Windows.IsWindowVisible(this.Handle) != false))
        {
          Redraw = false;
        }
        else
        {
          Redraw = true;
        }
        this.Invalidate();
        Windows.SetWindowPos(this.Handle, IntPtr.Zero, Loc.Left, Loc.Top, Loc.Right - Loc.Left, Loc.Bottom - Loc.Top, (uint)(Windows.SWP_SHOWWINDOW | Windows.SWP_NOREDRAW));
        Loc = Types.Rect(2, 2, Loc.Right - Loc.Left - 2, Loc.Bottom - Loc.Top);
        if (Redraw)
        {
          this.Invalidate();
        }
        if (this.Grid.Focused())
        {
          Windows.SetFocus(this.Handle);
        }
      }
    }

    [MessageMethod(Messages.WM_COMMAND)]
    public virtual void WMCommand(ref TWMCommand Message)
    {
      base.WMCommand(ref Message);
      // Raised after the base handler for every WM_COMMAND, so it fires on any notification, not
      // only on a change of selection.
      if (this.OnChange != null) { this.OnChange(this); }
    }
  }
}
