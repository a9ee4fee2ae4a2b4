/*
 * Binds a frame to one TSRSpectrum_NCSE02 object passed to the constructor. The frame shows six
 * numeric inputs, two combo boxes and two read-only labels. Each change handler records which edit
 * has focus, if any, and calls ModifyParameters. That method parses every edit, writes all values
 * into the spectrum object, forces C from a table for preset terrain types, and asks CheckColors
 * whether every edit parsed. Only then does it fire OnDataChanged and call LoadData. LoadData
 * refreshes every control except the edit the user is typing in, with Made cleared so its own
 * control updates do not loop back into ModifyParameters.
 */
namespace Frm_SeismicNCSE02
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;

    using Diamonds;

    [TUnitName("Frm_SeismicNCSE02")]
    public class TSeismicNCSE02Frame : TFrame
    {
        public Borland.Vcl.TEdit eab;
        public Borland.Vcl.TLabel lblab;
        public Borland.Vcl.TEdit eC;
        public Borland.Vcl.TLabel lblTerrain;
        public Borland.Vcl.TEdit eK;
        public Borland.Vcl.TLabel lblContribution;
        public Borland.Vcl.TLabel lblImportance;
        public Borland.Vcl.TComboBox cbImportance;
        public Language.TTaalbox Taalbox;
        public Borland.Vcl.TLabel lblAmplification;
        public Borland.Vcl.TLabel lblS;
        public Borland.Vcl.TLabel lblRisk;
        public Borland.Vcl.TLabel lblRho;
        public Borland.Vcl.TLabel lblC;
        public Borland.Vcl.TLabel Label4;
        public Borland.Vcl.TLabel Label5;
        public Borland.Vcl.TComboBox cbTerrainType;
        public Borland.Vcl.TLabel Label1;
        public Borland.Vcl.TLabel Label2;
        public Borland.Vcl.TEdit eDuctilityU;
        public Borland.Vcl.TLabel Label3;
        public Borland.Vcl.TEdit eDuctilityV;
        public Borland.Vcl.TLabel Label6;
        public Borland.Vcl.TEdit eDuctilityW;
        public Borland.Vcl.TLabel lblDuctility;
        internal TSRSpectrum_NCSE02 SRSpectrum_NCSE02;
        /// <summary>
        /// Cleared for the duration of LoadData; ModifyParameters ignores calls while it is false,
        /// so text and index changes made by loading are not written back.
        /// </summary>
        internal bool Made;
        /// <summary>
        /// Names the edit the user is currently typing in, or c_none after a combo change. LoadData
        /// leaves only that edit untouched; it is not reset by LoadData, only overwritten by the
        /// next handler.
        /// </summary>
        internal EComponent Focused;
        public Frm_CustomFunction.TOnDataChanged OnDataChanged;
        public Frm_CustomFunction.TOnInputCheck OnInputCheck;
        public void eabChange(Object Sender)
        {
            // Reacts only when the edit has focus, so text assigned by LoadData to an unfocused
            // edit does not trigger another update.
            if ((eab.Focused()))
            {
                Focused = EComponent.c_ab;
                ModifyParameters();
            }
            ;
            return;
        }

        public void eCChange(Object Sender)
        {
            if ((eC.Focused()))
            {
                Focused = EComponent.c_C;
                ModifyParameters();
            }
            ;
            return;
        }

        public void eKChange(Object Sender)
        {
            if ((eK.Focused()))
            {
                Focused = EComponent.c_K;
                ModifyParameters();
            }
            ;
            return;
        }

        public void cbImportanceChange(Object Sender)
        {
            // A combo change clears Focused, so the following reload rewrites every edit,
            // including one the user had been typing in.
            Focused = EComponent.c_none;
            ModifyParameters();
        }

        public void cbTerrainTypeChange(Object Sender)
        {
            Focused = EComponent.c_none;
            ModifyParameters();
        }

        public void eDuctilityUChange(Object Sender)
        {
            if ((eDuctilityU.Focused()))
            {
                Focused = EComponent.c_DuctilityU;
                ModifyParameters();
            }
            ;
            return;
        }

        public void eDuctilityVChange(Object Sender)
        {
            if ((eDuctilityV.Focused()))
            {
                Focused = EComponent.c_DuctilityV;
                ModifyParameters();
            }
            ;
            return;
        }

        public void eDuctilityWChange(Object Sender)
        {
            if ((eDuctilityW.Focused()))
            {
                Focused = EComponent.c_DuctilityW;
                ModifyParameters();
            }
            ;
            return;
        }

        internal void LoadData()
        {
            Made = false;
            // The edit shows ab multiplied by 9.8, and ModifyParameters divides by 9.8 again: a
            // stored ab of 0.25 appears as 2.45.
            if (Focused != EComponent.c_ab)
            {
                eab.Text = SysUtils.FloatToStr(SRSpectrum_NCSE02.ab * 9.8);
            }
            ;
            if (Focused != EComponent.c_C)
            {
                eC.Text = SysUtils.FloatToStr(SRSpectrum_NCSE02.C);
            }
            ;
            if (Focused != EComponent.c_K)
            {
                eK.Text = SysUtils.FloatToStr(SRSpectrum_NCSE02.K);
            }
            ;
            if (Focused != EComponent.c_DuctilityU)
            {
                eDuctilityU.Text = SysUtils.FloatToStr(SRSpectrum_NCSE02.DuctilityU);
            }
            ;
            if (Focused != EComponent.c_DuctilityV)
            {
                eDuctilityV.Text = SysUtils.FloatToStr(SRSpectrum_NCSE02.DuctilityV);
            }
            ;
            if (Focused != EComponent.c_DuctilityW)
            {
                eDuctilityW.Text = SysUtils.FloatToStr(SRSpectrum_NCSE02.DuctilityW);
            }
            ;
            // The enum is passed through SByte to become the index, so enum ordinals must match
            // the order of the combo items.
            cbImportance.ItemIndex = (Int32) (SByte) ((Int32) SRSpectrum_NCSE02.Importance);
            cbTerrainType.ItemIndex = (Int32) (SByte) ((Int32) SRSpectrum_NCSE02.TerrainType);
            // Amplification and Risk appear only as label captions, read from the spectrum object
            // after it has been updated.
            lblS.Caption = SysUtils.FloatToStr(SRSpectrum_NCSE02.Amplification);
            lblRho.Caption = SysUtils.FloatToStr(SRSpectrum_NCSE02.Risk);
            // C can be typed only for the custom terrain type; for the preset types,
            // ModifyParameters supplies it.
            if (SRSpectrum_NCSE02.TerrainType == NCSE02TerrainType.tCustom)
            {
                eC.Enabled = true;
            }
            else
            {
                eC.Enabled = false;
            }
            ;
            Made = true;
            return;
        }

        internal void ModifyParameters()
        {
            if (Made)
            {
                // Every edit uses fallback 0 and minimum 0, so zero, a negative value or text that
                // cannot be parsed is stored as 0 and the edit is colored 255. These values are
                // stored before CheckColors runs, so an invalid entry still reaches the spectrum
                // object. Example: "2.45" in eab stores 2.45 / 9.8 = 0.25.
                SRSpectrum_NCSE02.ab = ExtractValue(ref eab, 0, 0) / 9.8;
                SRSpectrum_NCSE02.C = ExtractValue(ref eC, 0, 0);
                SRSpectrum_NCSE02.K = ExtractValue(ref eK, 0, 0);
                SRSpectrum_NCSE02.DuctilityU = ExtractValue(ref eDuctilityU, 0, 0);
                SRSpectrum_NCSE02.DuctilityV = ExtractValue(ref eDuctilityV, 0, 0);
                SRSpectrum_NCSE02.DuctilityW = ExtractValue(ref eDuctilityW, 0, 0);
                // ItemIndex is cast through Byte, so in an unchecked context -1 becomes enum value
                // 255.
                SRSpectrum_NCSE02.Importance = (NCSE02Importance) ((Int32) ((Byte) cbImportance.ItemIndex));
                SRSpectrum_NCSE02.TerrainType = (NCSE02TerrainType) ((Int32) ((Byte) cbTerrainType.ItemIndex));
                // For a preset terrain type, C is overwritten from a table (I=1, II=1.3, III=1.6,
                // IV=2), discarding whatever was read from eC just above. eC is set back to white,
                // so an earlier custom entry does not make CheckColors block the update.
                if (SRSpectrum_NCSE02.TerrainType != NCSE02TerrainType.tCustom)
                {
                    eC.Color = (TColor) 16777215;
                    switch (SRSpectrum_NCSE02.TerrainType)
                    {
                        case NCSE02TerrainType.tI:
                            SRSpectrum_NCSE02.C = 1;
                            break;
                        case NCSE02TerrainType.tII:
                            SRSpectrum_NCSE02.C = 1.3;
                            break;
                        case NCSE02TerrainType.tIII:
                            SRSpectrum_NCSE02.C = 1.6;
                            break;
                        case NCSE02TerrainType.tIV:
                            SRSpectrum_NCSE02.C = 2;
                            break;
                    }
                    ;
                }
                ;
                // The enabled state of eC is set here as well as in LoadData, because LoadData
                // runs only if CheckColors passes.
                if (SRSpectrum_NCSE02.TerrainType == NCSE02TerrainType.tCustom)
                {
                    eC.Enabled = true;
                }
                else
                {
                    eC.Enabled = false;
                }
                ;
                // Listeners are told, and the controls reloaded, only when all six edits hold
                // valid numbers; otherwise the invalid edits stay colored and keep their text.
                if ((CheckColors()))
                {
                    if ((OnDataChanged != null))
                    {
                        OnDataChanged();
                    }
                    ;
                    // Reload shows the recalculated labels and rewrites every edit except the
                    // focused one, so the table value of C appears in eC straight away.
                    LoadData();
                }
                ;
            }
            ;
            return;
        }

        internal void SetUp()
        {
            return;
        }

        internal Boolean CheckColors()
        {
            Boolean Result;
            Result = true;
            // Once a check fails, the !Result test keeps Result false for every later edit, so the
            // result is true only if all six edits carry 16777215. The result is also reported to
            // OnInputCheck.
            if (!(Result) || (Int32) eab.Color != 16777215)
            {
                Result = false;
            }
            else
            {
                Result = true;
            }
            ;
            if (!(Result) || (Int32) eK.Color != 16777215)
            {
                Result = false;
            }
            else
            {
                Result = true;
            }
            ;
            if (!(Result) || (Int32) eC.Color != 16777215)
            {
                Result = false;
            }
            else
            {
                Result = true;
            }
            ;
            if (!(Result) || (Int32) eDuctilityU.Color != 16777215)
            {
                Result = false;
            }
            else
            {
                Result = true;
            }
            ;
            if (!(Result) || (Int32) eDuctilityV.Color != 16777215)
            {
                Result = false;
            }
            else
            {
                Result = true;
            }
            ;
            if (!(Result) || (Int32) eDuctilityW.Color != 16777215)
            {
                Result = false;
            }
            else
            {
                Result = true;
            }
            ;
            if ((OnInputCheck != null))
            {
                OnInputCheck(Result);
            }
            ;
            return Result;
        }

        /// <summary>
        /// Returns the parsed text only when it is a number strictly above min and colors the edit
        /// 16777215. Otherwise, or if parsing throws, it returns v and colors the edit 255. This
        /// frame always passes v = 0 and min = 0, so "0" and "-1" both yield 0 and are marked
        /// invalid.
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

        public TSeismicNCSE02Frame(Component Owner, TSRSpectrum_NCSE02 SRSpectrum_NCSE02)
                : base(Owner)
        {
            this.SRSpectrum_NCSE02 = SRSpectrum_NCSE02;
            // Starting with c_none makes the first LoadData fill every edit.
            Focused = EComponent.c_none;
            LoadData();
        }
    }
}
