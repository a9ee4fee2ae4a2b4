using System.ComponentModel;
using Borland.Vcl;
using Frm_CustomFunction2;

namespace Dlg_CustomFunction
{
	/// <summary>
	/// Edits a collection of XY functions: the list picks the function the frame edits, New adds one
	/// (through the view model). OK takes them only when every function is valid.
	/// </summary>
	public partial class TCustomFunctionForm
	{
		public TListBox lbFunctions;
		public TFrameCustomFunction FrmCustomFunction;
		public TButton btnNewFunction, btnOK, btnCancel;

		public TCustomFunctionForm(Component AOwner) : base(AOwner) { }
		public TCustomFunctionForm(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 CreateMode) : base(AOwner, Dummy, CreateMode) { }

		public void DlgSetup() => lbFunctions.Items.Clear();

		/// <summary>The functions are listed when the form shows (the caller sets them after DlgSetup).</summary>
		public void FormShow(object Sender) => FillList();

		void FillList()
		{
			var vm = FrmCustomFunction.VM;
			lbFunctions.Items.Clear();
			for (int i = 0; i < vm.Functions.Count; i++) lbFunctions.Items.Add(vm.Functions.GetXYFunction(i).Name);
			lbFunctions.ItemIndex = vm.FunctionIndex;
		}

		public void lbFunctionsClick(object Sender) => FrmCustomFunction.VM.FunctionIndex = lbFunctions.ItemIndex;

		public void btnNewFunctionClick(object Sender)
		{
			FrmCustomFunction.VM.AddNewFunction();
			FillList();
		}

		public void btnOKClick(object Sender)
		{
			foreach (var v in FrmCustomFunction.VM.FunctionsValidity)
				if (!v.Valid) return;
			ModalResult = Borland.Vcl.Units.Controls.mrOk;
		}
	}
}
