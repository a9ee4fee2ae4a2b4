/*
 * Edits the timber parameters of common.FMaterial for the standard held in common.FStandard,
 * building on the shared TFrameTimberParameters frame. UpdateGUI first runs the shared refresh. It
 * then asks the material whether "gamma_m over eta_m" exists for that standard, shows either
 * Panel2 or PanelLVL, and fills the boxes of the panel it shows. Each EditNChange handler parses
 * its own box and, for a non-negative number, passes it to one SetTimber_ setter, with an index of
 * 0, 1 or 2 where the setter takes one. Every handler is guarded by the shared common.made flag.
 * Some property and index pairs have one box on each panel, so either panel edits the same stored
 * value.
 */
namespace Frm_TimberParametersSIA {

using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using static Borland.Vcl.Units.Graphics;
using FenbeBex.View.Units;
using Galretia;
using Galretia.Units;

using Frm_TimberParameters;

[TUnitName("Frm_TimberParametersSIA")]
public partial class TFrameTimberParametersSIA : Frm_TimberParameters.TFrameTimberParameters {
	/// <summary>
	/// UpdateGUI shows this panel only when the material has no "gamma_m over eta_m" entry for the
	/// current standard. It is always hidden when Panel2 is shown. Its boxes are Edit25, the
	/// eta_mod grid, the phi boxes Edit24, Edit23 and Edit20, and the stiffness boxes Edit37 to
	/// Edit39.
	/// </summary>
	public TPanel PanelLVL;
	/// <summary>
	/// Eta_mod grid, going by the setters the handlers call. Index 0 is Edit5 (permanent), Edit8
	/// (longterm), Edit14 (mediumterm), Edit13 (shortterm) and Edit19 (instantaneous). Index 1 is
	/// Edit6, Edit9, Edit15, Edit17 and Edit11. Index 2 is Edit7, Edit10, Edit16, Edit12 and
	/// Edit18. The box numbers do not follow the index order in the shortterm and instantaneous
	/// columns.
	/// </summary>
	public TEdit Edit10;
	public TEdit Edit11;
	public TEdit Edit12;
	public TEdit Edit13;
	public TEdit Edit14;
	public TEdit Edit15;
	public TEdit Edit16;
	public TEdit Edit17;
	public TEdit Edit18;
	public TEdit Edit19;
	public TEdit Edit20;
	public TEdit Edit23;
	public TEdit Edit24;
	public TEdit Edit25;
	public TEdit Edit5;
	public TEdit Edit6;
	public TEdit Edit7;
	public TEdit Edit8;
	public TEdit Edit9;
	/// <summary>
	/// Of the labels declared here, this class changes only Label26, Label45 and Label47. It sets
	/// their captions in UpdateGUI.
	/// </summary>
	public TLabel Label1;
	public TLabel Label11;
	public TLabel Label12;
	public TLabel Label13;
	public TLabel Label14;
	public TLabel Label29;
	public TLabel Label30;
	public TLabel Label31;
	public TLabel Label32;
	public TLabel Label33;
	public TLabel Label34;
	public TLabel Label35;
	public TLabel Label36;
	public TLabel Label4;
	/// <summary>
	/// Shown instead of PanelLVL when "gamma_m over eta_m" exists for the standard. Its boxes are
	/// Edit26, Edit27, the strength boxes Edit33 to Edit35, the stiffness boxes Edit28, Edit29 and
	/// Edit36, and the phi boxes Edit30 to Edit32.
	/// </summary>
	public TPanel Panel2;
	public TLabel Label22;
	public TLabel Label23;
	public TLabel Label25;
	public TLabel Label26;
	/// <summary>
	/// The value in this box decides nothing by itself. It is the existence of the property it
	/// edits that UpdateGUI checks when choosing the panel.
	/// </summary>
	public TEdit Edit26;
	public TLabel Label40;
	public TLabel Label41;
	public TLabel Label42;
	public TLabel Label15;
	public TLabel Label16;
	public TLabel Label17;
	public TLabel Label43;
	public TLabel Label44;
	/// <summary>
	/// Together with Edit26 and Edit25, this is one of the boxes whose setter takes no index.
	/// </summary>
	public TEdit Edit27;
	public TLabel Label24;
	public TLabel Label28;
	public TLabel Label37;
	/// <summary>
	/// Phi boxes on Panel2: Edit32 is index 0, Edit30 is index 1 and Edit31 is index 2. They write
	/// the same entries as Edit24, Edit23 and Edit20 on PanelLVL.
	/// </summary>
	public TEdit Edit30;
	public TEdit Edit31;
	public TEdit Edit32;
	public TLabel Label27;
	public TLabel Label38;
	public TLabel Label39;
	/// <summary>
	/// Strength boxes, only on Panel2: Edit35 is index 0, Edit33 is index 1 and Edit34 is index 2.
	/// </summary>
	public TEdit Edit33;
	public TEdit Edit34;
	public TEdit Edit35;
	/// <summary>
	/// Stiffness boxes on Panel2: Edit36 is index 0, Edit28 is index 1 and Edit29 is index 2. They
	/// write the same entries as Edit37, Edit38 and Edit39 on PanelLVL.
	/// </summary>
	public TEdit Edit28;
	public TEdit Edit29;
	public TEdit Edit36;
	public TLabel Label45;
	public TLabel Label46;
	public TEdit Edit37;
	public TEdit Edit38;
	public TEdit Edit39;
	public TLabel Label47;
	public TLabel Label48;
	/// <summary>
	/// Writes the permanent eta_mod value at index 0. Example: text "0.6" passes IsDouble, 0.6 is
	/// not negative, so SetTimber_EtaMod_Permanent(standard, 0, 0.6) runs and the box gets normal
	/// colors. Text "-0.6" or text that IsDouble rejects turns the box red, and the material keeps
	/// its previous value. Zero is accepted. Every other handler below follows these same steps.
	/// </summary>
	public void Edit5Change(object Sender) {
		// The body runs only while common.made is true. Any handler entered while the flag is
		// false returns without touching the material.
		if (common.made){

			// Cleared before the write, so handlers reached while this one is still running do
			// nothing.
			common.made = false;

			if (GeneralTools.IsDouble(Edit5.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit5.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaMod_Permanent(common.FStandard, 0, temp);
					// A box that was red from earlier bad input returns to window color once a
					// valid value is stored.
					Edit5.Color = clWindow;
					Edit5.Font.Color = clBlack;
				}
				else {
					// Only the background changes here. The font color is left as it was, and the
					// box now shows text that differs from the stored value until the user
					// corrects it.
					Edit5.Color = clRed;
				}
			}
			else {
				Edit5.Color = clRed;
			}

			// Restored on both the valid and the invalid path, so the next edit is handled.
			common.made = true;
		}
	}
	/// <summary>
	/// Permanent eta_mod, index 1.
	/// </summary>
	public void Edit6Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit6.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit6.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaMod_Permanent(common.FStandard, 1, temp);
					Edit6.Color = clWindow;
					Edit6.Font.Color = clBlack;
				}
				else {
					Edit6.Color = clRed;
				}
			}
			else {
				Edit6.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Permanent eta_mod, index 2.
	/// </summary>
	public void Edit7Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit7.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit7.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaMod_Permanent(common.FStandard, 2, temp);
					Edit7.Color = clWindow;
					Edit7.Font.Color = clBlack;
				}
				else {
					Edit7.Color = clRed;
				}
			}
			else {
				Edit7.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Longterm eta_mod, index 0.
	/// </summary>
	public void Edit8Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit8.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit8.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaMod_LongTerm(common.FStandard, 0, temp);
					Edit8.Color = clWindow;
					Edit8.Font.Color = clBlack;
				}
				else {
					Edit8.Color = clRed;
				}
			}
			else {
				Edit8.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Longterm eta_mod, index 1.
	/// </summary>
	public void Edit9Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit9.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit9.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaMod_LongTerm(common.FStandard, 1, temp);
					Edit9.Color = clWindow;
					Edit9.Font.Color = clBlack;
				}
				else {
					Edit9.Color = clRed;
				}
			}
			else {
				Edit9.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Longterm eta_mod, index 2. Edit10 sits in the index 2 row even though its number falls
	/// between Edit9 and Edit11.
	/// </summary>
	public void Edit10Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit10.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit10.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaMod_LongTerm(common.FStandard, 2, temp);
					Edit10.Color = clWindow;
					Edit10.Font.Color = clBlack;
				}
				else {
					Edit10.Color = clRed;
				}
			}
			else {
				Edit10.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Mediumterm eta_mod, index 0.
	/// </summary>
	public void Edit14Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit14.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit14.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaMod_MediumTerm(common.FStandard, 0, temp);
					Edit14.Color = clWindow;
					Edit14.Font.Color = clBlack;
				}
				else {
					Edit14.Color = clRed;
				}
			}
			else {
				Edit14.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Mediumterm eta_mod, index 1.
	/// </summary>
	public void Edit15Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit15.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit15.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaMod_MediumTerm(common.FStandard, 1, temp);
					Edit15.Color = clWindow;
					Edit15.Font.Color = clBlack;
				}
				else {
					Edit15.Color = clRed;
				}
			}
			else {
				Edit15.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Mediumterm eta_mod, index 2.
	/// </summary>
	public void Edit16Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit16.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit16.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaMod_MediumTerm(common.FStandard, 2, temp);
					Edit16.Color = clWindow;
					Edit16.Font.Color = clBlack;
				}
				else {
					Edit16.Color = clRed;
				}
			}
			else {
				Edit16.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Instantaneous eta_mod, index 1. UpdateGUI fills Edit11 from GetEtaMod with index 1 and
	/// "instantaneous", so the box shows the same entry it writes.
	/// </summary>
	public void Edit11Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit11.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit11.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaMod_Instantaneous(common.FStandard, 1, temp);
					Edit11.Color = clWindow;
					Edit11.Font.Color = clBlack;
				}
				else {
					Edit11.Color = clRed;
				}
			}
			else {
				Edit11.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Shortterm eta_mod, index 2, not index 0, even though Edit12 is the lowest-numbered shortterm
	/// box.
	/// </summary>
	public void Edit12Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit12.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit12.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaMod_ShortTerm(common.FStandard, 2, temp);
					Edit12.Color = clWindow;
					Edit12.Font.Color = clBlack;
				}
				else {
					Edit12.Color = clRed;
				}
			}
			else {
				Edit12.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Shortterm eta_mod, index 0.
	/// </summary>
	public void Edit13Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit13.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit13.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaMod_ShortTerm(common.FStandard, 0, temp);
					Edit13.Color = clWindow;
					Edit13.Font.Color = clBlack;
				}
				else {
					Edit13.Color = clRed;
				}
			}
			else {
				Edit13.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Shortterm eta_mod, index 1.
	/// </summary>
	public void Edit17Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit17.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit17.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaMod_ShortTerm(common.FStandard, 1, temp);
					Edit17.Color = clWindow;
					Edit17.Font.Color = clBlack;
				}
				else {
					Edit17.Color = clRed;
				}
			}
			else {
				Edit17.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Instantaneous eta_mod, index 2.
	/// </summary>
	public void Edit18Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit18.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit18.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaMod_Instantaneous(common.FStandard, 2, temp);
					Edit18.Color = clWindow;
					Edit18.Font.Color = clBlack;
				}
				else {
					Edit18.Color = clRed;
				}
			}
			else {
				Edit18.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Instantaneous eta_mod, index 0.
	/// </summary>
	public void Edit19Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit19.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit19.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaMod_Instantaneous(common.FStandard, 0, temp);
					Edit19.Color = clWindow;
					Edit19.Font.Color = clBlack;
				}
				else {
					Edit19.Color = clRed;
				}
			}
			else {
				Edit19.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Phi, index 2 on PanelLVL. Edit31 on Panel2 writes the same entry.
	/// </summary>
	public void Edit20Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit20.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit20.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_phi(common.FStandard, 2, temp);
					Edit20.Color = clWindow;
					Edit20.Font.Color = clBlack;
				}
				else {
					Edit20.Color = clRed;
				}
			}
			else {
				Edit20.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Phi, index 1 on PanelLVL. It shares its entry with Edit30.
	/// </summary>
	public void Edit23Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit23.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit23.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_phi(common.FStandard, 1, temp);
					Edit23.Color = clWindow;
					Edit23.Font.Color = clBlack;
				}
				else {
					Edit23.Color = clRed;
				}
			}
			else {
				Edit23.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Phi, index 0 on PanelLVL. It shares its entry with Edit32.
	/// </summary>
	public void Edit24Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit24.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit24.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_phi(common.FStandard, 0, temp);
					Edit24.Color = clWindow;
					Edit24.Font.Color = clBlack;
				}
				else {
					Edit24.Color = clRed;
				}
			}
			else {
				Edit24.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Gamma_m takes no index, so this box holds a single value per standard.
	/// </summary>
	public void Edit25Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit25.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit25.Text);
				if (temp >= 0) {
					// Edit25 on PanelLVL stores gamma_m; Edit26 on Panel2 stores gamma_m over eta_m.
					common.FMaterial.SetTimber_GammaM(common.FStandard, temp);
					Edit25.Color = clWindow;
					Edit25.Font.Color = clBlack;
				}
				else {
					Edit25.Color = clRed;
				}
			}
			else {
				Edit25.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Eta_t, written without an index. This box is filled only in the Panel2 branch of UpdateGUI.
	/// </summary>
	public void Edit27Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit27.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit27.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaT(common.FStandard, temp);
					Edit27.Color = clWindow;
					Edit27.Font.Color = clBlack;
				}
				else {
					Edit27.Color = clRed;
				}
			}
			else {
				Edit27.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Stiffness factor, index 1, from Panel2. Edit38 writes the same entry from PanelLVL.
	/// </summary>
	public void Edit28Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit28.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit28.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaWStiffness(common.FStandard, 1, temp);
					Edit28.Color = clWindow;
					Edit28.Font.Color = clBlack;
				}
				else {
					Edit28.Color = clRed;
				}
			}
			else {
				Edit28.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Stiffness factor, index 2, from Panel2. It shares its entry with Edit39.
	/// </summary>
	public void Edit29Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit29.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit29.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaWStiffness(common.FStandard, 2, temp);
					Edit29.Color = clWindow;
					Edit29.Font.Color = clBlack;
				}
				else {
					Edit29.Color = clRed;
				}
			}
			else {
				Edit29.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Phi, index 1, from Panel2.
	/// </summary>
	public void Edit30Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit30.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit30.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_phi(common.FStandard, 1, temp);
					Edit30.Color = clWindow;
					Edit30.Font.Color = clBlack;
				}
				else {
					Edit30.Color = clRed;
				}
			}
			else {
				Edit30.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Phi, index 2, from Panel2.
	/// </summary>
	public void Edit31Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit31.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit31.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_phi(common.FStandard, 2, temp);
					Edit31.Color = clWindow;
					Edit31.Font.Color = clBlack;
				}
				else {
					Edit31.Color = clRed;
				}
			}
			else {
				Edit31.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Phi, index 0, from Panel2.
	/// </summary>
	public void Edit32Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit32.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit32.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_phi(common.FStandard, 0, temp);
					Edit32.Color = clWindow;
					Edit32.Font.Color = clBlack;
				}
				else {
					Edit32.Color = clRed;
				}
			}
			else {
				Edit32.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Strength factor, index 1. Strength factors can be edited only while Panel2 is shown.
	/// </summary>
	public void Edit33Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit33.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit33.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaWStrength(common.FStandard, 1, temp);
					Edit33.Color = clWindow;
					Edit33.Font.Color = clBlack;
				}
				else {
					Edit33.Color = clRed;
				}
			}
			else {
				Edit33.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Strength factor, index 2.
	/// </summary>
	public void Edit34Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit34.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit34.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaWStrength(common.FStandard, 2, temp);
					Edit34.Color = clWindow;
					Edit34.Font.Color = clBlack;
				}
				else {
					Edit34.Color = clRed;
				}
			}
			else {
				Edit34.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Strength factor, index 0.
	/// </summary>
	public void Edit35Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit35.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit35.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaWStrength(common.FStandard, 0, temp);
					Edit35.Color = clWindow;
					Edit35.Font.Color = clBlack;
				}
				else {
					Edit35.Color = clRed;
				}
			}
			else {
				Edit35.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Stiffness factor, index 0, from Panel2. It shares its entry with Edit37.
	/// </summary>
	public void Edit36Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit36.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit36.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaWStiffness(common.FStandard, 0, temp);
					Edit36.Color = clWindow;
					Edit36.Font.Color = clBlack;
				}
				else {
					Edit36.Color = clRed;
				}
			}
			else {
				Edit36.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Writes "gamma_m over eta_m", the property whose existence UpdateGUI checks when it picks
	/// Panel2.
	/// </summary>
	public void Edit26Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit26.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit26.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_GammaMOverEtaM(common.FStandard, temp);
					Edit26.Color = clWindow;
					Edit26.Font.Color = clBlack;
				}
				else {
					Edit26.Color = clRed;
				}
			}
			else {
				Edit26.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Stiffness factor, index 0, from PanelLVL.
	/// </summary>
	public void Edit37Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit37.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit37.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaWStiffness(common.FStandard, 0, temp);
					Edit37.Color = clWindow;
					Edit37.Font.Color = clBlack;
				}
				else {
					Edit37.Color = clRed;
				}
			}
			else {
				Edit37.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Stiffness factor, index 1, from PanelLVL.
	/// </summary>
	public void Edit38Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit38.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit38.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaWStiffness(common.FStandard, 1, temp);
					Edit38.Color = clWindow;
					Edit38.Font.Color = clBlack;
				}
				else {
					Edit38.Color = clRed;
				}
			}
			else {
				Edit38.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Stiffness factor, index 2, from PanelLVL.
	/// </summary>
	public void Edit39Change(object Sender) {
		if (common.made){

			common.made = false;

			if (GeneralTools.IsDouble(Edit39.Text, true)) {
				double temp = GeneralTools.StringToFloat(Edit39.Text);
				if (temp >= 0) {
					common.FMaterial.SetTimber_EtaWStiffness(common.FStandard, 2, temp);
					Edit39.Color = clWindow;
					Edit39.Font.Color = clBlack;
				}
				else {
					Edit39.Color = clRed;
				}
			}
			else {
				Edit39.Color = clRed;
			}

			common.made = true;
		}
	}
	/// <summary>
	/// Rebuilds the frame from the material. The shared refresh runs first, then exactly one of the
	/// two panel branches. Both the branch choice and every value shown depend on common.FStandard,
	/// so a change of standard needs another call to this method.
	/// </summary>
	protected internal override void UpdateGUI() {
		UpdateGUICommon();

		// Example: a material that has "gamma_m over eta_m" for the current standard gets Panel2.
		// Any other material, including one that has only "gamma_m", gets PanelLVL.
		if (common.FMaterial.Exists("gamma_m over eta_m", common.FStandard, false, false)) {
			// Boxes on the hidden panel are not refreshed in this call and keep whatever text they
			// had before.
			PanelLVL.Visible = false;
			Panel2.Visible = true;
		
			// Each SetPropertyEdit call pairs a property name with the box whose handler writes
			// that same property. That keeps what a box shows and what it stores consistent.
			Common.SetPropertyEdit("gamma_m over eta_m" , common.FMaterial, common.FStandard, this.Edit26, null, common.unitParameters );
			Common.SetPropertyEdit("eta_t"              , common.FMaterial, common.FStandard, this.Edit27, null, common.unitParameters );
			
			// Strength boxes are filled in index order 0, 1, 2, which is Edit35, Edit33 and
			// Edit34. This matches the indices their handlers pass to SetTimber_EtaWStrength.
			Common.SetPropertyEdit(EMaterialProperties.GetEtaWStrength (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 0), common.FMaterial, common.FStandard, this.Edit35, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaWStrength (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 1), common.FMaterial, common.FStandard, this.Edit33, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaWStrength (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 2), common.FMaterial, common.FStandard, this.Edit34, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaWStiffness(EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 0), common.FMaterial, common.FStandard, this.Edit36, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaWStiffness(EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 1), common.FMaterial, common.FStandard, this.Edit28, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaWStiffness(EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 2), common.FMaterial, common.FStandard, this.Edit29, null, common.unitParameters );

			// Edit32, Edit30 and Edit31 take phi indices 0, 1 and 2, the same as their handlers.
			Common.SetPropertyEdit(EMaterialProperties.GetPhi          (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 0), common.FMaterial, common.FStandard, this.Edit32, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetPhi          (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 1), common.FMaterial, common.FStandard, this.Edit30, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetPhi          (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 2), common.FMaterial, common.FStandard, this.Edit31, null, common.unitParameters );
			
			// Both captions are the prefix "   w," followed by a string that common.taalBox1 looks
			// up by number: 61 for Label26 and 60 for Label45.
			Label26.Caption = "   w,"+common.taalBox1.GetString(61);
			Label45.Caption = "   w,"+common.taalBox1.GetString(60);
			
		}
		else {
			// Here the reverse holds: only PanelLVL boxes are filled, and the Panel2 boxes keep
			// their old text.
			PanelLVL.Visible = true;
			Panel2.Visible = false;
			
			// In this branch gamma_m is shown under its own name, while Edit26 on Panel2 shows
			// "gamma_m over eta_m". Each box stores the property it shows.
			Common.SetPropertyEdit("gamma_m", common.FMaterial, common.FStandard, this.Edit25, null, common.unitParameters );
			
			// The grid is filled one index at a time. Each call passes the same index and duration
			// name as the setter used by that box's handler. For example, Edit13 gets index 0
			// "shortterm", and Edit13Change calls SetTimber_EtaMod_ShortTerm with index 0.
			Common.SetPropertyEdit(EMaterialProperties.GetEtaMod (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 0, "permanent"   ), common.FMaterial, common.FStandard, this.Edit5, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaMod (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 0, "longterm"    ), common.FMaterial, common.FStandard, this.Edit8, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaMod (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 0, "mediumterm"  ), common.FMaterial, common.FStandard, this.Edit14, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaMod (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 0, "shortterm"   ), common.FMaterial, common.FStandard, this.Edit13, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaMod (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 0, "instantaneous"), common.FMaterial, common.FStandard, this.Edit19, null, common.unitParameters );
			
			// Index 1 row, filled in the same duration order as the index 0 row above it.
			Common.SetPropertyEdit(EMaterialProperties.GetEtaMod (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 1, "permanent"   ), common.FMaterial, common.FStandard, this.Edit6, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaMod (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 1, "longterm"    ), common.FMaterial, common.FStandard, this.Edit9, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaMod (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 1, "mediumterm"  ), common.FMaterial, common.FStandard, this.Edit15, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaMod (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 1, "shortterm"   ), common.FMaterial, common.FStandard, this.Edit17, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaMod (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 1, "instantaneous"), common.FMaterial, common.FStandard, this.Edit11, null, common.unitParameters );
			
			// Index 2 row. Edit12 and Edit18 sit here, matching their handlers' indices.
			Common.SetPropertyEdit(EMaterialProperties.GetEtaMod (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 2, "permanent"   ), common.FMaterial, common.FStandard, this.Edit7, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaMod (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 2, "longterm"    ), common.FMaterial, common.FStandard, this.Edit10, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaMod (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 2, "mediumterm"  ), common.FMaterial, common.FStandard, this.Edit16, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaMod (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 2, "shortterm"   ), common.FMaterial, common.FStandard, this.Edit12, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaMod (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 2, "instantaneous"), common.FMaterial, common.FStandard, this.Edit18, null, common.unitParameters );
			
			// PanelLVL phi boxes: Edit24, Edit23 and Edit20 for indices 0, 1 and 2.
			Common.SetPropertyEdit(EMaterialProperties.GetPhi          (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 0), common.FMaterial, common.FStandard, this.Edit24, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetPhi          (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 1), common.FMaterial, common.FStandard, this.Edit23, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetPhi          (EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 2), common.FMaterial, common.FStandard, this.Edit20, null, common.unitParameters );
						
			// PanelLVL stiffness boxes: Edit37, Edit38 and Edit39 for indices 0, 1 and 2. This
			// panel has no strength boxes.
			Common.SetPropertyEdit(EMaterialProperties.GetEtaWStiffness(EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 0), common.FMaterial, common.FStandard, this.Edit37, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaWStiffness(EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 1), common.FMaterial, common.FStandard, this.Edit38, null, common.unitParameters );
			Common.SetPropertyEdit(EMaterialProperties.GetEtaWStiffness(EMaterialProperties.__ndae8fcedace49f4a86f743b6.__nb235c1e93c71e7796b98d39c, 2), common.FMaterial, common.FStandard, this.Edit39, null, common.unitParameters );
			// Uses lookup number 60, the same as Label45 on Panel2, so whichever panel is shown
			// gets the same suffix.
			Label47.Caption = "   w,"+common.taalBox1.GetString(60);
		}
	}


	//--------------
	// Constructor 
	//--------------
	public TFrameTimberParametersSIA(Component AOwner) : base(AOwner) {}
}
}
