/*
 * A frame that edits the inputs of a TSRSpectrum_NPR9998 object: ground acceleration, Kag, three
 * behavior factors and the soil condition. It also shows TB, TC, TBv and TCv, which this code only
 * writes from the object. Each change handler reacts only while its own box has focus. It records
 * which box is being typed in and calls ModifyParameters. ModifyParameters parses the boxes and
 * writes the values into the object. If the ground acceleration and consequence class boxes are
 * both white, it raises OnDataChanged and reloads the boxes through LoadData. LoadData skips the
 * recorded box, so the user's typing is not overwritten, and it holds AllowEvents false so its own
 * text writes do not re-enter ModifyParameters.
 */
using System;
using System.ComponentModel;
using Language;
using Galretia;
using Galretia.Units;
using Diamonds;
using Borland.Delphi;
using Borland.Vcl.Units;
using Borland.Vcl;

namespace Frm_SeismicNPR9998
{
    [TUnitName("Frm_SeismicNPR9998")]
    public partial class TSeismicNPR9998Frame : TFrame
    {
        public TLabel lblGroundAcc;
        public TLabel lblTB;
        public TLabel Label19;
        public TLabel Label20;
        public TEdit eGroundAcceleration;
        public TLabel Label55;
        public TLabel lblConsequenceClass;
        public TLabel Label2;
        public TLabel Label3;
        public TLabel Label4;
        public TEdit eConsequenceClass;
        public Language.TTaalbox Taalbox;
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
        public TRadioGroup RadioGroup1;
        public TBevel Bevel1;
        public TLabel lblGroundParemeters;
        public TLabel lblHorizontal;
        public TLabel lblVertical;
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

        /// <summary>
        /// The spectrum object passed to the constructor; every value shown or edited is read from
        /// or written to it.
        /// </summary>
        internal TSRSpectrum_NPR9998 SRSpectrum_NPR9998;
        /// <summary>
        /// Stays false (the bool default) until the constructor's first LoadData finishes, and is
        /// false again during every LoadData.
        /// </summary>
        internal bool AllowEvents;
        internal enum EComponent:byte
        {
            none,
            agr,
            kag,
            qu,
            qv,
            qw,
            TBh,
            TCh,
            TCv,
            TBv
        }
        /// <summary>
        /// Set by a change handler just before ModifyParameters runs. LoadData leaves that box
        /// untouched and then resets this to none.
        /// </summary>
        internal EComponent Focused;

        public Frm_CustomFunction.TOnDataChanged OnDataChanged;
        public Frm_CustomFunction.TOnInputCheck OnInputCheck;
 

        /// <summary>
        /// The Focused check means only user typing counts, not text written by LoadData. With the
        /// second soil option (ItemIndex 1), a value of 1.962 or more is marked red.
        /// </summary>
        public void eGroundAccelerationChange(object Sender)
        {
            if (this.eGroundAcceleration.Focused())
            {
                // Because of short-circuit evaluation, ExtractValue, and the color it sets, runs
                // here only when ItemIndex is 1.
                if ((this.RadioGroup1.ItemIndex == 1) &&
                    ((ExtractValue(ref this.eGroundAcceleration) >= 1.962) ))
                {
                    this.eGroundAcceleration.Color = Graphics.clRed;
                }
                else
                {
                    this.eGroundAcceleration.Color = Graphics.clWhite;
                }
                this.Focused = EComponent.agr;
                this.ModifyParameters();
            }
        }

        public void eConsequenceClassChange(object Sender)
        {
            if (this.eConsequenceClass.Focused())
            {
                this.Focused = EComponent.kag;
                this.ModifyParameters();
            }
        }
		
		public void eBehaviorFactorsUChange(object Sender)
        {
            if (this.eBehaviorFactorsU.Focused())
            {
                this.Focused = EComponent.qu;
                this.ModifyParameters();
            }			
        }		

		public void eBehaviorFactorsVChange(object Sender)
        {
            if (this.eBehaviorFactorsV.Focused())
            {
                this.Focused = EComponent.qv;
                this.ModifyParameters();
            }			
        }		
		public void eBehaviorFactorsWChange(object Sender)
        {
            if (this.eBehaviorFactorsW.Focused())
            {
                this.Focused = EComponent.qw;
                this.ModifyParameters();
            }
			
        }
		/// <summary>
		/// Does not set Focused, so the reload that may follow rewrites boxes based on whatever
		/// Focused already holds.
		/// </summary>
		public void cbLayersVsAbove200Click(object Sender)
        {
            this.ModifyParameters();			
        }

        /// <summary>
        /// When the ground acceleration is over the limit for soil option two, the object is not
        /// updated at all. If setting ItemIndex in LoadData raises this event, AllowEvents keeps
        /// ModifyParameters from acting.
        /// </summary>
        public void RadioGroup1Click(object Sender)
        {
            if ((this.RadioGroup1.ItemIndex == 1) &&
                ((ExtractValue(ref this.eGroundAcceleration) >= 1.962) ))
            {
                this.eGroundAcceleration.Color = Graphics.clRed;
            }
            else
            {
                this.eGroundAcceleration.Color = Graphics.clWhite;
                this.ModifyParameters();
            }
        }

        internal void LoadData()
        {
            this.AllowEvents = false;
            if (this.Focused != EComponent.agr)
            {
                // Values are shown with three decimals; for example, 0.15 appears as "0.150".
                this.eGroundAcceleration.Text = SysUtils.Format("%.3f", new object[] { this.SRSpectrum_NPR9998.GroundAccelerationRef });
            }
            if (this.Focused != EComponent.kag)
            {
                this.eConsequenceClass.Text = SysUtils.Format("%.3f", new object[] { this.SRSpectrum_NPR9998.Kag });
            }
            doublexyz BehaviorFactors = this.SRSpectrum_NPR9998.BehaviorFactors;
            if (this.Focused != EComponent.qu)
            {
                this.eBehaviorFactorsU.Text = SysUtils.Format("%.3f", new object[] { BehaviorFactors.x });
            }
            if (this.Focused != EComponent.qv)
            {
                this.eBehaviorFactorsV.Text = SysUtils.Format("%.3f", new object[] { BehaviorFactors.y });
            }
            if (this.Focused != EComponent.qw)
            {
                this.eBehaviorFactorsW.Text = SysUtils.Format("%.3f", new object[] { BehaviorFactors.z });
            }
            // SoilConditions counts from 1 while the radio index counts from 0, so SoilConditions
            // 2 selects item 1.
            this.RadioGroup1.ItemIndex = this.SRSpectrum_NPR9998.SoilConditions - 1;
            if (this.Focused != EComponent.TBh)
            {
                this.eTBH.Text = SysUtils.Format("%.3f", new object[] { this.SRSpectrum_NPR9998.TB });
            }
            if (this.Focused != EComponent.TCh)
            {
                this.eTCH.Text = SysUtils.Format("%.3f", new object[] { this.SRSpectrum_NPR9998.TC });
            }
            if (this.Focused != EComponent.TBv)
            {
                this.eTBV.Text = SysUtils.Format("%.3f", new object[] { this.SRSpectrum_NPR9998.TBv });
            }
            if (this.Focused != EComponent.TCv)
            {
                this.eTCV.Text = SysUtils.Format("%.3f", new object[] { this.SRSpectrum_NPR9998.TCv });
            }                      
            this.Focused = EComponent.none;
            this.SetUp();
            this.AllowEvents = true;
        }

        internal void ModifyParameters()
        {
            if (this.AllowEvents)
            {
            // Text that cannot be parsed, or any value below 0.001, reaches the object as 1.0, and
            // that box turns red; for example, "abc" becomes 1.0.
            this.SRSpectrum_NPR9998.GroundAccelerationRef = ExtractValue(ref this.eGroundAcceleration);
            // ExtractValue has just set the box white for any parsed value. This check puts red
            // back for the soil option two limit, so that CheckColors sees it.
            if ((this.RadioGroup1.ItemIndex == 1) &&
                    (ExtractValue(ref this.eGroundAcceleration) >= 1.962))
                {
                    this.eGroundAcceleration.Color = Graphics.clRed;
                }
                this.SRSpectrum_NPR9998.Kag = ExtractValue(ref this.eConsequenceClass);

                doublexyz BehaviorFactors = new doublexyz();
                BehaviorFactors.x= ExtractValue(ref this.eBehaviorFactorsU);
                BehaviorFactors.y = ExtractValue(ref this.eBehaviorFactorsV);
                BehaviorFactors.z = ExtractValue(ref this.eBehaviorFactorsW);
                this.SRSpectrum_NPR9998.BehaviorFactors = BehaviorFactors;
                // Converts the 0-based radio index back to the 1-based SoilConditions.
                this.SRSpectrum_NPR9998.SoilConditions = this.RadioGroup1.ItemIndex + 1;
                // Only the ground acceleration and consequence class colors decide whether the
                // change is accepted. A red behavior factor box does not block OnDataChanged.
                if (this.CheckColors())
                {
                    if (OnDataChanged!=null)
                    { 
                        OnDataChanged();                                                
                    }
                    // The reload shows the values as the object now holds them and keeps the box
                    // currently being typed in as it is.
                    LoadData();
                }
            }
        }        

        internal void SetUp()
        {
            
        }

        /// <summary>
        /// Returns true only when both checked boxes are white. OnInputCheck, when assigned,
        /// receives that same result.
        /// </summary>
        internal bool CheckColors()
        {
            bool Result = true;
            if (((Result) && (this.eGroundAcceleration.Color == Graphics.clWhite)))
            {
                Result = true;
            }
            else
            {
                Result = false;
            }
            if ((Result) && (this.eConsequenceClass.Color == Graphics.clWhite))
            {
                Result = true;
            }
            else
            {
                Result = false;
            }
            if (OnInputCheck!=null)
            {
                this.OnInputCheck(Result);           
            }

            return Result;
        }

        /// <summary>
        /// Parses the box text. Text that does not parse, a value below min, or an exception all
        /// return v and turn the box red; a valid value turns it white. With the defaults, "0.0005"
        /// gives 1.0 in red and "0.2" gives 0.2 in white. The ref parameter is never reassigned.
        /// </summary>
        internal double ExtractValue(ref TEdit e , double v = 1.0,
            double min = 0.001)
        {
            double result = 0.0;
            try
            {
                if (GeneralTools.IsDouble(e.Text, true))
                {
                    result = GeneralTools.StringToFloat(e.Text);
                    if (result >= min)
                    {
                        e.Color = Graphics.clWhite;
                    }
                    else
                    {
                        result = v;
                        e.Color = Graphics.clRed;
                    }
                }
                else
                {
                    result = v;
                    e.Color = Graphics.clRed;
                }
                
            }
            catch (Exception)
            {
                result = v;
                e.Color = Graphics.clRed;
            }            
            return result;
        }

        /// <summary>
        /// Stores the object, then fills every box from it. Focused is none, so no box is skipped,
        /// and AllowEvents becomes true only at the end of LoadData.
        /// </summary>
        public TSeismicNPR9998Frame(Component Owner,TSRSpectrum_NPR9998 SRSpectrum_NPR9998):base(Owner)
        {
            this.SRSpectrum_NPR9998 = SRSpectrum_NPR9998;
            this.Focused = EComponent.none;
            this.LoadData();
        }

    }
}
