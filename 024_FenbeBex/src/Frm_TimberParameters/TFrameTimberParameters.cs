using Galretia;
using Borland.Delphi.System;
using Borland.Vcl;
using AdvancedParameters;
using GalreTia.Math;

namespace Frm_TimberParameters
{
    /// <summary>
    /// Abstract base frame for the timber parameter variants.
    /// </summary>
    public abstract class TFrameTimberParameters : TFrame, IAdvancedParamaterGUI
    {
    }
}
