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
        protected internal AdvancedParameters.TAdvancedParametersCommon common;

        public TFrameStainlessSteelParameters(System.ComponentModel.Component AOwner) : base(AOwner) { }

        /// <summary>Takes the shared state of the advanced parameters (material, standard, units, language).</summary>
        public void Setup(AdvancedParameters.TAdvancedParametersCommon common) { this.common = common; }

        public void SetEnabled(bool value) { Enabled = value; }

        /// <summary>The frame has no controls of its own to fill.</summary>
        public void UpdateGUI() { }
    }
}
