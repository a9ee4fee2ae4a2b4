using Borland.Vcl;
using Borland.Delphi.System;

using Galretia;

namespace Frm_TimberParametersSIA
{
    /// <summary>
    /// Timber parameter frame variant built on the shared timber base frame.
    /// </summary>
    public partial class TFrameTimberParametersSIA : Frm_TimberParameters.TFrameTimberParameters
    {
    }
}
