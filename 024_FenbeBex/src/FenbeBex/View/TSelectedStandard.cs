using Standards = AdvancedParameters.Standards;

using IStandard = AdvancedParameters.IStandard;

using Borland.Vcl;
using Borland.Delphi.System;
using Galretia;

using GalreTia.UBSM.FenbeBex;
using GalreTia.UBSM.General;
using GalreTia.UBSM.GUI;

namespace FenbeBex.View
{
    /// <summary>
    /// Holds the standard the user has selected.
    /// </summary>
    public class TSelectedStandard
    {
    }
}
