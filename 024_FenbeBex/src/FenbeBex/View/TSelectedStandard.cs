

using Borland.Vcl;
using Borland.Delphi.System;
using Galretia;

using GalreTia.UBSM.General;

namespace FenbeBex.View
{
    /// <summary>
    /// Holds the standard the user has selected.
    /// </summary>
    public class TSelectedStandard
    {
    }
}
