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
    }
}
