/*
 * Binds a frame of combo boxes and edits to the single TSRSpectrum_NCH433 object given to the
 * constructor, which the frame reads and writes directly. LoadData copies the object's fields into
 * the controls. The change handlers call ModifyParameters, which writes the three combo selections
 * and R0 back, validates them through CheckColors, and only then fires OnDataChanged and reloads.
 * Made is false while loading, so control changes made by LoadData itself do not write back.
 * Focused records that eR0 is being typed in, so that reload leaves its text alone.
 */
namespace Frm_SeismicNCH433
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;

    using Diamonds;

    [TUnitName("Frm_SeismicNCH433")]
    public class TSeismicNCh433Frame : TFrame
    {
        public Borland.Vcl.TLabel lblCCathegory;
        public Borland.Vcl.TLabel lblSeismicZone;
        public Borland.Vcl.TLabel lblGroundType;
        public Borland.Vcl.TBevel Bevel1;
        public Borland.Vcl.TLabel lblSpectrumPars;
        public Borland.Vcl.TLabel lblRelativeAcceleration;
        public Borland.Vcl.TLabel lblFundamentalPeriod;
        public Borland.Vcl.TLabel lblPower;
        public Borland.Vcl.TLabel lblImportanceCoeficient;
        public Borland.Vcl.TComboBox cbCCathegory;
        public Borland.Vcl.TComboBox cbSeismicZone;
        public Borland.Vcl.TComboBox cbGroundType;
        public Language.TTaalbox Taalbox;
        public Borland.Vcl.TLabel lblR0;
        public Borland.Vcl.TEdit eA0;
        public Borland.Vcl.TEdit eT0;
        public Borland.Vcl.TEdit eImportanceFactor;
        public Borland.Vcl.TEdit eP;
        public Borland.Vcl.TLabel lblMaximumGroundAcceleration;
        public Borland.Vcl.TLabel Label10;
        public Borland.Vcl.TLabel Label11;
        public Borland.Vcl.TLabel Label2;
        public Borland.Vcl.TLabel Label3;
        public Borland.Vcl.TLabel Label4;
        public Borland.Vcl.TLabel Label5;
        public Borland.Vcl.TLabel Label6;
        public Borland.Vcl.TLabel Label7;
        public Borland.Vcl.TLabel Label8;
        public Borland.Vcl.TLabel Label12;
        public Borland.Vcl.TLabel Label23;
        public Borland.Vcl.TEdit eR0;
        public Borland.Vcl.TBevel Bevel2;
        public Borland.Vcl.TLabel lblSpectrumVar;
        public Borland.Vcl.TLabel Label1;
        public Borland.Vcl.TLabel Label9;
        public Borland.Vcl.TEdit eS;
        internal TSRSpectrum_NCH433 SRSpectrum_NCH433;
        /// <summary>
        /// False while LoadData is filling the controls; ModifyParameters does nothing until it is
        /// true again, which blocks write-back of half-loaded values.
        /// </summary>
        internal bool Made;
        /// <summary>
        /// Set to R0 while the user edits eR0, so the next LoadData skips rewriting that edit;
        /// LoadData resets it to none at its end.
        /// </summary>
        internal EComponent Focused;
        public Frm_CustomFunction.TOnDataChanged OnDataChanged;
        public Frm_CustomFunction.TOnInputCheck OnInputCheck;
        public void cbSeismicZoneChange(Object Sender)
        {
            ModifyParameters();
        }

        public void cbGroundTypeChange(Object Sender)
        {
            ModifyParameters();
        }

        public void cbCCathegoryChange(Object Sender)
        {
            ModifyParameters();
        }

        public void mfeR0Change(Object Sender)
        {
            // Only text changes made while eR0 has focus count as user edits; text assigned while
            // it lacks focus, as LoadData does, is ignored here.
            if ((eR0.Focused()))
            {
                Focused = EComponent.R0;
                ModifyParameters();
            }
            ;
            return;
        }

        public void FrameMouseWheel(Object Sender, TShiftState Shift, Int32 WheelDelta, TPoint MousePos, ref Boolean Handled)
        {
            if ((eR0.Focused()))
            {
                // Each wheel event moves R0 by exactly 0.025, up or down by the sign of
                // WheelDelta, whatever its size: "1.200" scrolled up becomes "1.225". Text that
                // does not parse, or is not above 0.001, falls back to 0, giving 0.025 or -0.025.
                eR0.Text = SysUtils.Format("%.3f", new Object[] {ExtractValue(ref eR0, 0, 0.001) + 0.025 * System.Math.Sign(WheelDelta)});
            }
            ;
            return;
        }

        internal void LoadData()
        {
            Made = false;
            // The enum value is passed through SByte before it becomes the list index, so the
            // enum's ordinal order must match the order of the combo items.
            cbSeismicZone.ItemIndex = (Int32) (SByte) ((Int32) SRSpectrum_NCH433.SeismicZone);
            cbGroundType.ItemIndex = (Int32) (SByte) ((Int32) SRSpectrum_NCH433.GroundType);
            cbCCathegory.ItemIndex = (Int32) (SByte) ((Int32) SRSpectrum_NCH433.BCathegory);
            // eR0 is rewritten only when no typing is in progress, so reformatting to three
            // decimals never replaces text the user is still entering.
            if (Focused == EComponent.none)
            {
                eR0.Text = SysUtils.Format("%.3f", new Object[] {SRSpectrum_NCH433.R0});
            }
            ;
            // This frame writes I, A0, T0, p and S into edits but never parses them back; only eR0
            // is read in ModifyParameters.
            eImportanceFactor.Text = SysUtils.Format("%.3f", new Object[] {SRSpectrum_NCH433.I});
            eA0.Text = SysUtils.Format("%.3f", new Object[] {SRSpectrum_NCH433.A0});
            eT0.Text = SysUtils.Format("%.3f", new Object[] {SRSpectrum_NCH433.T0});
            eP.Text = SysUtils.Format("%.3f", new Object[] {SRSpectrum_NCH433.p});
            eS.Text = SysUtils.Format("%.3f", new Object[] {SRSpectrum_NCH433.S});
            Focused = EComponent.none;
            Made = true;
            return;
        }

        internal void ModifyParameters()
        {
            if (Made)
            {
                // ItemIndex goes through Byte, so in an unchecked context -1 (no selection)
                // becomes enum value 255.
                SRSpectrum_NCH433.SeismicZone = (ENCH433_SeismicZone) ((Int32) ((Byte) cbSeismicZone.ItemIndex));
                SRSpectrum_NCH433.GroundType = (ENCH433_GroundType) ((Int32) ((Byte) cbGroundType.ItemIndex));
                SRSpectrum_NCH433.BCathegory = (ENCH433_BCathegory) ((Int32) ((Byte) cbCCathegory.ItemIndex));
                // R0 must be above 0.001; otherwise it is stored as 1 and eR0 is given the
                // non-white color 255. R0 is stored even in that case.
                SRSpectrum_NCH433.R0 = ExtractValue(ref eR0, 1, 0.001);
                // The spectrum object has already been updated by now, but listeners are notified
                // and the controls reloaded only when eR0 is valid.
                if ((CheckColors()))
                {
                    if ((OnDataChanged != null))
                    {
                        OnDataChanged();
                    }
                    ;
                    // The reload shows the spectrum object's values after the change in the other
                    // edits; eR0 keeps the user's text because Focused is still R0.
                    LoadData();
                }
                ;
            }
            ;
            return;
        }

        internal Boolean CheckColors()
        {
            Boolean Result;
            // Valid only if eR0 still carries 16777215, the color ExtractValue sets on a
            // successful parse; any other color counts as invalid. The result is reported to
            // OnInputCheck.
            Result = (Int32) eR0.Color == 16777215;
            if ((OnInputCheck != null))
            {
                OnInputCheck(Result);
            }
            ;
            return Result;
        }

        /// <summary>
        /// Parses e.Text and returns it only when it is a number strictly greater than min,
        /// coloring the edit 16777215. Otherwise, or if parsing throws, it returns v and colors the
        /// edit 255. Example: with min 0.001, "0.001" returns v, while "0.002" returns 0.002.
        /// </summary>
        internal Double ExtractValue(ref TEdit e, [DefaultParameterValue(1)] Double v, [DefaultParameterValue(0.001)] Double min)
        {
            Double Result;
            try
            {
                if (Galretia.Units.GeneralTools.IsDouble(e.Text, true))
                {
                    Result = Galretia.Units.GeneralTools.StringToFloat(e.Text);
                    if ((Result > min))
                    {
                        e.Color = (TColor) 16777215;
                    }
                    else
                    {
                        Result = v;
                        e.Color = (TColor) 255;
                    }
                    ;
                }
                else
                {
                    Result = v;
                    e.Color = (TColor) 255;
                }
                ;
            }
            catch (Exception)
            {
                Result = v;
                e.Color = (TColor) 255;
            }
            return Result;
        }

        public TSeismicNCh433Frame(Component Owner, TSRSpectrum_NCH433 SRSpectrum_NCH433)
                : base(Owner)
        {
            this.SRSpectrum_NCH433 = SRSpectrum_NCH433;
            Focused = EComponent.none;
            // Focused must be none before this first load so eR0 is filled too.
            LoadData();
        }
    }
}
