namespace Dlg_agrBA
{
	using System;
	using System.ComponentModel;
	using Galretia.Units;
	using Borland.Vcl.Units;
	using Borland.Vcl;
	using Borland.Delphi;
	using Language;
	using static Diamonds.Units.MainInterface;

/// <summary>
/// Unita' TAgrBAForm - In questa unità è presente la finestra con la mappa del Mediterranean Zones
/// </summary>
	[TUnitNameAttribute("Dlg_agrBA")]
	public class TAgrBAForm:TForm
	{
		
		public TTaalbox Taalbox1;
		public TButton bCancel;
		public TImage Image1;
		public TPanel Panel10, Panel11, Panel12, Panel13, Panel14, Panel15, Panel16;
		public TPanel Panel17, Panel18, Panel2, Panel3, Panel4, Panel5, Panel6;
		public TPanel Panel7, Panel8, Panel9, Panel1;
		public TLabel Label1, Label2, Label3;
		/// <summary>
		/// Caption value of the clicked panel times 9.8. It stays 0 until a panel is clicked, and
		/// nothing in this class resets it on Cancel.
		/// </summary>
		internal double agr;
		
/// <summary>
/// Una volta attivata la nuova finestra con la mappa, Taalbox traduce la finestra nella lingua
/// scelta nel programma e il focused viene dato al bButton "Cancel"
/// </summary>
		public void FormActivate(Object Sender)
		{
			// Runs on every activation, so the captions follow the current program language before
			// focus moves to Cancel.
			Taalbox1.Execute((byte)MainFormInterface.GetLanguage(), false, MainFormInterface.GetDirectoryTaalbox());
			bCancel.SetFocus();
		}
/// <summary>
/// Se viene cliccato uno qualsiasi dei pannelli; ai pannelli è dato come evento OnClick la procedura PanelClick.
/// La procedura prende la caption del pannello cliccato, la converte in un valore double, la moltiplica
/// per l'accelerazione di gravità (9.8) e la memorizza in agr. Definiamo il ModalResult = mrOk.
/// </summary>
		public void PanelClick(Object Sender)
		{
			// Every value panel shares this handler, so each caption must be a plain number.
			// Example: "0.16" gives 0.16 * 9.8 = 1.568.
			string a = ((TPanel) Sender).Caption;
			agr = GeneralTools.StringToFloat(a);
			agr = agr * 9.8;
			ModalResult = TModalResult.mrOk;
		}

		public double getAgr()
		{ double Result;
			Result = agr;
			return Result;
		}

		public TAgrBAForm(Component AOwner): base(AOwner)
		{ }
	}
}
