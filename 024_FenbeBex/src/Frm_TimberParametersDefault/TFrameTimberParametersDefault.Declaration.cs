using Borland.Vcl;
using Borland.Delphi.System;

using Galretia;

namespace Frm_TimberParametersDefault
{
    /// <summary>
    /// Timber parameter frame used when no specific standard variant applies.
    /// </summary>
    public partial class TFrameTimberParametersDefault : Frm_TimberParameters.TFrameTimberParameters
    {
    }
}
