using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Frm_CustomFunction2;

namespace Dlg_SingleCustomFunction
{
	/// <summary>Edits one XY function in the custom-function frame (ShowSingleCustomFunctionForm's form).</summary>
	[TUnitName("Dlg_SingleCustomFunction")]
	public partial class TSingleCustomFunctionForm : TForm
	{
		public TFrameCustomFunction FrameCustomFunction;
		public TButton btnOK, btnCancel;

		public TSingleCustomFunctionForm(Component AOwner) : base(AOwner) { }

		/// <summary>Shows the frame's function (its view model is set before).</summary>
		public void DlgSetup()
		{
			FrameCustomFunction.PropChanged("NegBranch");
			FrameCustomFunction.PropChanged("PosBranch");
			FrameCustomFunction.PropChanged("Validity");
		}

		/// <summary>OK takes the function only when the view model finds it valid.</summary>
		public void btnOKClick(object Sender)
		{
			foreach (var v in FrameCustomFunction.VM.FunctionsValidity)
				if (!v.Valid) return;
			ModalResult = Borland.Vcl.Units.Controls.mrOk;
		}
	}
}
