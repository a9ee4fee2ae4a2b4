namespace Frm_SeismicCS
{
    using Galretia.Math.Functions;
    using Diamonds;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Dlg_ZonesRO;
    using Borland.Vcl;
    using Borland.Delphi;
    using Dlg_agrBA;
    using Borland.Vcl.Units;
    using Language;
    using Galretia.Units;
    using static Diamonds.Units.MainInterface;

    /// <summary>
    /// Unita' TSeismicCSFrame - In questa unità è presente il frame con i parametri dello spettro sismico CS
    /// </summary>
    [TUnitNameAttribute("Frm_SeismicCS")]
    public class TSeismicCSFrame: TFrame
    {

	   public TLabel lblAa, lblAv, lblGroundType, Label2, Label3, Label4, lblFa, lblFv,
		  lblAmplitude, lblImportanceFactor;
	   public TComboBox cbSiteClass;
	   public TTaalbox Taalbox;
	   public TLabel Label5, Label6;
	   public TComboBox cbUseGroup;
	   public TLabel lblGroup, lblDissipation, lblSobreresistencia;
	   public TEdit eR0u, ePhiau, ePhipu, ePhiru, eOmega0u, eAa, eAv, eFv, eFa;
	   public TLabel lblRu, lblUdir, lblVdir, lblRv;
	   public TEdit eR0v, ePhiav, ePhipv, ePhirv;
	   public TCheckBox cbDifferentDisipation;
	   public TLabel lblIFLabel, Label9, lblArrowU, lblArrowV;
	   public TBevel Bevel1, Bevel2;
	   public TLabel lblSpectrum;
	   public TPanel pDissipation;
	   public TEdit eOmega0v;
	   /// <summary>
	   /// Spectrum object edited in place: ModifyParameters writes the inputs into it and LoadData
	   /// reads every value back from it.
	   /// </summary>
	   internal TSRSpectrum_CS SRSpectrum_CS;
	   /// <summary>
	   /// False while LoadData fills the controls and before the constructor's first LoadData, so
	   /// events raised by those writes cannot reenter ModifyParameters.
	   /// </summary>
	   internal bool Made;
	   /// <summary>
	   /// Edit the user is typing in. LoadData leaves its text alone so a partial entry such as
	   /// "0." is not overwritten with "0.000", then resets this to none.
	   /// </summary>
	   internal EComponent Focused;
	   public Frm_CustomFunction.TOnDataChanged OnDataChanged;
	   public Frm_CustomFunction.TOnInputCheck OnInputCheck;

	   /// <summary>
	   /// VCL colors in $00BBGGRR form. The edit background doubles as its validity flag:
	   /// CheckColors compares against clWhite exactly, so ExtractValue must use this same value
	   /// for valid input.
	   /// </summary>
	   private static readonly TColor clWhite = (TColor) 16777215;
	   private static readonly TColor clRed = (TColor) 255;
	   private static readonly TColor clBlack = (TColor) 0;
	   private static readonly TColor clGrayText = unchecked((TColor) (-16777199));

	   /// <summary>
	   /// Se l'edit che contiene il valore di Aa ha la proprietà focused:
	   /// 1.imposto Focused = Aa,
	   /// 2.chiamo la procedura ModifyParameters(); che fa partire i vari controlli e aggiorna le grandezze;
	   /// </summary>
	   public void mfeAaChange(System.Object Sender)
	   {
		  // Only typing by the user counts here. Text that LoadData writes into an unfocused edit
		  // also fires OnChange, and it must not start another parse-and-reload round.
		  if (eAa.Focused())
		  {
			 Focused = EComponent.Aa;
			 this.ModifyParameters();
		  }
	   }

	   /// <summary>
	   /// Se l'edit che contiene il valore di Av ha la proprietà focused:
	   /// 1.imposto Focused = Av,
	   /// 2.chiamo la procedura ModifyParameters(); che fa partire i vari controlli e aggiorna le grandezze; 
	   /// </summary>
	   public void mfeAvChange(System.Object Sender)
	   {
		  if (eAv.Focused())
		  {
			 Focused = EComponent.Av;
			 this.ModifyParameters();
		  }
	   }

	   /// <summary>
	   /// Quando l'utente cambia il tipo di suolo in cbSiteClass:
	   /// 1.imposto Focused = none;
	   /// 2.chiamo la procedura ModifyParameters(); che fa partire i vari controlli e aggiorna le grandezze. 
	   /// </summary>
	   public void cbSiteClassChange(System.Object Sender)
	   {
		  // No edit is focused for a combo change, so the reload that follows refreshes every
		  // edit.
		  Focused = EComponent.none;
		  ModifyParameters();
	   }

	   /// <summary>
	   /// Se l'edit che contiene il valore di Fa ha la proprietà focused: 
	   /// 1.imposto Focused = Fa,
	   /// 2.chiamo la procedura ModifyParameters(); che fa partire i vari controlli e aggiorna le grandezze;
	   /// </summary>
	   public void mfeFaChange(System.Object Sender)
	   {
		  if (eFa.Focused())
		  {
			 Focused = EComponent.Fa;
			 this.ModifyParameters();
		  }
	   }

	   /// <summary>
	   /// Se l'edit che contiene il valore di Fv ha la proprietà focused:
	   /// 1.imposto Focused = Fv;
	   /// 2.chiamo la procedura ModifyParameters(); che fa partire i vari controlli e aggiorna le grandezze; 
	   /// </summary> 
	   public void mfeFvChange(System.Object Sender)
	   {
		  if (eFv.Focused())
		  {
			 Focused = EComponent.Fv;
			 this.ModifyParameters();
		  }
	   }

	   /// <summary>
	   /// Quando l'utente cambia il gruppo d'uso della costruzione in cbUseGroup:
	   /// 1.imposto Focused = none;
	   /// 2.chiamo la procedura ModifyParameters(); che fa partire i vari controlli e aggiorna le grandezze;
	   /// </summary>
	   public void cbUseGroupChange(System.Object Sender)
	   {
		  Focused = EComponent.none;
		  ModifyParameters();
	   }

	   /// <summary>
	   /// Se l'edit che contiene il valore del fattore di dissipazione R0 sulla direzione U ha la proprietà focused:
	   /// 1.imposto Focused = R0u;
	   /// 2.chiamo la procedura ModifyParameters(); che fa partire i vari controlli e aggiorna le grandezze;
	   /// </summary>
	   public void mfeR0Change(System.Object Sender)
	   {
		  if (eR0u.Focused())
		  {
			 Focused = EComponent.R0u;
			 this.ModifyParameters();
		  }
	   }

	   /// <summary>
	   /// Se l'edit che contiene il coefficiente Phia sulla direzione U ha la proprietà focused:
	   /// 1.imposto Focused = phiaU; 
	   /// 2.eseguo la procedura ModifyParameters(); che fa partire i vari controlli e aggiorna le grandezze;
	   /// </summary>
	   public void mfePhiaChange(System.Object Sender)
	   {
		  if (ePhiau.Focused())
		  {
			 Focused = EComponent.phiaU;
			 this.ModifyParameters();
		  }
	   }

	   /// <summary>
	   /// Se l'edit che contiene il coefficiente Phip sulla direzione U ha la proprietà focused:
	   /// 1.imposto Focused = phipU;
	   /// 2.eseguo la procedura ModifyParameters(); che fa partire i vari controlli e aggiorna le grandezze;
	   /// </summary>
	   public void mfePhipChange(System.Object Sender)
	   {
		  if (ePhipu.Focused())
		  {
			 Focused = EComponent.phipU;
			 this.ModifyParameters();
		  }
	   }

	   /// <summary>
	   /// Se l'edit che contiene il coefficiente Phir sulla direzione U ha la proprietà focused:
	   /// 1.imposto Focused = phirU; 
	   /// 2.eseguo la procedura ModifyParameters(); che fa partire i vari controlli e aggiorna le grandezze;
	   /// </summary>
	   public void mfePhirChange(System.Object Sender)
	   {
		  if (ePhiru.Focused())
		  {
			 Focused = EComponent.phirU;
			 this.ModifyParameters();
		  }
	   }

	   /// <summary>
	   /// Al click sul controllo di Omega0:
	   /// 1.imposto Focused = none;
	   /// 2.eseguo la procedura ModifyParameters(); che fa partire i vari controlli e aggiorna le grandezze.
	   /// </summary>
	   public void cbUseOmega0Click(System.Object Sender)
	   {
		  Focused = EComponent.none;
		  ModifyParameters();
	   }

	   /// <summary>
	   /// Con la rotella del mouse incrementa o decrementa di 0.025 il valore dell'edit che ha il focus.
	   /// </summary>
	   public void FrameMouseWheel(System.Object Sender, Borland.Vcl.TShiftState Shift, int WheelDelta, Borland.Vcl.TPoint MousePos, ref bool Handled)
	   {
		  // The step is 0.025 up or down per wheel event, whatever the size of WheelDelta. A zero
		  // delta gives no change. Example: 1.200 scrolled up becomes 1.225.
		  double PeggioramentoSuolo = 0.025 * System.Math.Sign(WheelDelta);

// each if checks which edit has the focus, and changes the value shown in it

		  if (eAa.Focused())
		  {
			 // Fallback and minimum are 0 here, so unreadable text restarts from 0 (the first step
			 // gives 0.025 or -0.025), and the edit is recolored. Writing Text fires the focused
			 // edit's OnChange, which runs ModifyParameters.
			 eAa.Text = SysUtils.Format("%.3f", new System.Object[] {ExtractValue(ref eAa, 0, 0) + PeggioramentoSuolo});
		  }
		  if (eAv.Focused())
		  {
			 eAv.Text = SysUtils.Format("%.3f", new System.Object[] {ExtractValue(ref eAv, 0, 0) + PeggioramentoSuolo});
		  }
		  if (eR0u.Focused())
		  {
			 eR0u.Text = SysUtils.Format("%.3f", new System.Object[] {ExtractValue(ref eR0u, 0, 0) + PeggioramentoSuolo});
		  }
		  if (ePhiau.Focused())
		  {
			 ePhiau.Text = SysUtils.Format("%.3f", new System.Object[] {ExtractValue(ref ePhiau, 0, 0) + PeggioramentoSuolo});
		  }
		  if (ePhipu.Focused())
		  {
			 ePhipu.Text = SysUtils.Format("%.3f", new System.Object[] {ExtractValue(ref ePhipu, 0, 0) + PeggioramentoSuolo});
		  }
		  if (ePhiru.Focused())
		  {
			 ePhiru.Text = SysUtils.Format("%.3f", new System.Object[] {ExtractValue(ref ePhiru, 0, 0) + PeggioramentoSuolo});
		  }
		  if (eR0v.Focused())
		  {
			 eR0v.Text = SysUtils.Format("%.3f", new System.Object[] {ExtractValue(ref eR0v, 0, 0) + PeggioramentoSuolo});
		  }
		  if (ePhiav.Focused())
		  {
			 ePhiav.Text = SysUtils.Format("%.3f", new System.Object[] {ExtractValue(ref ePhiav, 0, 0) + PeggioramentoSuolo});
		  }
		  if (ePhipv.Focused())
		  {
			 ePhipv.Text = SysUtils.Format("%.3f", new System.Object[] {ExtractValue(ref ePhipv, 0, 0) + PeggioramentoSuolo});
		  }
		  if (ePhirv.Focused())
		  {
			 ePhirv.Text = SysUtils.Format("%.3f", new System.Object[] {ExtractValue(ref ePhirv, 0, 0) + PeggioramentoSuolo});
		  }
		  if (eOmega0u.Focused())
		  {
			 eOmega0u.Text = SysUtils.Format("%.3f", new System.Object[] {ExtractValue(ref eOmega0u, 0, 0) + PeggioramentoSuolo});
		  }
		  if (eOmega0v.Focused())
		  {
			 eOmega0v.Text = SysUtils.Format("%.3f", new System.Object[] {ExtractValue(ref eOmega0v, 0, 0) + PeggioramentoSuolo});
		  }
		  if (eFa.Focused())
		  {
			 eFa.Text = SysUtils.Format("%.3f", new System.Object[] {ExtractValue(ref eFa, 0, 0) + PeggioramentoSuolo});
		  }
		  if (eFv.Focused())
		  {
			 eFv.Text = SysUtils.Format("%.3f", new System.Object[] {ExtractValue(ref eFv, 0, 0) + PeggioramentoSuolo});
		  }
	   }

	   /// <summary>
	   /// Al click su cbDifferentDisipation, con cui l'utente sceglie se usare parametri di dissipazione
	   /// diversi per le direzioni U e V:
	   /// 1.imposto Focused = none;
	   /// 2.eseguo la procedura ModifyParameters().
	   /// </summary>
	   public void cbDifferentDisipationClick(System.Object Sender)
	   {
		  Focused = EComponent.none;
		  ModifyParameters();
	   }

	   /// <summary>
	   /// Se l'edit che contiene il valore del fattore di dissipazione R0 sulla direzione V ha la proprietà focused:
	   /// 1.Imposto Focused = R0v;
	   /// 2.Eseguo la procedura ModifyParameters(); che fa partire i vari controlli e aggiorna le grandezze;
	   /// </summary>
	   public void eR0vChange(System.Object Sender)
	   {
		  if (eR0v.Focused())
		  {
			 Focused = EComponent.R0v;
			 this.ModifyParameters();
		  }
	   }

	   /// <summary>
	   /// Se l'edit che contiene il coefficiente Phia sulla direzione V ha la proprietà focused:
	   /// 1.imposto Focused = phiaV;
	   /// 2.eseguo la procedura ModifyParameters(); che fa partire i vari controlli e aggiorna le grandezze;
	   /// </summary>
	   public void ePhiavChange(System.Object Sender)
	   {
		  if (ePhiav.Focused())
		  {
			 Focused = EComponent.phiaV;
			 this.ModifyParameters();
		  }
	   }

	   /// <summary>
	   /// Se l'edit che contiene il coefficiente Phip sulla direzione V ha la proprietà focused:
	   /// 1.imposto Focused = phipV;
	   /// 2.Eseguo la procedura ModifyParameters(); che fa partire i vari controlli e aggiorna le grandezze;
	   /// </summary>
	   public void ePhipvChange(System.Object Sender)
	   {
		  if (ePhipv.Focused())
		  {
			 Focused = EComponent.phipV;
			 this.ModifyParameters();
		  }
	   }

	   /// <summary>
	   /// Se l'edit che contiene il coefficiente Phir sulla direzione V ha la proprietà focused:
	   /// 1.imposto Focused = phirV;
	   /// 2.Eseguo la procedura ModifyParameters(); che fa partire i vari controlli e aggiorna le grandezze;
	   /// </summary>
	   public void ePhirvChange(System.Object Sender)
	   {
		  if (ePhirv.Focused())
		  {
			 Focused = EComponent.phirV;
			 this.ModifyParameters();
		  }
	   }

	   /// <summary>
	   /// Se l'edit che contiene il coefficiente Omega0 sulla direzione V ha la proprietà focused:
	   /// 1.imposto Focused = Omega0v;
	   /// 2.Eseguo la procedura ModifyParameters(); che fa partire i vari controlli e aggiorna le grandezze;
	   /// </summary>
	   public void eOmega0vChange(System.Object Sender)
	   {
		  if (eOmega0v.Focused())
		  {
			 Focused = EComponent.Omega0v;
			 this.ModifyParameters();
		  }
	   }

	   /// <summary>
	   /// Se l'edit che contiene il coefficiente Omega0 sulla direzione U ha la proprietà focused:
	   /// 1.imposto Focused = Omega0u;
	   /// 2.Eseguo la procedura ModifyParameters(); che fa partire i vari controlli e aggiorna le grandezze;
	   /// </summary>
	   public void eOmega0uChange(System.Object Sender)
	   {
		  if (eOmega0u.Focused())
		  {
			 Focused = EComponent.Omega0u;
			 this.ModifyParameters();
		  }
	   }

	   /// <summary>
	   /// Carica i valori di SRSpectrum_CS nelle edit (tranne in quella che ha il focus), imposta le combo,
	   /// mostra o nasconde i controlli di Fa/Fv e della direzione V e aggiorna le etichette con i valori calcolati.
	   /// </summary>
	   internal void LoadData()
	   {
		  // Blocks ModifyParameters while the controls are set. Assigning Checked below can raise
		  // OnClick.
		  Made = false;
		  if (Focused != EComponent.Aa)
		  {
			 eAa.Text = SysUtils.Format("%.3f", new System.Object[] {SRSpectrum_CS.Aa});
		  }
		  if (Focused != EComponent.Av)
		  {
			 eAv.Text = SysUtils.Format("%.3f", new System.Object[] {SRSpectrum_CS.Av});
		  }
		  if (Focused != EComponent.R0u)
		  {
			 eR0u.Text = SysUtils.Format("%.3f", new System.Object[] {SRSpectrum_CS.R0u});
		  }
		  if (Focused != EComponent.phiaU)
		  {
			 ePhiau.Text = SysUtils.Format("%.3f", new System.Object[] {SRSpectrum_CS.Phiau});
		  }
		  if (Focused != EComponent.phipU)
		  {
			 ePhipu.Text = SysUtils.Format("%.3f", new System.Object[] {SRSpectrum_CS.Phipu});
		  }
		  if (Focused != EComponent.phirU)
		  {
			 ePhiru.Text = SysUtils.Format("%.3f", new System.Object[] {SRSpectrum_CS.Phiru});
		  }
		  if (Focused != EComponent.R0v)
		  {
			 eR0v.Text = SysUtils.Format("%.3f", new System.Object[] {SRSpectrum_CS.R0v});
		  }
		  if (Focused != EComponent.phiaV)
		  {
			 ePhiav.Text = SysUtils.Format("%.3f", new System.Object[] {SRSpectrum_CS.Phiav});
		  }
		  if (Focused != EComponent.phipV)
		  {
			 ePhipv.Text = SysUtils.Format("%.3f", new System.Object[] {SRSpectrum_CS.Phipv});
		  }
		  if (Focused != EComponent.phirV)
		  {
			 ePhirv.Text = SysUtils.Format("%.3f", new System.Object[] {SRSpectrum_CS.Phirv});
		  }
		  if (Focused != EComponent.Omega0u)
		  {
			 eOmega0u.Text = SysUtils.Format("%.3f", new System.Object[] {SRSpectrum_CS.Omega0u});
		  }
		  if (Focused != EComponent.Omega0v)
		  {
			 eOmega0v.Text = SysUtils.Format("%.3f", new System.Object[] {SRSpectrum_CS.Omega0v});
		  }
		  if (Focused != EComponent.Fa)
		  {
			 eFa.Text = SysUtils.Format("%.3f", new System.Object[] {SRSpectrum_CS.Fa});
		  }
		  if (Focused != EComponent.Fv)
		  {
			 eFv.Text = SysUtils.Format("%.3f", new System.Object[] {SRSpectrum_CS.Fv});
		  }
		  // Combo items must be in the same order as the enum values, because ModifyParameters
		  // casts ItemIndex back with the same mapping.
		  cbSiteClass.ItemIndex = (int) SRSpectrum_CS.GroundType;
		  cbUseGroup.ItemIndex = (int) SRSpectrum_CS.UseGroup;
		  // The user types Fa and Fv only for a custom ground type. For any other type they are
		  // shown as grey read-only captions holding the spectrum's values.
		  if (SRSpectrum_CS.GroundType != ECS_GroundType.Custom)
		  {
			 eFa.Visible = false;
			 eFv.Visible = false;
			 lblFa.Font.Color = clGrayText;
			 lblFa.Caption = SysUtils.Format("Fa = %.3f", new System.Object[] {SRSpectrum_CS.Fa});
			 lblFv.Font.Color = clGrayText;
			 lblFv.Caption = SysUtils.Format("Fv = %.3f", new System.Object[] {SRSpectrum_CS.Fv});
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
		  lblImportanceFactor.Caption = SysUtils.Format("I = %.3f", new System.Object[] {SRSpectrum_CS.Ic});
		  cbDifferentDisipation.Checked = !SRSpectrum_CS.SameDissipationUV;
		  // With shared dissipation only the U row is shown, labelled R. The V edits are hidden
		  // but CheckColors still checks them.
		  if (SRSpectrum_CS.SameDissipationUV)
		  {
			 lblUdir.Visible = false;
			 lblVdir.Visible = false;
			 eR0v.Visible = false;
			 ePhiav.Visible = false;
			 ePhipv.Visible = false;
			 ePhirv.Visible = false;
			 lblRu.Caption = SysUtils.Format("R = %.3f", new System.Object[] {SRSpectrum_CS.Ru});
			 lblRv.Visible = false;
			 lblArrowV.Visible = false;
			 // Moves the dissipation panel up under the checkbox, into the space left by the
			 // hidden direction labels.
			 pDissipation.Top = cbDifferentDisipation.Top + cbDifferentDisipation.Height + 5;
			 eOmega0v.Visible = false;
		  }
		  else
		  {
			 lblUdir.Visible = true;
			 lblVdir.Visible = true;
			 eR0v.Visible = true;
			 ePhiav.Visible = true;
			 ePhipv.Visible = true;
			 ePhirv.Visible = true;
			 lblRu.Caption = SysUtils.Format("Ru = %.3f", new System.Object[] {SRSpectrum_CS.Ru});
			 lblRv.Caption = SysUtils.Format("Rv = %.3f", new System.Object[] {SRSpectrum_CS.Rv});
			 lblRv.Visible = true;
			 lblArrowV.Visible = true;
			 lblUdir.Caption = "U:";
			 pDissipation.Top = lblUdir.Top + lblUdir.Height + 5;
			 eOmega0v.Visible = true;
		  }
		  // Reset so that the next reload, from a combo or checkbox change, refreshes every edit.
		  Focused = EComponent.none;
		  Made = true;
	   }

	   /// <summary>
	   /// Se il frame è pronto (Made), legge i valori dalle edit, dalla checkbox e dalle combo e li memorizza
	   /// in SRSpectrum_CS; se tutti i valori sono validi (CheckColors) notifica OnDataChanged e ricarica i dati con LoadData().
	   /// </summary>
	   internal void ModifyParameters()
	   {
		  // Ignores events raised while LoadData fills the controls.
		  if (Made)
		  {
			 // Fallback 1, minimum 0.001 (exclusive). An invalid entry still stores 1 in
			 // SRSpectrum_CS. Its red color then stops the notification and the reload below, so
			 // the user's text stays on screen.
			 SRSpectrum_CS.Aa = ExtractValue(ref eAa, 1, 0.001);
			 SRSpectrum_CS.Av = ExtractValue(ref eAv, 1, 0.001);
			 SRSpectrum_CS.R0u = ExtractValue(ref eR0u, 1, 0.001);
			 SRSpectrum_CS.Phiau = ExtractValue(ref ePhiau, 1, 0.001);
			 SRSpectrum_CS.Phipu = ExtractValue(ref ePhipu, 1, 0.001);
			 SRSpectrum_CS.Phiru = ExtractValue(ref ePhiru, 1, 0.001);
			 SRSpectrum_CS.R0v = ExtractValue(ref eR0v, 1, 0.001);
			 SRSpectrum_CS.Phiav = ExtractValue(ref ePhiav, 1, 0.001);
			 SRSpectrum_CS.Phipv = ExtractValue(ref ePhipv, 1, 0.001);
			 SRSpectrum_CS.Phirv = ExtractValue(ref ePhirv, 1, 0.001);
			 SRSpectrum_CS.Omega0u = ExtractValue(ref eOmega0u, 1, 0.001);
			 SRSpectrum_CS.Omega0v = ExtractValue(ref eOmega0v, 1, 0.001);
			 SRSpectrum_CS.Fa = ExtractValue(ref eFa, 1, 0.001);
			 SRSpectrum_CS.Fv = ExtractValue(ref eFv, 1, 0.001);
			 // Hidden edits are read too. They keep the last values LoadData formatted, so they
			 // normally stay valid.
			 SRSpectrum_CS.SameDissipationUV = !cbDifferentDisipation.Checked;
			 SRSpectrum_CS.GroundType = (ECS_GroundType) cbSiteClass.ItemIndex;
			 SRSpectrum_CS.UseGroup = (ECS_UseGroup) cbUseGroup.ItemIndex;
			 // Must run after every ExtractValue call above, because it reads the colors those
			 // calls set.
			 if (CheckColors())
			 {
				if (OnDataChanged != null)
				{OnDataChanged.Invoke();}

				// Reloads so the derived captions (R, I, Fa, Fv) show the spectrum's current
				// values. The edit being typed in is skipped.
				LoadData();
			 }
		  }
	   }

	   /// <summary>
	   /// Restituisce true se tutte le edit hanno lo sfondo bianco, cioè contengono valori validi,
	   /// e comunica il risultato tramite OnInputCheck.
	   /// </summary>
	   internal bool CheckColors()
	   {
		  var Result = false;
		  // All fourteen edits count, visible or hidden. A single red one blocks the update.
		  if (eR0u.Color == clWhite && ePhiau.Color == clWhite && ePhipu.Color == clWhite && ePhiru.Color == clWhite && eR0v.Color == clWhite && ePhiav.Color == clWhite && ePhipv.Color == clWhite && ePhirv.Color == clWhite && eOmega0u.Color == clWhite && eOmega0v.Color == clWhite && eFa.Color == clWhite && eFv.Color == clWhite && eAa.Color == clWhite && eAv.Color == clWhite)
		  {
			 Result = true;
		  }
		  // Listeners are notified of failure as well as success.
		  if (OnInputCheck != null)
		  {OnInputCheck.Invoke(Result);}

		  return Result;
	   }

	   /// <summary>
	   /// Legge il valore numerico dell'edit e. Se il testo non è un numero o il valore non supera min,
	   /// restituisce v e colora l'edit di rosso; altrimenti restituisce il valore letto e colora l'edit di bianco.
	   /// </summary>
	   internal double ExtractValue(ref TEdit e, double v = 1, double min = 0.001)
	   {
		  // Returns v on non-numeric text, on a value not strictly above min, and on any exception
		  // while parsing, and turns the edit red in all three cases. Example: "0.001" with min
		  // 0.001 is rejected.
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
		  catch (System.Exception)
		  {
			 Result = v;
			 e.Color = clRed;
		  }
		  return Result;
	   }

	   public TSeismicCSFrame(Component Owner, TSRSpectrum_CS SRSpectrum_CS): base(Owner)
	   {
		  // Must be assigned before LoadData, which reads it. LoadData also sets Made, which
		  // enables the change handlers.
		  this.SRSpectrum_CS = SRSpectrum_CS;
		  LoadData();
	   }
    }
}
