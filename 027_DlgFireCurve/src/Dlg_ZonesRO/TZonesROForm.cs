namespace Dlg_ZonesRO
{
	using System;
	using System.ComponentModel;
	using Borland.Vcl.Units;
	using Borland.Vcl;
	using Borland.Delphi;
	using Galretia.Units;
	using DiamondsUnit;
	using Frm_SeismicCS;
	using Language;
	using static Diamonds.Units.MainInterface;

/// <summary>
/// Unita' TZonesROForm - In questa unità è presente la finestra con la mappa delle zone sismiche della Romania
/// </summary>
	[TUnitNameAttribute("Dlg_ZonesRO")]
	public class TZonesROForm:TForm
	{
		
		public TImage Image1;
		public TTaalbox Taalbox1;
		public TButton bCancel;
		public TPanel Panel3, Panel4, Panel5;
		/// <summary>
		/// 0 means no zone was chosen. It is the initial value and the value Cancel sets; the zone
		/// buttons set 1 to 3.
		/// </summary>
		internal int zone;
		
/// <summary>
/// Una volta attivata la nuova finestra con la mappa, il focused viene dato al bButton "Cancel"
/// </summary>
		public void FormActivate(Object Sender)
		{
			// Pressing Enter right after the dialog opens activates Cancel instead of choosing a
			// zone.
			bCancel.SetFocus();
		}

/// <summary>
/// Se viene cliccato il bottone della zona 1:
/// 1.impostiamo la proprietà zone = 1,
/// 2.definiamo il ModalResult = mrOk,
/// </summary>
		public void bZone1Click(Object Sender)
		{
			zone = 1;
			ModalResult = TModalResult.mrOk;
		}
/// <summary>
/// Se viene cliccato il bottone della zona 2: zone = 2, ModalResult = mrOk
/// </summary>
		public void bZone2Click(Object Sender)
		{
			zone =2;
			ModalResult = TModalResult.mrOk;
		}

/// <summary>
/// Se viene cliccato il bottone della zona 3: zone = 3, ModalResult = mrOk
/// </summary>
		public void bZone3Click(Object Sender)
		{
			zone = 3;
			ModalResult = TModalResult.mrOk;
		}

		//If cancel button is pressed, zone is 0
		public void bCancelClick(Object Sender)
		{
			zone = 0;
		}
		
		/// <summary>
		/// Read after the dialog closes. It returns 0 unless a zone button was clicked.
		/// </summary>
		public int getZone()
		{ int Result;
			Result = zone;
			return Result;
		}

		public TZonesROForm(Component AOwner): base(AOwner)
		{ }
	}
}
