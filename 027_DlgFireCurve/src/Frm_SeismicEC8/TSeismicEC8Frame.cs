/*
 * Edits the parameters of a TSRSpectrum_EC8 object through a VCL frame of combo boxes and edit
 * fields, writing every change straight back into that object. User edits and combo changes call
 * ModifyParameters, which parses each field with ExtractValue and colours it white or red.
 * CheckColors then decides whether the input is valid. Only when it is valid does the frame fire
 * OnDataChanged and call LoadData, which repaints the controls from the model. LoadData turns
 * AllowEvents off so that its own control writes do not loop back into ModifyParameters. The
 * Focused marker lets it skip the field the user is typing in.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Units;
using Language;
using Diamonds;
using Dlg_ZonesRO;
using Dlg_agrRO;
using Dlg_agrRS;
using Dlg_agrBA;
using Dlg_agrHR;
using Dlg_agrME;

using Borland.Vcl;
namespace Frm_SeismicEC8
{
	[Borland.Delphi.TUnitNameAttribute("Frm_SeismicEC8")]
	public class TSeismicEC8Frame : TFrame
	{
		public TComboBox cbGroundType;
		public TComboBox cbSpectrumType;
		public TLabel lblGroundType;
		public TLabel lblSpectrumType;
		public TLabel lblTB;
		public TLabel Label4;
		public TLabel lblDisplacementFactor;
		public TTaalbox Taalbox;
		public TLabel Label1;
		public TLabel lblGroundAcc;
		public TLabel lblBehaviorFactors;
		public TLabel lblLowerBound;
		public TComboBox cbImportanceClass;
		public TLabel lblImportanceClass;
		public TBevel Bevel1;
		public TEdit eTBH;
		public TEdit eTCH;
		public TEdit eTDH;
		public TEdit eS;
		public  TLabel lblGroundParemeters;
		public  TLabel Label10;
		public  TLabel Label11;
		public  TLabel Label12;
		public  TLabel Label13;
		public  TLabel Label14;
		public  TLabel Label15;
		public  TLabel Label16;
		public  TLabel Label17;
		public  TLabel Label18;
		public  TLabel Label19;
		public  TLabel Label20;
		public  TLabel Label2;
		public  TLabel Label21;
		public  TLabel Label22;
		public  TLabel Label5;
		public  TLabel Label23;
		public  TLabel Label24;
		public  TLabel Label25;
		public  TLabel Label26;
		public  TLabel Label27;
		public  TLabel Label28;
		public  TLabel Label29;
		public  TLabel Label30;
		public TEdit eTBV;
		public TEdit eTCV;
		public TEdit eTDV;
		public TEdit eagv;
		public  TLabel Label31;
		public  TLabel Label32;
		public  TLabel Label33;
		public  TLabel Label34;
		public  TLabel Label35;
		public  TLabel Label36;
		public  TLabel Label37;
		public  TLabel Label38;
		public  TLabel Label39;
		public  TLabel Label40;
		public  TLabel Label41;
		public  TLabel Label42;
		public  TLabel Label43;
		public  TLabel Label44;
		public  TLabel Label45;
		public  TLabel Label46;
		public  TLabel Label48;
		public  TLabel Label50;
		public  TLabel Label47;
		public  TLabel Label49;
		public  TLabel Label51;
		public  TLabel Label52;
		public  TLabel lblHorizontal;
		public  TLabel lblVertical;
		public TLabel Label55;
		public TEdit eImportanceFactor;
		public TEdit eBehaviorFactorsU;
		public TEdit eBehaviorFactorsV;
		public TEdit eBehaviorFactorsW;
		public TEdit eGroundAcceleration;
		public TEdit eLowerBoundFactor;
		public TEdit eDisplacementFactor;
		public TLabel Label3;
		public TComboBox ComboBox1;
		public TLabel lblZoneRO;
		public TComboBox cbZoneRO;
		public TSpeedButton sbMapZones;
		public TSpeedButton sbMapagr;
		/// <summary>
		/// The model object this frame reads and writes in place. It is given to the constructor
		/// and used by every method below.
		/// </summary>
		internal TSRSpectrum_EC8 SRSpectrum_EC8;
		/// <summary>
		/// Kept false while LoadData writes control text and item indexes. Those writes fire the
		/// Change handlers, and ModifyParameters ignores them while this flag is false.
		/// </summary>
		internal bool AllowEvents;
		/// <summary>
		/// Records which edit the user is typing in, so that LoadData does not overwrite it.
		/// Without this, a partial entry such as "0." would be replaced by "0.000" in the middle of
		/// typing.
		/// </summary>
		internal EComponent Focused;
		/// <summary>
		/// Raised only from ModifyParameters, after CheckColors has passed.
		/// </summary>
		public Frm_CustomFunction.TOnDataChanged OnDataChanged;
		/// <summary>
		/// Receives the result of every CheckColors call, whether it is true or false.
		/// </summary>
		public Frm_CustomFunction.TOnInputCheck OnInputCheck;
		public void mfeGroundAccelerationChange(object Sender)
		{
			// A Change event also fires when the text is set in code. Only an edit that has the
			// focus counts as user input here, and only then is it recorded in Focused and pushed
			// to the model.
			if (eGroundAcceleration.Focused())
			{
				Focused = EComponent.agr;
				ModifyParameters();
			}
		}

		/// <summary>
		/// Combo changes go straight to ModifyParameters and leave Focused unchanged, so LoadData
		/// still refreshes all edits afterwards.
		/// </summary>
		public void cbSpectrumTypeChange(object Sender)
		{
			ModifyParameters();
		}

		public void mfeBehaviorFactorsVChange(object Sender)
		{
			if (eBehaviorFactorsV.Focused())
			{
				Focused = EComponent.qv;
				ModifyParameters();
			}
		}

		public void mfeBehaviorFactorsWChange(object Sender)
		{
			if (eBehaviorFactorsW.Focused())
			{
				Focused = EComponent.qw;
				ModifyParameters();
			}
		}

		public void cbGroundTypeChange(object Sender)
		{
			ModifyParameters();
		}

		public void mfeBehaviorFactorsUChange(object Sender)
		{
			if (eBehaviorFactorsU.Focused())
			{
				Focused = EComponent.qu;
				ModifyParameters();
			}
		}

		public void mfeImportanceFactorChange(object Sender)
		{
			if (eImportanceFactor.Focused())
			{
				Focused = EComponent.gi;
				ModifyParameters();
			}
		}

		/// <summary>
		/// Each wheel notch moves the focused field by 0.025 in the wheel's direction, whatever the
		/// size of WheelDelta. ExtractValue is called with v=0 and min=0, so empty, unparsable or
		/// non-positive text counts as 0: an empty field scrolled up becomes "0.025". Writing the
		/// text fires that field's Change handler, and because the field is focused this runs
		/// ModifyParameters. Scrolling 0.010 down gives "-0.015", which the default ExtractValue
		/// check then marks red. Only these seven fields respond to the wheel.
		/// </summary>
		public void FrameMouseWheel(object Sender, TShiftState Shift, int WheelDelta, TPoint MousePos, ref bool Handled)
		{
			double a = 0.025 * System.Math.Sign(WheelDelta);
			if (eGroundAcceleration.Focused())
				eGroundAcceleration.Text = SysUtils.Format("%.3f", new object[] {ExtractValue(ref eGroundAcceleration, 0, 0) + a});
			if (eImportanceFactor.Focused())
				eImportanceFactor.Text = SysUtils.Format("%.3f", new object[] {ExtractValue(ref eImportanceFactor, 0, 0) + a});
			if (eLowerBoundFactor.Focused())
				eLowerBoundFactor.Text = SysUtils.Format("%.3f", new object[] {ExtractValue(ref eLowerBoundFactor, 0, 0) + a});
			if (eBehaviorFactorsU.Focused())
				eBehaviorFactorsU.Text = SysUtils.Format("%.3f", new object[] {ExtractValue(ref eBehaviorFactorsU, 0, 0) + a});
			if (eBehaviorFactorsV.Focused())
				eBehaviorFactorsV.Text = SysUtils.Format("%.3f", new object[] {ExtractValue(ref eBehaviorFactorsV, 0, 0) + a});
			if (eBehaviorFactorsW.Focused())
				eBehaviorFactorsW.Text = SysUtils.Format("%.3f", new object[] {ExtractValue(ref eBehaviorFactorsW, 0, 0) + a});
			if (eDisplacementFactor.Focused())
				eDisplacementFactor.Text = SysUtils.Format("%.3f", new object[] {ExtractValue(ref eDisplacementFactor, 0, 0) + a});
		}

		public void cbImportanceClassChange(object Sender)
		{
			ModifyParameters();
		}

		public void eLowerBoundFactorChange(object Sender)
		{
			if (eLowerBoundFactor.Focused())
			{
				Focused = EComponent.beta;
				ModifyParameters();
			}
		}

		public void eDisplacementFactorChange(object Sender)
		{
			if (eDisplacementFactor.Focused())
			{
				Focused = EComponent.qd;
				ModifyParameters();
			}
		}

		public void eTBHChange(object Sender)
		{
			if (eTBH.Focused())
			{
				Focused = EComponent.TBh;
				ModifyParameters();
			}
		}

		public void eTCHChange(object Sender)
		{
			if (eTCH.Focused())
			{
				Focused = EComponent.TCh;
				ModifyParameters();
			}
		}

		public void eTDHChange(object Sender)
		{
			if (eTDH.Focused())
			{
				Focused = EComponent.TDh;
				ModifyParameters();
			}
		}

		public void eSChange(object Sender)
		{
			if (eS.Focused())
			{
				Focused = EComponent.Sh;
				ModifyParameters();
			}
		}

		public void eTBVChange(object Sender)
		{
			if (eTBV.Focused())
			{
				Focused = EComponent.TBv;
				ModifyParameters();
			}
		}

		public void eTCVChange(object Sender)
		{
			if (eTCV.Focused())
			{
				Focused = EComponent.TCv;
				ModifyParameters();
			}
		}

		public void eTDVChange(object Sender)
		{
			if (eTDV.Focused())
			{
				Focused = EComponent.TDv;
				ModifyParameters();
			}
		}

		public void eagvChange(object Sender)
		{
			if (eagv.Focused())
			{
				Focused = EComponent.avgRto;
				ModifyParameters();
			}
		}

		public void cbZoneROChange(object Sender)
		{
			ModifyParameters();
		}

		/// <summary>
		/// Active only when NADEN is 4. Zone 1 to 3 from the dialog maps to item index 0 to 2, and
		/// any other value is ignored. ModifyParameters is called directly to push the choice into
		/// FR_Zone.
		/// </summary>
		public void sbMapZonesClick(object Sender)
		{
			if (SRSpectrum_EC8.NADEN == 4)
			{
				TZonesROForm ZonesRO = new TZonesROForm(Borland.Vcl.Units.Forms.Application);
				if (ZonesRO.ShowModal() == 1 && ZonesRO.getZone() > 0 && ZonesRO.getZone() < 4)
				{
					cbZoneRO.ItemIndex = ZonesRO.getZone() - 1;
					ModifyParameters();
				}
				ZonesRO.Free();
			}
		}

		/// <summary>
		/// NADEN 4 to 8 each open their own dialog, and any other value does nothing. Only a
		/// positive value is accepted.
		/// </summary>
		public void sbMapagrClick(object Sender)
		{
			if (SRSpectrum_EC8.NADEN == 4)
			{
				TAgrROForm agrRO = new TAgrROForm(Borland.Vcl.Units.Forms.Application);
				if (agrRO.ShowModal() == 1 && agrRO.getagr() > 0)
				{
					// eGroundAcceleration is enabled only when NADEN is 0 (see LoadData), so it
					// cannot hold the focus here. Its Change handler would therefore ignore this
					// write, which is why ModifyParameters is called explicitly. FloatToStr leaves
					// the number unformatted. A successful update then reloads the field with
					// three decimals, because Focused is not agr.
					eGroundAcceleration.Text = SysUtils.FloatToStr(agrRO.getagr());
					ModifyParameters();
				}
				agrRO.Free();
			}
			else if (SRSpectrum_EC8.NADEN == 5)
			{
				TAgrRSForm agrRS = new TAgrRSForm(Borland.Vcl.Units.Forms.Application);
				if (agrRS.ShowModal() == 1 && agrRS.getAgr() > 0)
				{
					eGroundAcceleration.Text = SysUtils.FloatToStr(agrRS.getAgr());
					ModifyParameters();
				}
				agrRS.Free();
			}
			else if (SRSpectrum_EC8.NADEN == 6)
			{
				TAgrBAForm agrBA = new TAgrBAForm(Borland.Vcl.Units.Forms.Application);
				if (agrBA.ShowModal() == 1 && agrBA.getAgr() > 0)
				{
					eGroundAcceleration.Text = SysUtils.FloatToStr(agrBA.getAgr());
					ModifyParameters();
				}
				agrBA.Free();
			}
			else if (SRSpectrum_EC8.NADEN == 7)
			{
				TAgrHRForm agrHR = new TAgrHRForm(Borland.Vcl.Units.Forms.Application);
				if (agrHR.ShowModal() == 1 && agrHR.getAgr() > 0)
				{
					eGroundAcceleration.Text = SysUtils.FloatToStr(agrHR.getAgr());
					ModifyParameters();
				}
				agrHR.Free();
			}
			else if (SRSpectrum_EC8.NADEN == 8)
			{
				TAgrMEForm agrME = new TAgrMEForm(Borland.Vcl.Units.Forms.Application);
				if (agrME.ShowModal() == 1 && agrME.getAgr() > 0)
				{
					eGroundAcceleration.Text = SysUtils.FloatToStr(agrME.getAgr());
					ModifyParameters();
				}
				agrME.Free();
			}
		}

		/// <summary>
		/// Repopulates every control from the model and reapplies the enable and visibility rules.
		/// AllowEvents stays false from the start until the very end, so none of these writes reach
		/// ModifyParameters.
		/// </summary>
		internal void LoadData()
		{
			AllowEvents = false;
			cbSpectrumType.Clear();
			cbSpectrumType.Items.Add("I");
			// The second entry reads "III" for NADEN 5 and "II" otherwise. ModifyParameters maps
			// index 1 back to IInelastic for NADEN 5.
			if (SRSpectrum_EC8.NADEN == 5)
				cbSpectrumType.Items.Add("III");
			else
				cbSpectrumType.Items.Add("II");
			// Combo indexes are the enum ordinals, so the item order must match the enum order.
			// ModifyParameters casts the index back the same way.
			cbSpectrumType.ItemIndex = (sbyte)((sbyte)SRSpectrum_EC8.SpectrumType); 
			if (SRSpectrum_EC8.NADEN == 5 && SRSpectrum_EC8.SpectrumType == EEC8SpectrumType.IInelastic)
			{
				cbSpectrumType.ItemIndex = 1;
			}
			// The lower bound label and edit are hidden exactly when the second entry means
			// IInelastic.
			lblLowerBound.Visible = !(SRSpectrum_EC8.NADEN == 5 && SRSpectrum_EC8.SpectrumType == EEC8SpectrumType.IInelastic);
			Label1.Visible = lblLowerBound.Visible;
			eLowerBoundFactor.Visible = lblLowerBound.Visible;
			cbGroundType.ItemIndex = (sbyte)((sbyte)SRSpectrum_EC8.GroundType);
			cbImportanceClass.ItemIndex = (sbyte)((sbyte)SRSpectrum_EC8.ImportanceClass);
			if (Focused != EComponent.agr)
				eGroundAcceleration.Text = SysUtils.Format("%.3f", new object[] {SRSpectrum_EC8.GroundAccelerationRef});
			// Each numeric edit is skipped if it is the one being typed in. All values are shown
			// with three decimals.
			Galretia.doublexyz v = SRSpectrum_EC8.BehaviorFactors;
			if (Focused != EComponent.qu)
				eBehaviorFactorsU.Text = SysUtils.Format("%.3f", new object[] {v.x});
			if (Focused != EComponent.qv)
				eBehaviorFactorsV.Text = SysUtils.Format("%.3f", new object[] {v.y});
			if (Focused != EComponent.qw)
				eBehaviorFactorsW.Text = SysUtils.Format("%.3f", new object[] {v.z});
			if (Focused != EComponent.qd)
				eDisplacementFactor.Text = SysUtils.Format("%.3f", new object[] {SRSpectrum_EC8.DisplacementBehaviorFactor});
			if (Focused != EComponent.gi)
				eImportanceFactor.Text = SysUtils.Format("%.3f", new object[] {SRSpectrum_EC8.ImportanceFactor});
			if (Focused != EComponent.beta)
				eLowerBoundFactor.Text = SysUtils.Format("%.3f", new object[] {SRSpectrum_EC8.LowerBoundFactor});
			// The importance factor can be edited only for class IV. ModifyParameters applies the
			// same rule after a class change.
			eImportanceFactor.Enabled = SRSpectrum_EC8.ImportanceClass == EEC8ImportanceClass.IV;
			if (Focused != EComponent.TBh)
				eTBH.Text = SysUtils.Format("%.3f", new object[] {SRSpectrum_EC8.TBh});
			if (Focused != EComponent.TCh)
				eTCH.Text = SysUtils.Format("%.3f", new object[] {SRSpectrum_EC8.TCh});
			if (Focused != EComponent.TDh)
				eTDH.Text = SysUtils.Format("%.3f", new object[] {SRSpectrum_EC8.TDh});
			if (Focused != EComponent.Sh)
				eS.Text = SysUtils.Format("%.3f", new object[] {SRSpectrum_EC8.Sh});
			if (Focused != EComponent.avgRto)
				eagv.Text = SysUtils.Format("%.3f", new object[] {SRSpectrum_EC8.agvRto});
			if (Focused != EComponent.TBv)
				eTBV.Text = SysUtils.Format("%.3f", new object[] {SRSpectrum_EC8.TBv});
			if (Focused != EComponent.TCv)
				eTCV.Text = SysUtils.Format("%.3f", new object[] {SRSpectrum_EC8.TCv});
			if (Focused != EComponent.TDv)
				eTDV.Text = SysUtils.Format("%.3f", new object[] {SRSpectrum_EC8.TDv});
			// Ground type E enables the eight custom period and ratio fields. ModifyParameters
			// reads them only in that case.
			bool IsCustom = SRSpectrum_EC8.GroundType == EEC8GroundType.E;
			// For any NADEN other than 0, the ground acceleration comes only from the sbMapagr
			// dialogs.
			eGroundAcceleration.Enabled = SRSpectrum_EC8.NADEN == 0;
			eTBH.Enabled = IsCustom;
			eTCH.Enabled = IsCustom;
			eTDH.Enabled = IsCustom;
			eS.Enabled = IsCustom;
			eagv.Enabled = IsCustom;
			eTBV.Enabled = IsCustom;
			eTCV.Enabled = IsCustom;
			eTDV.Enabled = IsCustom;
			// For NADEN 1 and 2, ComboBox1 takes the place of the spectrum type combo.
			ComboBox1.Visible = SRSpectrum_EC8.NADEN >= 1 && SRSpectrum_EC8.NADEN < 3;
			Label3.Visible = SRSpectrum_EC8.NADEN >= 1 && SRSpectrum_EC8.NADEN < 3;
			lblSpectrumType.Visible = !Label3.Visible;
			cbSpectrumType.Visible = !Label3.Visible;
			// The count checks keep this idempotent across repeated calls. For NADEN 1, four items
			// become five once. For NADEN 2, a fifth item is removed once.
			if (SRSpectrum_EC8.NADEN == 1 && ComboBox1.Items.Count == 4)
				ComboBox1.Items.Add("5");
			if (SRSpectrum_EC8.NADEN == 2 && ComboBox1.Items.Count == 5)
				ComboBox1.Items.Delete(4);
			if (SRSpectrum_EC8.NADEN >= 2 && SRSpectrum_EC8.NADEN < 4)
			{
				cbSpectrumType.ItemIndex = 1;
				cbSpectrumType.Enabled = false;
			}
			else if (SRSpectrum_EC8.NADEN == 4 && cbZoneRO.ItemIndex > 0)
			{
				cbSpectrumType.ItemIndex = 0;
				cbSpectrumType.Enabled = false;
			}
			else if (SRSpectrum_EC8.NADEN >= 7 && SRSpectrum_EC8.NADEN < 9)
			{
				SRSpectrum_EC8.SpectrumType = EEC8SpectrumType.I;
				cbSpectrumType.ItemIndex = 0;
				cbSpectrumType.Enabled = false;
			}
			else
				cbSpectrumType.Enabled = true;
			// Cleared so that the next load refreshes every field, the typed one included.
			Focused = EComponent.none;
			SetUp();
			AllowEvents = true;
		}

		internal void SetUp()
		{
		}

		/// <summary>
		/// The first seven fields must be exactly white. The eight custom fields are checked only
		/// for not being red, because ExtractValue touches them only for ground type E. Each test
		/// ANDs into Result, so a single failing field makes the whole result false.
		/// </summary>
		internal bool CheckColors()
		{
			bool Result = true;
			if (Result && eGroundAcceleration.Color == TColor.clWhite)
				Result = true;
			else
				Result = false;
			if (Result && eBehaviorFactorsU.Color == TColor.clWhite)
				Result = true;
			else
				Result = false;
			if (Result && eBehaviorFactorsV.Color == TColor.clWhite)
				Result = true;
			else
				Result = false;
			if (Result && eBehaviorFactorsW.Color == TColor.clWhite)
				Result = true;
			else
				Result = false;
			if (Result && eImportanceFactor.Color == TColor.clWhite)
				Result = true;
			else
				Result = false;
			if (Result && eDisplacementFactor.Color == TColor.clWhite)
				Result = true;
			else
				Result = false;
			if (Result && eLowerBoundFactor.Color == TColor.clWhite)
				Result = true;
			else
				Result = false;
			if (Result && eTBH.Color != TColor.clRed)
				Result = true;
			else
				Result = false;
			if (Result && eTCH.Color != TColor.clRed)
				Result = true;
			else
				Result = false;
			if (Result && eTDH.Color != TColor.clRed)
				Result = true;
			else
				Result = false;
			if (Result && eS.Color != TColor.clRed)
				Result = true;
			else
				Result = false;
			if (Result && eTBV.Color != TColor.clRed)
				Result = true;
			else
				Result = false;
			if (Result && eTCV.Color != TColor.clRed)
				Result = true;
			else
				Result = false;
			if (Result && eTDV.Color != TColor.clRed)
				Result = true;
			else
				Result = false;
			if (Result && eagv.Color != TColor.clRed)
				Result = true;
			else
				Result = false;
			if (OnInputCheck != null)
				OnInputCheck(Result);
			return Result;
		}

		/// <summary>
		/// Parses e and accepts the value only if it is strictly above min. Otherwise, or if
		/// parsing throws, it returns v and colours the field red. With the defaults, "0.001" gives
		/// 1 and red, while "0.002" is accepted. The caller still stores a fallback into the model;
		/// only the red colour stops the change from being reported.
		/// </summary>
		internal double ExtractValue(ref TEdit e, double v=1, double min=0.001)
		{
			double Result;
			try
			{
				if (Galretia.Units.GeneralTools.IsDouble(e.Text, true))
				{
					Result = Galretia.Units.GeneralTools.StringToFloat(e.Text);
					if (Result > min)
						e.Color = TColor.clWhite;
					else
					{
						Result = v;
						e.Color = TColor.clRed;
					}
				}
				else
				{
					Result = v;
					e.Color = TColor.clRed;
				}
			}
			catch (Exception)
			{
				Result = v;
				e.Color = TColor.clRed;
			}
			return Result;
		}

		/// <summary>
		/// Events become enabled only at the end of LoadData, after the first fill of the controls.
		/// </summary>
		public TSeismicEC8Frame(Component Owner, TSRSpectrum_EC8 SRSpectrum_EC8): base(Owner)
		{
			this.SRSpectrum_EC8 = SRSpectrum_EC8;
			Focused = EComponent.none;
			LoadData();
		}

		/// <summary>
		/// Copies every control into the model. It does nothing while AllowEvents is false.
		/// </summary>
		public void ModifyParameters()
		{
			if (AllowEvents)
			{
				// The item index is cast to the enum, using the ordinal mapping that LoadData
				// relies on.
				SRSpectrum_EC8.SpectrumType = (EEC8SpectrumType)((int)((byte)cbSpectrumType.ItemIndex));
				if (SRSpectrum_EC8.NADEN == 5 && cbSpectrumType.ItemIndex == 1)
				{
					SRSpectrum_EC8.SpectrumType = EEC8SpectrumType.IInelastic;
				}
				SRSpectrum_EC8.GroundType = (EEC8GroundType)((int)((byte)cbGroundType.ItemIndex));
				SRSpectrum_EC8.ImportanceClass = (EEC8ImportanceClass)((int)((byte)cbImportanceClass.ItemIndex));
				// Zones are one-based, so item index 2 gives FR_Zone 3. NADEN 1 and 2 read
				// ComboBox1, and NADEN 4 reads cbZoneRO.
				if (SRSpectrum_EC8.NADEN >= 1 && SRSpectrum_EC8.NADEN < 3)
					SRSpectrum_EC8.FR_Zone = ComboBox1.ItemIndex + 1;
				if (SRSpectrum_EC8.NADEN == 4)
					SRSpectrum_EC8.FR_Zone = cbZoneRO.ItemIndex + 1;
				if (SRSpectrum_EC8.ImportanceClass == EEC8ImportanceClass.IV)
					eImportanceFactor.Enabled = true;
				else
					eImportanceFactor.Enabled = false;
				// The three behaviour factors are gathered in v and assigned back through
				// BehaviorFactors in one step.
				Galretia.doublexyz v = SRSpectrum_EC8.BehaviorFactors;
				SRSpectrum_EC8.GroundAccelerationRef = ExtractValue(ref eGroundAcceleration);
				v.x = ExtractValue(ref eBehaviorFactorsU);
				v.y = ExtractValue(ref eBehaviorFactorsV);
				v.z = ExtractValue(ref eBehaviorFactorsW);
				SRSpectrum_EC8.BehaviorFactors = v;
				SRSpectrum_EC8.ImportanceFactor = ExtractValue(ref eImportanceFactor);
				SRSpectrum_EC8.DisplacementBehaviorFactor = ExtractValue(ref eDisplacementFactor);
				SRSpectrum_EC8.LowerBoundFactor = ExtractValue(ref eLowerBoundFactor);
				// The custom fields fall back to the model's current value, with min 0. For
				// example, "abc" in eTBH keeps the old TBh and turns the field red, and "0" is
				// rejected as well.
				if (SRSpectrum_EC8.GroundType == EEC8GroundType.E)
				{
					SRSpectrum_EC8.TBh = ExtractValue(ref eTBH, SRSpectrum_EC8.TBh, 0);
					SRSpectrum_EC8.TCh = ExtractValue(ref eTCH, SRSpectrum_EC8.TCh, 0);
					SRSpectrum_EC8.TDh = ExtractValue(ref eTDH, SRSpectrum_EC8.TDh, 0);
					SRSpectrum_EC8.Sh = ExtractValue(ref eS, SRSpectrum_EC8.Sh, 0);
					SRSpectrum_EC8.TBv = ExtractValue(ref eTBV, SRSpectrum_EC8.TBv, 0);
					SRSpectrum_EC8.TCv = ExtractValue(ref eTCV, SRSpectrum_EC8.TCv, 0);
					SRSpectrum_EC8.TDv = ExtractValue(ref eTDV, SRSpectrum_EC8.TDv, 0);
					SRSpectrum_EC8.agvRto = ExtractValue(ref eagv, SRSpectrum_EC8.agvRto, 0);
				}
				// On invalid input nothing is reported and nothing is reloaded, so the user's red
				// text stays in place. On valid input, LoadData reformats every field except the
				// one being typed in and reapplies the control rules.
				if (CheckColors())
				{
					if (OnDataChanged != null)
						OnDataChanged();
					LoadData();
				}
			}
		}
	}
}
