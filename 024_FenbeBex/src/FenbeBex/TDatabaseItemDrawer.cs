using Borland.Vcl;
using Borland.Delphi.System;
using Galretia;

namespace FenbeBex
{
    /// <summary>
    /// List box item drawer for database items, plugged in through the list box drawer interface.
    /// </summary>
    public class TDatabaseItemDrawer : IListBoxItemDrawer
    {
        /// <summary>Draws the item's text in its row, grey when the item is disabled; it draws every item.</summary>
        public bool Draw(object obj, TRect rect, TCanvas c, string text, bool enabled)
        {
            c.FillRect(rect);
            c.Font.Color = enabled ? TColor.clWindowText : TColor.clGrayText;
            c.TextOut(rect.Left + 2, rect.Top + 1, text);
            return true;
        }
    }
}
