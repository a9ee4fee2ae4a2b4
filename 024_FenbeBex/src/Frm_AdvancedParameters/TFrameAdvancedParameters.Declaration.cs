using Standards = GalreTia.UBSM.General.Standards;
using AdvancedParameters;
using Borland.Delphi.System;
using Borland.Vcl;
using GalreTia.Math;

namespace Frm_AdvancedParameters
{
    /// <summary>
    /// Abstract base frame for advanced parameter frames.
    /// </summary>
    public abstract partial class TFrameAdvancedParameters : TFrame
    {
    }
}
