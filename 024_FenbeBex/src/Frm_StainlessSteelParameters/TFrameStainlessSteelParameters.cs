using Galretia;
using Borland.Delphi.System;
using Borland.Vcl;

namespace Frm_StainlessSteelParameters
{
    /// <summary>
    /// Stainless steel design parameters frame, exposed through the advanced parameter GUI
    /// contract.
    /// </summary>
    public class TFrameStainlessSteelParameters : TFrame, AdvancedParameters.IAdvancedParamaterGUI
    {
    }
}
