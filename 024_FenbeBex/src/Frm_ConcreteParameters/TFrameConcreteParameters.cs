using Galretia;
using Borland.Delphi.System;
using Borland.Vcl;
using AdvancedParameters;
using GalreTia.Math;

namespace Frm_ConcreteParameters
{
    /// <summary>
    /// Concrete design parameters frame, exposed through the advanced parameter GUI contract.
    /// </summary>
    public class TFrameConcreteParameters : TFrame, IAdvancedParamaterGUI
    {
    }
}
