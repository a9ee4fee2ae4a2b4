using AdvancedParameters;
using Galretia;
using Borland.Delphi.System;
using Borland.Vcl;
using GalreTia.Math;

namespace Frm_SteelParameters
{
    /// <summary>
    /// Steel design parameters frame, exposed through the advanced parameter GUI contract.
    /// </summary>
    public class TFrameSteelParameters : TFrame, IAdvancedParamaterGUI
    {
    }
}
