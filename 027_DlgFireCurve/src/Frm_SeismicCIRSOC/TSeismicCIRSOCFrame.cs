/*
 * Edits a CIRSOC seismic response spectrum object through a frame: three combo boxes pick the
 * seismic zone, ground type and construction category, one edit holds the global ductility, and
 * the other edits display values read back from the spectrum object. Every input handler goes
 * through ModifyParameters, which copies the inputs into the object. If the ductility is valid, it
 * raises OnDataChanged and then calls LoadData to redisplay everything from the object. The Made
 * and Focused flags keep that refresh from feeding back into the inputs while they are being
 * written or typed.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Diamonds;
using DiamondsDeclarations;
using Frm_SeismicCIRSOC;

namespace Frm_SeismicCIRSOC
{
    public class TSeismicCIRSOCFrame : Borland.Vcl.TFrame
    {
        public TComboBox cbCCathegory;
        public TLabel lblCCathegory;
        public TComboBox cbSeismicZone;
        public TLabel lblSeismicZone;
        public TComboBox cbGroundType;
        public TLabel lblGroundType;
        public TLabel lblRiskFactor;
        public TLabel lblGlobalDuctility;
        public Language.TTaalbox Taalbox;
        public TLabel lblMaximumGroundAcceleration;
        public TLabel lblAccelerationCeiling;
        public TLabel lblStartCeilingPeriod;
        public TLabel lblEndCeilingPeriod;
        public TLabel lblVerticalFactor;
        public TBevel Bevel1;
        public TLabel lblSpectrumPars;
        public TLabel lblMaxAcc;
        public TLabel lblBaseAcc;
        public TLabel lblT1;
        public TLabel lblT2;
        public TLabel lblFv;
        public TLabel lblRiskF;
        public TEdit eMaximumGroundAcceleration;
        public TEdit eAccelerationCeiling;
        public TEdit eRiskFactor;
        public TEdit eStartCeilingPeriod;
        public TEdit eEndCeilingPeriod;
        public TEdit eVerticalFactor;
        public TLabel Label8;
        public TLabel Label9;
        public TLabel Label10;
        public TLabel Label11;
        public TLabel Label13;
        public TLabel Label14;
        public TLabel Label15;
        public TLabel Label16;
        public TLabel Label17;
        public TLabel Label18;
        public TLabel Label19;
        public TLabel Label20;
        public TLabel Label12;
        public TLabel Label21;
        public TLabel Label22;
        public TLabel Label23;
        public TEdit eGlobalDuctility;
        public TBevel Bevel2;
        public TLabel lblSpectrumVar;

        internal TSRSpectrum_CIRSOC SRSpectrum_CIRSOC;
        /// <summary>
        /// Set to mu while the ductility edit is changing so that LoadData leaves its text alone;
        /// LoadData resets it to none at its end.
        /// </summary>
        internal EComponent Focused; //Focused field

        /// <summary>
        /// False while LoadData writes the controls, so ModifyParameters ignores any change handler
        /// those writes trigger.
        /// </summary>
        internal bool Made; //Made the form once
        public Frm_CustomFunction.TOnDataChanged OnDataChanged;
        public Frm_CustomFunction.TOnInputCheck OnInputCheck;

        public void cbSeismicZoneChange(System.Object Sender)
        {
            ModifyParameters();
        }

        public void cbGroundTypeChange(System.Object Sender)
        {
            ModifyParameters();
        }

        public void cbCCathegoryChange(System.Object Sender)
        {
            ModifyParameters();
        }

        public void mfeGlobalDuctilityChange(System.Object Sender)
        {
            Focused = EComponent.mu;
            ModifyParameters();
        }

        /// <summary>
        /// Each wheel event moves the ductility by 0.025 in the direction of WheelDelta, e.g.
        /// "2.000" becomes "2.025". With fallback 0 and minimum 0, text that is invalid or not
        /// above zero counts as 0, so one step up gives "0.025".
        /// </summary>
        public void FrameMouseWheel(System.Object Sender, TShiftState Shift, System.Int32 WheelDelta, TPoint MousePos, ref bool Handled)
        {
            if (eGlobalDuctility.Focused())
            {
                eGlobalDuctility.Text = Borland.Vcl.Units.SysUtils.Format("%.3f", new object[] { ExtractValue(ref eGlobalDuctility, 0, 0) + 0.025 * System.Math.Sign(WheelDelta) });
            }
        }

        internal void LoadData()
        {
            Made = false;
            // The enum value is used directly as the combo position, and ModifyParameters casts it
            // back the same way, so the item order in each combo must match its enum order.
            cbSeismicZone.ItemIndex = (sbyte)SRSpectrum_CIRSOC.SeismicZone;
            cbGroundType.ItemIndex = (sbyte)SRSpectrum_CIRSOC.GroundType;
            cbCCathegory.ItemIndex = (sbyte)SRSpectrum_CIRSOC.ConstructionCathegory;
            // Skipped while the user is typing in the ductility edit, so the text is not
            // reformatted under the caret.
            if (Focused != EComponent.mu)
            {
                eGlobalDuctility.Text = Borland.Vcl.Units.SysUtils.Format("%.3f", new object[] { SRSpectrum_CIRSOC.GlobalDuctility });
            };
            eRiskFactor.Text = Borland.Vcl.Units.SysUtils.Format("%f", new object[] { SRSpectrum_CIRSOC.RiskFactor });
            eMaximumGroundAcceleration.Text = Borland.Vcl.Units.SysUtils.Format("%.3f", new object[] { SRSpectrum_CIRSOC.ag });
            eAccelerationCeiling.Text = Borland.Vcl.Units.SysUtils.Format("%.3f", new object[] { SRSpectrum_CIRSOC.b });
            eStartCeilingPeriod.Text = Borland.Vcl.Units.SysUtils.Format("%.3f", new object[] { SRSpectrum_CIRSOC.T1 });
            eEndCeilingPeriod.Text = Borland.Vcl.Units.SysUtils.Format("%.3f", new object[] { SRSpectrum_CIRSOC.T2 });
            eVerticalFactor.Text = Borland.Vcl.Units.SysUtils.Format("%.3f", new object[] { SRSpectrum_CIRSOC.fv });
            Focused = EComponent.none;
            Made = true;
        }

        internal void ModifyParameters()
        {
            if (Made)
            {
                SRSpectrum_CIRSOC.SeismicZone = (ECIRSOC_SeismicZone)cbSeismicZone.ItemIndex;
                SRSpectrum_CIRSOC.GroundType = (ECIRSOC_GroundType)cbGroundType.ItemIndex;
                SRSpectrum_CIRSOC.ConstructionCathegory = (ECIRSOC_CCategory)cbCCathegory.ItemIndex;
                // Fallback 1.0 and minimum 0.001: text such as "0" or "abc" stores 1.0 in the
                // object and turns the edit red.
                SRSpectrum_CIRSOC.GlobalDuctility = ExtractValue(ref eGlobalDuctility, 1.0, 0.001);
                // With an invalid ductility, the inputs are still written to the object, but there
                // is no notification and no redisplay.
                if (CheckColors())
                {
                    if (OnDataChanged != null)
                    {
                        OnDataChanged();
                    };
                    // Runs after OnDataChanged, so the displayed values show the object as the
                    // handler left it.
                    LoadData();
                }
            }
        }

        /// <summary>
        /// Validity is read from the colour that ExtractValue last gave the ductility edit (white
        /// means accepted) and is reported to OnInputCheck.
        /// </summary>
        internal bool CheckColors()
        {
            bool result = ((Int32)eGlobalDuctility.Color == 0xffffff);
            if (OnInputCheck != null)
            {
                OnInputCheck(result);
            };
            return result;
        }

        /// <summary>
        /// Returns the parsed text only if it is strictly greater than min and paints the edit
        /// white. Unparsable text, a parse exception, or a value at or below min returns v and
        /// paints it red (0x0000ff in TColor's BGR order). For example, "0.001" with min 0.001
        /// falls back to v.
        /// </summary>
        internal double ExtractValue(
            ref TEdit e,
            [System.Runtime.InteropServices.DefaultParameterValue(1.0)] double v,
            [System.Runtime.InteropServices.DefaultParameterValue(0.001)] double min
        )
        {
            double result;
            try
            {
                if (Galretia.Units.GeneralTools.IsDouble(e.Text, true))
                {
                    result = Galretia.Units.GeneralTools.StringToFloat(e.Text);
                    if (result > min)
                    {
                        e.Color = (TColor)0xffffff;
                    }
                    else
                    {
                        result = v;
                        e.Color = (TColor)0x0000ff;
                    }
                }
                else
                {
                    result = v;
                    e.Color = (TColor)0x0000ff;
                }
            }
            catch (System.Exception)
            {
                result = v;
                e.Color = (TColor)0x0000ff;
            }
            return result;
        }

        /// <summary>
        /// The spectrum object is assigned before LoadData, which reads it. Focused is reset first
        /// so the ductility edit is filled on this first load.
        /// </summary>
        public TSeismicCIRSOCFrame(System.ComponentModel.Component Owner, TSRSpectrum_CIRSOC SRSpectrum_CIRSOC) : base(Owner)
        {
            this.SRSpectrum_CIRSOC = SRSpectrum_CIRSOC;
            Focused = EComponent.none;
            LoadData();
        }
    }
}
