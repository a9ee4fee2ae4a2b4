/*
 * Binds a set of edit boxes to the fields of a TSRSpectrum_NPR9998_2018 object and keeps the two
 * in step. When the user types in a focused edit, its change handler records which field is being
 * edited and calls ModifyParameters. ModifyParameters parses every edit with ExtractValue and
 * writes all values into the spectrum object; if CheckColors passes, it raises OnDataChanged and
 * calls LoadData. LoadData writes the spectrum values back into every edit except the one being
 * typed in, with AllowEvents cleared so that rewriting the text cannot re-enter ModifyParameters.
 * A TCustomFunctionFrame placed on the second tab shows the spectrum's Spectrum_W function, and
 * SetUp sizes this frame around it.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia;
using Galretia.Units;
using Diamonds;
using Language;
using Frm_CustomFunction;

namespace Frm_SeismicNPR9998_2018
{
    [Borland.Delphi.TUnitNameAttribute("Frm_SeismicNPR9998_2018")]
    public partial class TSeismicNPR9998_2018Frame : TFrame
    {
        public TLabel lblGroundAcc;
        public TLabel lblTB;
        public TLabel Label19;
        public TLabel Label20;
        public TEdit eGroundAcceleration;
        public TLabel Label55;
        public TLabel lblImportance;
        public TLabel Label2;
        public TLabel Label3;
        public TLabel Label4;
        public TEdit eImportance;
        public TTaalbox Taalbox;
        public TLabel lblBehaviorFactors;
        public TLabel Label5;
        public TLabel Label23;
        public TLabel Label24;
        public TLabel Label25;
        public TLabel Label26;
        public TLabel Label27;
        public TLabel Label28;
        public TLabel Label29;
        public TLabel Label30;
        public TEdit eBehaviorFactorsU;
        public TEdit eBehaviorFactorsV;
        public TEdit eBehaviorFactorsW;
        public TLabel lblGroundParemeters;
        public TLabel Label32;
        public TLabel Label34;
        public TLabel Label35;
        public TLabel Label31;
        public TLabel Label33;
        public TLabel Label36;
        public TEdit eTCV;
        public TEdit eTBV;
        public TLabel Label43;
        public TLabel Label44;
        public TLabel Label41;
        public TLabel Label40;
        public TEdit eTBH;
        public TLabel Label12;
        public TLabel Label11;
        public TLabel Label10;
        public TLabel Label13;
        public TLabel Label14;
        public TLabel Label15;
        public TEdit eTCH;
        public TLabel Label1;
        public TLabel Label6;
        public TLabel Label7;
        public TLabel Label8;
        public TEdit eTDV;
        public TLabel Label9;
        public TEdit eTDH;
        public TLabel Label16;
        public TLabel Label17;
        public TLabel Label18;
        public TLabel Label21;
        public TLabel Label22;
        public TLabel Label37;
        public TLabel Label38;
        public TEdit eGroundAccelerationV;
        public TLabel Label39;
        public TEdit eP;
        public TPanel Panel1;
        public TPageControl PageControl1;
        public TTabSheet TabSheet1;
        public TTabSheet TabSheet2;
        /// <summary>
        /// Spectrum object that every edit reads from and writes to; it is given to the constructor
        /// and held for the frame's lifetime.
        /// </summary>
        internal TSRSpectrum_NPR9998_2018 SRSpectrum_NPR9998_2018;
        /// <summary>
        /// False until the constructor's first LoadData finishes, and false again while any
        /// LoadData rewrites the edits. ModifyParameters does nothing while it is false, so
        /// programmatic text changes cannot write half-updated values back into the spectrum.
        /// </summary>
        internal bool AllowEvents;
        /// <summary>
        /// Names the field the user is currently typing in, so LoadData skips overwriting it. For
        /// example, typing 0.1 into eP sets p here, and LoadData then leaves eP as typed while
        /// reformatting the rest to three decimals. LoadData resets it to none.
        /// </summary>
        internal EComponent Focused;
        internal TCustomFunctionFrame _CustomFunctionFrame;
        /// <summary>
        /// Raised by ModifyParameters after the spectrum has been updated and CheckColors passed,
        /// before LoadData refreshes the edits.
        /// </summary>
        public TOnDataChanged OnDataChanged;
        /// <summary>
        /// Receives the result of every CheckColors call, so the owner can react to valid or
        /// invalid input.
        /// </summary>
        public TOnInputCheck OnInputCheck;

        /// <summary>
        /// Acts only while the edit has focus, so text set by LoadData does not trigger it.
        /// ExtractValue already colors the box and returns the fallback 1 for text below 0.001 or
        /// not a number. ModifyParameters then parses all edits again and recolors them.
        /// </summary>
        public void eGroundAccelerationChange(System.Object Sender)
        {
            if (eGroundAcceleration.Focused()) {
                if (ExtractValue(ref eGroundAcceleration) <= 0) {
                    eGroundAcceleration.Color = TColor.clRed;
                } else {
                    eGroundAcceleration.Color = TColor.clWhite;
                    Focused = EComponent.agS;
                    ModifyParameters();
                }
            }
        }

        /// <summary>
        /// Importance has no range test of its own here; the ExtractValue call inside
        /// ModifyParameters colors it, and CheckColors blocks the update if it ends up red.
        /// </summary>
        public void eImportanceChange(System.Object Sender)
        {
            if (eImportance.Focused()) {
                Focused = EComponent.importance;
                ModifyParameters();
            }
        }

        /// <summary>
        /// The three behavior factor edits feed the x, y and z parts of one doublexyz, which
        /// ModifyParameters builds afresh and assigns as a whole.
        /// </summary>
        public void eBehaviorFactorsUChange(System.Object Sender)
        {
            if (eBehaviorFactorsU.Focused()) {
                Focused = EComponent.qu;
                ModifyParameters();
            }
        }

        public void eBehaviorFactorsVChange(System.Object Sender)
        {
            if (eBehaviorFactorsV.Focused()) {
                Focused = EComponent.qv;
                ModifyParameters();
            }
        }

        public void eBehaviorFactorsWChange(System.Object Sender)
        {
            if (eBehaviorFactorsW.Focused()) {
                Focused = EComponent.qw;
                ModifyParameters();
            }
        }

        /// <summary>
        /// Runs with no focus test and sets no Focused value, so it relies on whatever Focused
        /// already holds, normally none after the last LoadData.
        /// </summary>
        public void cbLayersVsAbove200Click(System.Object Sender)
        {
            ModifyParameters();
        }

        /// <summary>
        /// Same pattern as eGroundAccelerationChange, applied to the vertical ground acceleration.
        /// </summary>
        public void eGroundAccelerationVChange(System.Object Sender)
        {
            if (eGroundAccelerationV.Focused()) {
                if (ExtractValue(ref eGroundAccelerationV) <= 0) {
                    eGroundAccelerationV.Color = TColor.clRed;
                } else {
                    eGroundAccelerationV.Color = TColor.clWhite;
                    Focused = EComponent.agSv;
                    ModifyParameters();
                }
            }
        }

        public void ePChange(System.Object Sender)
        {
            if (eP.Focused()) {
                if (ExtractValue(ref eP) <= 0) {
                    eP.Color = TColor.clRed;
                } else {
                    eP.Color = TColor.clWhite;
                    Focused = EComponent.p;
                    ModifyParameters();
                }
            }
        }

        /// <summary>
        /// The horizontal TB, TC and TD edits follow the same pattern; each marks its own field so
        /// that LoadData keeps the user's text.
        /// </summary>
        public void eTBHChange(System.Object Sender)
        {
            if (eTBH.Focused()) {
                if (ExtractValue(ref eTBH) <= 0) {
                    eTBH.Color = TColor.clRed;
                } else {
                    eTBH.Color = TColor.clWhite;
                    Focused = EComponent.TBh;
                    ModifyParameters();
                }
            }
        }

        public void eTCHChange(System.Object Sender)
        {
            if (eTCH.Focused()) {
                if (ExtractValue(ref eTCH) <= 0) {
                    eTCH.Color = TColor.clRed;
                } else {
                    eTCH.Color = TColor.clWhite;
                    Focused = EComponent.TCh;
                    ModifyParameters();
                }
            }
        }

        public void eTDHChange(System.Object Sender)
        {
            if (eTDH.Focused()) {
                if (ExtractValue(ref eTDH) <= 0) {
                    eTDH.Color = TColor.clRed;
                } else {
                    eTDH.Color = TColor.clWhite;
                    Focused = EComponent.TDh;
                    ModifyParameters();
                }
            }
        }

        /// <summary>
        /// Copies the spectrum's values into the edits as text with three decimals, so 0.15 becomes
        /// 0.150. RefreshData runs first so the custom function frame shows the current function.
        /// Any edit named by Focused is skipped; after one pass Focused is cleared, so the next
        /// LoadData rewrites all edits. AllowEvents stays false until the end, and SetUp runs last
        /// because the layout depends on the custom frame's height.
        /// </summary>
        internal void LoadData()
        {
            AllowEvents = false;
            _CustomFunctionFrame.RefreshData();
            if (Focused != EComponent.agS) {
                eGroundAcceleration.Text = SysUtils.Format("%.3f", new object[] { SRSpectrum_NPR9998_2018.agS });
            }
            if (Focused != EComponent.agSv) {
                eGroundAccelerationV.Text = SysUtils.Format("%.3f", new object[] { SRSpectrum_NPR9998_2018.agSvert });
            }
            if (Focused != EComponent.p) {
                eP.Text = SysUtils.Format("%.3f", new object[] { SRSpectrum_NPR9998_2018.p });
            }
            if (Focused != EComponent.importance) {
                eImportance.Text = SysUtils.Format("%.3f", new object[] { SRSpectrum_NPR9998_2018.Importance });
            }
            // BehaviorFactors is read once into a local, and its x, y and z parts fill the three
            // edits.
            doublexyz behaviorfactors = SRSpectrum_NPR9998_2018.BehaviorFactors;
            if (Focused != EComponent.qu) {
                eBehaviorFactorsU.Text = SysUtils.Format("%.3f", new object[] { behaviorfactors.x });
            }
            if (Focused != EComponent.qv) {
                eBehaviorFactorsV.Text = SysUtils.Format("%.3f", new object[] { behaviorfactors.y });
            }
            if (Focused != EComponent.qw) {
                eBehaviorFactorsW.Text = SysUtils.Format("%.3f", new object[] { behaviorfactors.z });
            }
            if (Focused != EComponent.TBh) {
                eTBH.Text = SysUtils.Format("%.3f", new object[] { SRSpectrum_NPR9998_2018.TB });
            }
            if (Focused != EComponent.TCh) {
                eTCH.Text = SysUtils.Format("%.3f", new object[] { SRSpectrum_NPR9998_2018.TC });
            }
            if (Focused != EComponent.TDh) {
                eTDH.Text = SysUtils.Format("%.3f", new object[] { SRSpectrum_NPR9998_2018.TD });
            }
            if (Focused != EComponent.TBv) {
                eTBV.Text = SysUtils.Format("%.3f", new object[] { SRSpectrum_NPR9998_2018.TBv });
            }
            if (Focused != EComponent.TCv) {
                eTCV.Text = SysUtils.Format("%.3f", new object[] { SRSpectrum_NPR9998_2018.TCv });
            }
            if (Focused != EComponent.TDv) {
                eTDV.Text = SysUtils.Format("%.3f", new object[] { SRSpectrum_NPR9998_2018.TDv });
            }
            Focused = EComponent.none;
            SetUp();
            AllowEvents = true;
        }

        /// <summary>
        /// Writes every edit's parsed value into the spectrum, including fields not being edited,
        /// so each call replaces the whole parameter set. Values are assigned before CheckColors
        /// runs, so an unreadable field leaves ExtractValue's fallback 1 in the spectrum even when
        /// the update is not announced.
        /// </summary>
        internal void ModifyParameters()
        {
            if (AllowEvents) {
                SRSpectrum_NPR9998_2018.agS = ExtractValue(ref eGroundAcceleration);
                if (ExtractValue(ref eGroundAcceleration) <= 0) {
                    eGroundAcceleration.Color = TColor.clRed;
                }
                SRSpectrum_NPR9998_2018.agSvert = ExtractValue(ref eGroundAccelerationV);
                if (ExtractValue(ref eGroundAccelerationV) <= 0) {
                    eGroundAccelerationV.Color = TColor.clRed;
                }
                SRSpectrum_NPR9998_2018.Importance = ExtractValue(ref eImportance);
                SRSpectrum_NPR9998_2018.p = ExtractValue(ref eP);
                SRSpectrum_NPR9998_2018.TB = ExtractValue(ref eTBH);
                SRSpectrum_NPR9998_2018.TC = ExtractValue(ref eTCH);
                SRSpectrum_NPR9998_2018.TD = ExtractValue(ref eTDH);
                SRSpectrum_NPR9998_2018.TBv = ExtractValue(ref eTBV);
                SRSpectrum_NPR9998_2018.TCv = ExtractValue(ref eTCV);
                SRSpectrum_NPR9998_2018.TDv = ExtractValue(ref eTDV);
                doublexyz tempVar = new doublexyz();
                tempVar.x = ExtractValue(ref eBehaviorFactorsU);
                tempVar.y = ExtractValue(ref eBehaviorFactorsV);
                tempVar.z = ExtractValue(ref eBehaviorFactorsW);
                SRSpectrum_NPR9998_2018.BehaviorFactors = tempVar;
                // Passes only when ground acceleration and importance are valid: listeners are
                // told, then LoadData reformats the edits and re-enables events. If the check
                // fails, LoadData is skipped, so red edits keep the user's text and Focused keeps
                // its value.
                if (CheckColors()) {
                    if (OnDataChanged != null) {
                        OnDataChanged();
                    }
                    LoadData();
                }
            }
        }

        /// <summary>
        /// Stacks the page control below a 24-pixel top gap, with 30 extra for the tabs, places the
        /// panel under it, then sizes the frame to fit. For example, a custom frame 200 high gives
        /// PageControl1 a height of 230, sets Panel1.Top to 254 and makes the frame's height 254
        /// plus Panel1.Height.
        /// </summary>
        internal void SetUp()
        {
            PageControl1.Top = 24;
            PageControl1.Height = _CustomFunctionFrame.Height + 30;
            Panel1.Top = PageControl1.Top + PageControl1.Height;
            Height = Panel1.Top + Panel1.Height;
        }

        /// <summary>
        /// Considers only ground acceleration and importance, and both must be white; a red
        /// importance box yields false whatever the other edits show. The result is also passed to
        /// OnInputCheck.
        /// </summary>
        internal bool CheckColors()
        {
            Boolean Result = true;
            if (Result && eGroundAcceleration.Color == TColor.clWhite) {
                Result = true;
            } else {
                Result = false;
            }
            if (Result && eImportance.Color == TColor.clWhite) {
                Result = true;
            } else {
                Result = false;
            }
            if (OnInputCheck != null) {
                OnInputCheck(Result);
            }
            return Result;
        }

        /// <summary>
        /// Parses the edit's text and colors the box white when the value is at least min, or red
        /// otherwise. Text that is not a number, is below min or throws while parsing returns v
        /// instead. With the defaults, 0 and abc both return 1 and turn the box red, so the result
        /// is never below 0.001.
        /// </summary>
        internal double ExtractValue(ref TEdit e, double v = 1, double min = 0.001)
        {
            double Result = default(double);
            try {
                if (GeneralTools.IsDouble(e.Text, true)) {
                    Result = GeneralTools.StringToFloat(e.Text);
                    if (Result >= min) {
                        e.Color = TColor.clWhite;
                    } else {
                        Result = v;
                        e.Color = TColor.clRed;
                    }
                } else {
                    Result = v;
                    e.Color = TColor.clRed;
                }
            } catch (Exception) {
                Result = v;
                e.Color = TColor.clRed;
            }
            return Result;
        }

        /// <summary>
        /// TabSheet2 holds the custom function frame. When disabled, the first page is made active
        /// before the tab is hidden, so the control is not left on an invisible page.
        /// </summary>
        public void AdaptVerticalTab(bool enabled)
        {
            if (!enabled) {
                PageControl1.ActivePageIndex = 0;
            }
            TabSheet2.TabVisible = enabled;
        }

        /// <summary>
        /// The custom function frame must exist before LoadData, which calls its RefreshData. It is
        /// parented to TabSheet2 and given the spectrum's Spectrum_W function. Focused starts as
        /// none so the first LoadData fills every edit, and AllowEvents becomes true only when that
        /// call finishes.
        /// </summary>
        public TSeismicNPR9998_2018Frame(System.ComponentModel.Component Owner, TSRSpectrum_NPR9998_2018 SRSpectrum_NPR9998_2018) : base(Owner)
        {
            this.SRSpectrum_NPR9998_2018 = SRSpectrum_NPR9998_2018;
            _CustomFunctionFrame = new TCustomFunctionFrame(this);
            _CustomFunctionFrame.Parent = TabSheet2;
            _CustomFunctionFrame.TimeVariation = SRSpectrum_NPR9998_2018.Spectrum_W;
            _CustomFunctionFrame.SetButtonsNPR99982018();
            Focused = EComponent.none;
            LoadData();
        }

        /// <summary>
        /// Frees the custom function frame once; Disposed_ keeps a second call from freeing it
        /// again.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_) {
                _CustomFunctionFrame.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Hidden from the designer's property list; setting it replaces the frame reference
        /// without freeing or re-parenting the old one.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TCustomFunctionFrame CustomFunctionFrame
        {
            get { return _CustomFunctionFrame; }
            set { _CustomFunctionFrame = value; }
        }
    }
}
