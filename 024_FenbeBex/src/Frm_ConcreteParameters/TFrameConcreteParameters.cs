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
        protected internal TAdvancedParametersCommon common;

        public TFrameConcreteParameters(System.ComponentModel.Component AOwner) : base(AOwner) { }

        /// <summary>Takes the shared state of the advanced parameters (material, standard, units, language).</summary>
        public void Setup(TAdvancedParametersCommon common) { this.common = common; }

        public void SetEnabled(bool value) { Enabled = value; }

        /// <summary>The frame has no controls of its own to fill.</summary>
        public void UpdateGUI() { }
    }
}
