/*
 * Lets the user view and edit the parameters of a TSRSpectrum_ASCE object through edits, a combo
 * box and check boxes. Each edit's change handler acts only while that edit has focus: it records
 * which field is being edited in Focused and calls ModifyParameters. ModifyParameters parses every
 * edit into the shared spectrum and refreshes the SDs/SD1 labels. If every edit is valid, it
 * raises OnDataChanged and calls LoadData. LoadData writes the spectrum back into every edit
 * except the focused one, sets visibility and layout, and clears Made while it runs, so
 * ModifyParameters does nothing during a reload.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using static Borland.Vcl.Units.Graphics;
using Galretia.Units;
using Diamonds;
using Language;

namespace Frm_SeismicASCE
{
	[TUnitName("Frm_SeismicASCE")]
	public class TSeismicASCEFrame : TFrame
	{
		/// <summary>
		/// Acts only when this edit has focus, so text that LoadData writes into an unfocused edit
		/// does not re-enter ModifyParameters. Recording ss lets the next LoadData leave the text
		/// being typed untouched. The other edit change handlers below follow the same pattern.
		/// </summary>
		public void mfeSsChange(System.Object Sender)
		{
			if (eSs.Focused())
			{
				Focused = EComponent.ss;
				ModifyParameters();
			}
		}


		public void mfeS1Change(System.Object Sender)
		{
			if (eS1.Focused())
			{
				Focused = EComponent.s1;
				ModifyParameters();
			}
		}


		public void mfeTlChange(System.Object Sender)
		{
			if (eTL.Focused())
			{
				Focused = EComponent.TL;
				ModifyParameters();
			}
		}


		public void eRuChange(System.Object Sender)
		{
			if (eRu.Focused())
			{
				Focused = EComponent.Ru;
				ModifyParameters();
			}
		}


		public void eOmega0uChange(System.Object Sender)
		{
			if (eOmega0u.Focused())
			{
				Focused = EComponent.Omegau;
				ModifyParameters();
			}
		}


		public void eCduChange(System.Object Sender)
		{
			if (eCdu.Focused())
			{
				Focused = EComponent.Cdu;
				ModifyParameters();
			}
		}


		public void mfeRhovChange(System.Object Sender)
		{
			if (eRhov.Focused())
			{
				Focused = EComponent.Rhov;
				ModifyParameters();
			}
		}


		public void eIeChange(System.Object Sender)
		{
			if (eIe.Focused())
			{
				Focused = EComponent.Ie;
				ModifyParameters();
			}
		}


		/// <summary>
		/// No focus guard here. Focused is set to none so the reload after ModifyParameters
		/// refreshes every edit, including the one that last had focus.
		/// </summary>
		public void cbSiteClassChange(System.Object Sender)
		{
			Focused = EComponent.none;
			ModifyParameters();
		}


		public void mfeFaChange(System.Object Sender)
		{
			if (eFa.Focused())
			{
				Focused = EComponent.fa;
				ModifyParameters();
			}
		}


		public void mfeFvChange(System.Object Sender)
		{
			if (eFv.Focused())
			{
				Focused = EComponent.fv;
				ModifyParameters();
			}
		}


		/// <summary>
		/// Same as the site class handler: the check box state is read inside ModifyParameters and
		/// every edit is reloaded.
		/// </summary>
		public void cbUseOmega0Click(System.Object Sender)
		{
			Focused = EComponent.none;
			ModifyParameters();
		}


		/// <summary>
		/// Steps the focused edit by ±0.025 according to the sign of WheelDelta; a zero delta adds
		/// nothing. Assigning Text fires that edit's change handler, which then runs
		/// ModifyParameters. For example, 0.010 scrolled down becomes "-0.015", which
		/// ModifyParameters then rejects and marks red. Handled is not set.
		/// </summary>
		public void FrameMouseWheel(System.Object Sender, TShiftState Shift, int WheelDelta, TPoint MousePos, ref bool Handled)
		{
			double Change;

			Change = System.Math.Sign(WheelDelta) * 0.025D;

			if (eSs.Focused())
			{
				// ExtractValue is called with fallback 0 and minimum 0, so unparsable or
				// non-positive text is treated as 0 before the step is added.
				eSs.Text = SysUtils.Format("%.3f", ExtractValue(ref eSs, 0, 0) + Change);
			}
			if (eS1.Focused())
			{
				eS1.Text = SysUtils.Format("%.3f", ExtractValue(ref eS1, 0, 0) + Change);
			}
			if (eTL.Focused())
			{
				eTL.Text = SysUtils.Format("%.3f", ExtractValue(ref eTL, 0, 0) + Change);
			}
			if (eRu.Focused())
			{
				eRu.Text = SysUtils.Format("%.3f", ExtractValue(ref eRu, 0, 0) + Change);
			}
			if (eOmega0u.Focused())
			{
				eOmega0u.Text = SysUtils.Format("%.3f", ExtractValue(ref eOmega0u, 0, 0) + Change);
			}
			if (eCdu.Focused())
			{
				eCdu.Text = SysUtils.Format("%.3f", ExtractValue(ref eCdu, 0, 0) + Change);
			}
			if (eRhou.Focused())
			{
				eRhou.Text = SysUtils.Format("%.3f", ExtractValue(ref eRhou, 0, 0) + Change);
			}
			if (eRv.Focused())
			{
				eRv.Text = SysUtils.Format("%.3f", ExtractValue(ref eRv, 0, 0) + Change);
			}
			if (eOmega0v.Focused())
			{
				eOmega0v.Text = SysUtils.Format("%.3f", ExtractValue(ref eOmega0v, 0, 0) + Change);
			}
			if (eCdv.Focused())
			{
				eCdv.Text = SysUtils.Format("%.3f", ExtractValue(ref eCdv, 0, 0) + Change);
			}
			if (eRhov.Focused())
			{
				eRhov.Text = SysUtils.Format("%.3f", ExtractValue(ref eRhov, 0, 0) + Change);
			}
			if (eIe.Focused())
			{
				eIe.Text = SysUtils.Format("%.3f", ExtractValue(ref eIe, 0, 0) + Change);
			}
			if (eFa.Focused())
			{
				eFa.Text = SysUtils.Format("%.3f", ExtractValue(ref eFa, 0, 0) + Change);
			}
			if (eFv.Focused())
			{
				eFv.Text = SysUtils.Format("%.3f", ExtractValue(ref eFv, 0, 0) + Change);
			}
		}


		public void eRvChange(System.Object Sender)
		{
			if (eRv.Focused())
			{
				Focused = EComponent.Rv;
				ModifyParameters();
			}
		}


		public void eOmega0vChange(System.Object Sender)
		{
			if (eOmega0v.Focused())
			{
				Focused = EComponent.Omegav;
				ModifyParameters();
			}
		}


		public void eCdvChange(System.Object Sender)
		{
			if (eCdv.Focused())
			{
				Focused = EComponent.Cdv;
				ModifyParameters();
			}
		}


		/// <summary>
		/// Same as the other check box handler: clears Focused so the reload rewrites all edits.
		/// </summary>
		public void cbSameBehaviorClick(System.Object Sender)
		{
			Focused = EComponent.none;
			ModifyParameters();
		}


		/// <summary>
		/// Made is cleared first so any ModifyParameters call reached during the reload returns at
		/// once instead of reading half-updated edits.
		/// </summary>
		internal void LoadData()
		{
			Made = false;

			// Skipping the focused edit keeps in-progress input such as "1." from being replaced
			// by the reformatted "1.000".
			if (Focused != EComponent.ss)
			{
				eSs.Text = SysUtils.Format("%.3f", SRSpectrum_ASCE.Ss);
			}
			if (Focused != EComponent.s1)
			{
				eS1.Text = SysUtils.Format("%.3f", SRSpectrum_ASCE.S1);
			}
			if (Focused != EComponent.TL)
			{
				eTL.Text = SysUtils.Format("%.3f", SRSpectrum_ASCE.Tl);
			}
			if (Focused != EComponent.Ru)
			{
				eRu.Text = SysUtils.Format("%.3f", SRSpectrum_ASCE.Ru);
			}
			if (Focused != EComponent.Omegau)
			{
				eOmega0u.Text = SysUtils.Format("%.3f", SRSpectrum_ASCE.Omega0u);
			}
			if (Focused != EComponent.Cdu)
			{
				eCdu.Text = SysUtils.Format("%.3f", SRSpectrum_ASCE.Cdu);
			}
			if (Focused != EComponent.Rhou)
			{
				eRhou.Text = SysUtils.Format("%.3f", SRSpectrum_ASCE.Rhou);
			}
			if (Focused != EComponent.Rv)
			{
				eRv.Text = SysUtils.Format("%.3f", SRSpectrum_ASCE.Rv);
			}
			if (Focused != EComponent.Omegav)
			{
				eOmega0v.Text = SysUtils.Format("%.3f", SRSpectrum_ASCE.Omega0v);
			}
			if (Focused != EComponent.Cdv)
			{
				eCdv.Text = SysUtils.Format("%.3f", SRSpectrum_ASCE.Cdv);
			}
			if (Focused != EComponent.Rhov)
			{
				eRhov.Text = SysUtils.Format("%.3f", SRSpectrum_ASCE.Rhov);
			}
			if (Focused != EComponent.Ie)
			{
				eIe.Text = SysUtils.Format("%.3f", SRSpectrum_ASCE.ImportanceFactor);
			}
			if (Focused != EComponent.fa)
			{
				eFa.Text = SysUtils.Format("%.3f", SRSpectrum_ASCE.Fa);
			}
			if (Focused != EComponent.fv)
			{
				eFv.Text = SysUtils.Format("%.3f", SRSpectrum_ASCE.Fv);
			}
			// The combo index is the ESiteClass ordinal, and ModifyParameters casts it back the
			// same way, so the item order must match the enum.
			cbSiteClass.ItemIndex = (sbyte)(int)SRSpectrum_ASCE.SiteClass;
			// For every site class other than F, Fa and Fv are not editable. Their labels show the
			// current values in gray, while class F shows edits for manual entry.
			if (SRSpectrum_ASCE.SiteClass != ESiteClass.F)
			{
				eFa.Visible = false;
				eFv.Visible = false;
				lblFa.Font.Color = clGrayText;
				lblFa.Caption = SysUtils.Format("Fa = %.3f", SRSpectrum_ASCE.Fa);
				lblFv.Font.Color = clGrayText;
				lblFv.Caption = SysUtils.Format("Fv = %.3f", SRSpectrum_ASCE.Fv);
			}
			else
			{
				eFa.Visible = true;
				eFv.Visible = true;
				lblFa.Font.Color = clBlack;
				lblFa.Caption = "Fa:";
				lblFv.Font.Color = clBlack;
				lblFv.Caption = "Fv:";
			}
			// Omega0 and rho are alternatives. When the overstrength factor is off, the rho edits
			// and label are moved onto the omega0 positions so they occupy the same slot.
			if (SRSpectrum_ASCE.WithOverstrengthFactor)
			{
				cbUseOmega0.Checked = true;
				eOmega0u.Visible = true;
				eOmega0v.Visible = !SRSpectrum_ASCE.SameBehaviourUV;
				lblOmega0.Visible = true;
				eRhou.Visible = false;
				eRhov.Visible = false;
				lblRho.Visible = false;
			}
			else
			{
				cbUseOmega0.Checked = false;
				eOmega0u.Visible = false;
				eOmega0v.Visible = false;
				lblOmega0.Visible = false;
				eRhou.Visible = true;
				eRhov.Visible = !SRSpectrum_ASCE.SameBehaviourUV;
				lblRho.Visible = true;
				eRhou.Top = eOmega0u.Top;
				eRhou.Left = eOmega0u.Left;
				eRhov.Top = eOmega0v.Top;
				eRhov.Left = eOmega0v.Left;
				lblRho.Top = lblOmega0.Top;
				lblRho.Left = lblOmega0.Left;
			}
			// With the same behavior in both directions, the v-direction column is hidden and
			// pFactors moves up to 5 pixels below the check box.
			if (SRSpectrum_ASCE.SameBehaviourUV)
			{
				cbSameBehavior.Checked = true;
				eRv.Visible = false;
				eCdv.Visible = false;
				lblVdir.Visible = false;
				lblUdir.Visible = false;
				pFactors.Top = cbSameBehavior.Top + cbSameBehavior.Height + 5;
			}
			else
			{
				cbSameBehavior.Checked = false;
				eRv.Visible = true;
				eCdv.Visible = true;
				lblVdir.Visible = true;
				lblUdir.Visible = true;
				pFactors.Top = lblUdir.Top + lblUdir.Height + 5;
			}
			lblSds.Caption = SysUtils.Format("SDs = %.3f g", SRSpectrum_ASCE.SDS);
			lblSd1.Caption = SysUtils.Format("SD1 = %.3f g", SRSpectrum_ASCE.SD1);
			// Focused is reset so the next reload refreshes every edit unless a handler sets it
			// again.
			Focused = EComponent.none;
			Made = true;
		}


		/// <summary>
		/// Each edit is read with fallback 1 and minimum 0.001, so an invalid field writes 1 into
		/// the spectrum while its edit turns red.
		/// </summary>
		internal void ModifyParameters()
		{
			if (Made)
			{
				SRSpectrum_ASCE.Ss = ExtractValue(ref eSs, 1, 0.001);
				SRSpectrum_ASCE.S1 = ExtractValue(ref eS1, 1, 0.001);
				SRSpectrum_ASCE.Tl = ExtractValue(ref eTL, 1, 0.001);
				SRSpectrum_ASCE.Ru = ExtractValue(ref eRu, 1, 0.001);
				SRSpectrum_ASCE.Omega0u = ExtractValue(ref eOmega0u, 1, 0.001);
				SRSpectrum_ASCE.Cdu = ExtractValue(ref eCdu, 1, 0.001);
				SRSpectrum_ASCE.Rhou = ExtractValue(ref eRhou, 1, 0.001);
				SRSpectrum_ASCE.Rv = ExtractValue(ref eRv, 1, 0.001);
				SRSpectrum_ASCE.Omega0v = ExtractValue(ref eOmega0v, 1, 0.001);
				SRSpectrum_ASCE.Cdv = ExtractValue(ref eCdv, 1, 0.001);
				SRSpectrum_ASCE.Rhov = ExtractValue(ref eRhov, 1, 0.001);
				SRSpectrum_ASCE.ImportanceFactor = ExtractValue(ref eIe, 1, 0.001);
				SRSpectrum_ASCE.WithOverstrengthFactor = (bool)cbUseOmega0.Checked;
				SRSpectrum_ASCE.SameBehaviourUV = (bool)cbSameBehavior.Checked;
				// This test uses the site class stored before this call, because the combo's value
				// is written only in the next step.
				if (SRSpectrum_ASCE.SiteClass == ESiteClass.F)
				{
					SRSpectrum_ASCE.Fa = ExtractValue(ref eFa, 1, 0.001);
					SRSpectrum_ASCE.Fv = ExtractValue(ref eFv, 1, 0.001);
				}
				SRSpectrum_ASCE.SiteClass = (ESiteClass)(int)(byte)cbSiteClass.ItemIndex;
				lblSds.Caption = SysUtils.Format("SDs = %.3f g", SRSpectrum_ASCE.SDS);
				lblSd1.Caption = SysUtils.Format("SD1 = %.3f g", SRSpectrum_ASCE.SD1);
				// CheckColors reads the colors that the ExtractValue calls above have just set, so
				// it must come after them. When any edit is red, neither OnDataChanged nor
				// LoadData runs, and the invalid text stays as typed.
				if (CheckColors())
				{
					if (OnDataChanged != null)
					{
						OnDataChanged();
					}
					// The reload reformats every unfocused edit to three decimals and reapplies
					// visibility for the new check box and site class state.
					LoadData();
				}
			}
		}


		/// <summary>
		/// Input counts as valid only when every edit's color is clWhite. Hidden edits are
		/// included, and Fa/Fv count only for site class F. OnInputCheck receives the result on
		/// every call, true or false.
		/// </summary>
		internal bool CheckColors()
		{
			bool Result;

			Result = eSs.Color == clWhite && eS1.Color == clWhite && eTL.Color == clWhite && eRu.Color == clWhite && eOmega0u.Color == clWhite && eCdu.Color == clWhite && eRhou.Color == clWhite && eRv.Color == clWhite && eOmega0v.Color == clWhite && eCdv.Color == clWhite && eRhov.Color == clWhite && eIe.Color == clWhite;
			if (SRSpectrum_ASCE.SiteClass == ESiteClass.F)
			{
				Result = Result && eFa.Color == clWhite && eFv.Color == clWhite;
			}
			if (OnInputCheck != null)
			{
				OnInputCheck(Result);
			}
			return Result;
		}
		

		/// <summary>
		/// Returns the parsed number only when it is strictly greater than min; otherwise it
		/// returns v and paints the edit red. With the defaults, "0.5" gives 0.5 and turns white,
		/// "0.001" gives 1 and turns red, and "abc" gives 1 and turns red. A parse exception falls
		/// back the same way. The edit's color serves as the validity flag.
		/// </summary>
		internal double ExtractValue(ref TEdit e, double v = 1, double min = 0.001)
		{
			double Result;

			try
			{
				if (GeneralTools.IsDouble(e.Text, true))
				{
					Result = GeneralTools.StringToFloat(e.Text);
					if (Result > min)
					{
						e.Color = clWhite;
					}
					else
					{
						Result = v;
						e.Color = clRed;
					}
				}
				else
				{
					Result = v;
					e.Color = clRed;
				}
			}
			catch (Exception)
			{
				Result = v;
				e.Color = clRed;
			}

			return Result;
		}
		

		/// <summary>
		/// The spectrum is stored before LoadData because LoadData reads it. With Focused set to
		/// none, every edit is filled, and Made ends true.
		/// </summary>
		public TSeismicASCEFrame(System.ComponentModel.Component Owner, TSRSpectrum_ASCE SRSpectrum_ASCE) : base(Owner)
		{
			this.SRSpectrum_ASCE = SRSpectrum_ASCE;
			Focused = EComponent.none;
			LoadData();
		}


		public TLabel lblTC;
		public TLabel lblTD;
		public TComboBox cbSiteClass;
		public TLabel lblGroundType;
		public TLabel Label1;
		public TLabel Label2;
		public TLabel lblOmega0;
		public TLabel Label4;
		public TLabel lblRho;
		public TLabel Label6;
		public TLabel lblFa;
		public TLabel lblFv;
		public TLabel lblSpectrum;
		public TLabel lblSds;
		public TLabel lblSd1;
		public TTaalbox Taalbox;
		public TCheckBox cbUseOmega0;
		public TLabel Label8;
		public TLabel Label9;
		public TLabel Label10;
		public TBevel Bevel2;
		public TLabel lblResponseSpectrum;
		public TLabel lblCoeffcients;
		public TBevel Bevel1;
		public TEdit eSs;
		public TEdit eS1;
		public TEdit eTL;
		public TEdit eFa;
		public TEdit eFv;
		public TEdit eRu;
		public TEdit eCdu;
		public TEdit eOmega0u;
		public TEdit eRhou;
		public TEdit eIe;
		public TEdit eRv;
		public TEdit eCdv;
		public TEdit eOmega0v;
		public TCheckBox cbSameBehavior;
		public TLabel lblUdir;
		public TLabel lblVdir;
		public TEdit eRhov;
		public TPanel pFactors;
		public TLabel lblImportanceFactor;
		/// <summary>
		/// This is the object being edited. ModifyParameters writes into it directly, with no copy.
		/// </summary>
		internal TSRSpectrum_ASCE SRSpectrum_ASCE;
		/// <summary>
		/// Made is false while LoadData runs; ModifyParameters acts only when it is true.
		/// </summary>
		internal bool Made;
		/// <summary>
		/// Focused is the field the user is typing in, which LoadData leaves unchanged. Its value
		/// is none when every edit should be refreshed.
		/// </summary>
		internal EComponent Focused;
		/// <summary>
		/// OnDataChanged is raised after a change in which every edit holds valid input, before the
		/// reload.
		/// </summary>
		public Frm_CustomFunction.TOnDataChanged OnDataChanged;
		/// <summary>
		/// OnInputCheck receives the validity result from every CheckColors call.
		/// </summary>
		public Frm_CustomFunction.TOnInputCheck OnInputCheck;
	}
}
