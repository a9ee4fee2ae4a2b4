using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Diamonds;

namespace Dlg_InteractionFormula
{
	/// <summary>Edits an interaction formula's text (ShowInteractionFormulaForm's form).</summary>
	[TUnitName("Dlg_InteractionFormula")]
	public partial class TInteractionFormulaForm : TForm
	{
		public TLabel lblFormula;
		public TEdit edFormula;
		public TButton btnOK, btnCancel;

		public TInteractionFormula Formula;

		public TInteractionFormulaForm(Component AOwner) : base(AOwner) { }

		public void DlgSetup() => edFormula.Text = Formula.Formula;

		/// <summary>OK takes a formula that is not empty; an empty one turns the edit red.</summary>
		public void btnOKClick(object Sender)
		{
			string text = (edFormula.Text ?? "").Trim();
			edFormula.Color = text == "" ? TColor.clRed : TColor.clWindow;
			if (text == "") return;
			Formula.Formula = text;
			ModalResult = Controls.mrOk;
		}
	}
}
