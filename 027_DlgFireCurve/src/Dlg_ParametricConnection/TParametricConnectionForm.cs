using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Diamonds;
using Frm_ParametricConnection;

namespace Dlg_ParametricConnection
{
	/// <summary>
	/// Edits a parametric connection through its frame: Edit1 the stiffness, CheckBox1 whether the
	/// limitations apply, Edit2 their maximum. ReadOnly disables the
	/// frame. OK takes numbers only (a bad edit turns red) and tells whether the stiffness changed.
	/// </summary>
	[TUnitName("Dlg_ParametricConnection")]
	public partial class TParametricConnectionForm : TForm
	{
		public TParametricConnectionFrame ParametricConnectionFrame;
		public TButton btnOK, btnCancel;

		public TParametricConnection ParCon;
		public bool ReadOnly;
		public bool stiffnessChanged;

		public TParametricConnectionForm(Component AOwner) : base(AOwner) { }

		public void DlgSetup()
		{
			var f = ParametricConnectionFrame;
			f.Edit1.Text = SysUtils.FloatToStr(ParCon.Stiffness);
			f.CheckBox1.Checked = ParCon.Limitations.Active;
			f.Edit2.Text = SysUtils.FloatToStr(ParCon.Limitations.MaxValue);
			f.Enabled = !ReadOnly;
			btnOK.Enabled = !ReadOnly;
		}

		public void btnOKClick(object Sender)
		{
			var f = ParametricConnectionFrame;
			bool okStiffness = SysUtils.TryStrToFloat(f.Edit1.Text, out double stiffness);
			bool okMax = SysUtils.TryStrToFloat(f.Edit2.Text, out double max);
			f.Edit1.Color = okStiffness ? TColor.clWindow : TColor.clRed;
			f.Edit2.Color = okMax ? TColor.clWindow : TColor.clRed;
			if (!okStiffness || !okMax) return;
			stiffnessChanged = stiffness != ParCon.Stiffness;
			ParCon.Stiffness = stiffness;
			ParCon.Limitations.Active = f.CheckBox1.Checked;
			ParCon.Limitations.MaxValue = max;
			ModalResult = Controls.mrOk;
		}
	}
}
