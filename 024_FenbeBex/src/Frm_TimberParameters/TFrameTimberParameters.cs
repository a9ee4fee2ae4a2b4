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
        protected internal TAdvancedParametersCommon common;

        protected TFrameTimberParameters(System.ComponentModel.Component AOwner) : base(AOwner) { }

        /// <summary>Takes the shared state of the advanced parameters (material, standard, units, language).</summary>
        public void Setup(TAdvancedParametersCommon common) { this.common = common; }

        public void SetEnabled(bool value) { Enabled = value; }

        void AdvancedParameters.IAdvancedParamaterGUI.UpdateGUI() { UpdateGUI(); }

        /// <summary>Fills the variant's edits from common's material for its standard.</summary>
        protected internal abstract void UpdateGUI();

        /// <summary>Fills the controls the timber variants share; this base frame has none of its own.</summary>
        protected internal void UpdateGUICommon() { }
    }
}
