namespace Frm_SeismicSI413
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;

    using Diamonds;

    [TUnitName("Frm_SeismicSI413")]
    public partial class TSeismicSI413Frame : TFrame
    {
        public Borland.Vcl.TEdit eZ;
        public Borland.Vcl.TLabel Label5;
        public Borland.Vcl.TLabel lblZ;
        public Borland.Vcl.TLabel Label1;
        public Borland.Vcl.TLabel lblSoilType;
        public Borland.Vcl.TComboBox cbSoilType;
        public Borland.Vcl.TLabel lblStructureType;
        public Borland.Vcl.TComboBox cbStructureType;
        public Borland.Vcl.TEdit eK;
        public Borland.Vcl.TLabel Label2;
        public Borland.Vcl.TLabel lblI;
        public Borland.Vcl.TLabel lblS;
        public Language.TTaalbox Taalbox;
        public Borland.Vcl.TLabel lblK;
        internal TSRSpectrum_SI413 SRSpectrum_SI413;
        internal bool Made;
        /// <summary>
        /// Marks the edit being typed in; LoadData never resets it, so an edit stays skipped until
        /// the other edit takes focus.
        /// </summary>
        internal EComponent Focused;
        public Frm_CustomFunction.TOnDataChanged OnDataChanged;
        public Frm_CustomFunction.TOnInputCheck OnInputCheck;
        public void eZChange(Object Sender)
        {
            // Only a change made while eZ has focus counts as input, so LoadData writing eZ's text
            // does not start another update.
            if ((eZ.Focused()))
            {
                Focused = EComponent.c_eZ;
                ModifyParameters();
            }
            ;
            return;
        }

        public void eKChange(Object Sender)
        {
            if ((eK.Focused()))
            {
                Focused = EComponent.c_eK;
                ModifyParameters();
            }
            ;
            return;
        }

        public void cbSoilTypeChange(Object Sender)
        {
            // Combo changes leave Focused as it was, so the edit typed in most recently is still
            // skipped on the following reload.
            ModifyParameters();
        }

        public void cbStructureTypeChange(Object Sender)
        {
            ModifyParameters();
        }

        internal void LoadData()
        {
            // The edit being typed in is not rewritten, so FloatToStr output never replaces a
            // partial entry.
            if (Focused != EComponent.c_eZ)
            {
                eZ.Text = SysUtils.FloatToStr(SRSpectrum_SI413.Z);
            }
            ;
            if (Focused != EComponent.c_eK)
            {
                eK.Text = SysUtils.FloatToStr(SRSpectrum_SI413.K);
            }
            ;
            // The enum goes through SByte to become the index, so enum ordinals must follow the
            // order of the combo items.
            cbSoilType.ItemIndex = (Int32) (SByte) ((Int32) SRSpectrum_SI413.SoilType);
            cbStructureType.ItemIndex = (Int32) (SByte) ((Int32) SRSpectrum_SI413.StructureType);
            lblI.Caption = String.Concat("I: ", SysUtils.FloatToStr(SRSpectrum_SI413.I));
            lblS.Caption = String.Concat("S: ", SysUtils.FloatToStr(SRSpectrum_SI413.S));
            return;
        }

        internal void ModifyParameters()
        {
            // Both values use fallback 0 and minimum 0: a non-positive number or unparsable text
            // stores 0 and colors the edit 255, before CheckColors decides whether to notify
            // anyone.
            SRSpectrum_SI413.Z = ExtractValue(ref eZ, 0, 0);
            SRSpectrum_SI413.K = ExtractValue(ref eK, 0, 0);
            // The index passes through Byte, so in an unchecked context -1 (no selection) becomes
            // enum value 255.
            SRSpectrum_SI413.SoilType = (SI413SoilType) ((Int32) ((Byte) cbSoilType.ItemIndex));
            SRSpectrum_SI413.StructureType = (SI413StructureType) ((Int32) ((Byte) cbStructureType.ItemIndex));
            if ((CheckColors()))
            {
                if ((OnDataChanged != null))
                {
                    OnDataChanged();
                }
                ;
                LoadData();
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
            // The !Result test keeps a failure sticky, so the result is true only when both eZ and
            // eK carry 16777215; it is also sent to OnInputCheck.
            if (!(Result) || (Int32) eZ.Color != 16777215)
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
            if ((OnInputCheck != null))
            {
                OnInputCheck(Result);
            }
            ;
            return Result;
        }

        /// <summary>
        /// Returns the number in e.Text only if it is strictly above min, coloring the edit
        /// 16777215. Otherwise, or when parsing throws, it returns v and colors the edit 255.
        /// Example: with v = 0 and min = 0, "0.4" gives 0.4 but "0" gives 0 and marks the edit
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

        public TSeismicSI413Frame(Component Owner, TSRSpectrum_SI413 SRSpectrum_SI413)
                : base(Owner)
        {
            this.SRSpectrum_SI413 = SRSpectrum_SI413;
            Focused = EComponent.c_none;
            LoadData();
        }
    }
}
